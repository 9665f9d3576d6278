/*
 * Runs each user task end to end in a fresh phone process, driven by console commands against the
 * shared PhoneServer on port 5080. Run returns the console output up to the next prompt, so each
 * assert reads the screen that command produced. Sessions open either on the start screen or on a
 * menu entry through OpenFromMenu. The tests that change what the server serves switch it after
 * the phone has started and restore CoreApp.Content in finally, because the server is shared by
 * every test in the collection.
 */
using JalraNix.Tests.Core;
using Xunit;

namespace JalraNix.Tests.Droid
{
	/// <summary>Each task as a new user does it on the phone, from the README's start on the bundled content.</summary>
	[Collection("Phone")]
	public class PhoneTests
	{
		/// <summary>
		/// The one PhoneServer of the "Phone" collection; these tests restart it with other content
		/// and must put the bundled content back.
		/// </summary>
		private readonly PhoneServer _server;

		public PhoneTests(PhoneServer server)
		{
			_server = server;
		}

		/// <summary>
		/// Entry is the 1-based number the menu prints (1 Country Matrix, 3 Field Bulletins, 8
		/// About). Asserting the menu heading first makes sure the tap lands on the menu and not on
		/// the start screen.
		/// </summary>
		private static PhoneSession OpenFromMenu(int entry)
		{
			var phone = new PhoneSession();
			Assert.Contains("-- menu --", phone.Run("menu"));
			phone.Run("tap " + entry);
			return phone;
		}

		[Fact]
		public void Start_CopiesContentChecksUpdatesAndShowsTheMainScreen()
		{
			// Disposing the session kills the phone process if it is still running.
			using (var phone = new PhoneSession())
			{
				Assert.Contains("== Quick Charts ==  [MatrixView]", phone.Screen);
				Assert.Contains("[1] [ ] Kenya", phone.Screen);
				Assert.Contains("* toast: Documentation is already up to date.", phone.Screen);
				var menu = phone.Run("menu");
				Assert.Contains("[1] Country Matrix", menu);
				Assert.Contains("[3] Field Bulletins", menu);
				Assert.Contains("[8] About", menu);
			}
		}

		[Fact]
		public void Library_CategoryTopicDocument_WithPreviousAndNext()
		{
			using (var phone = OpenFromMenu(4))
			{
				Assert.Contains("[1] Vaccinations", phone.Screen);
				Assert.Contains("[1] Routine vaccinations before departure", phone.Run("tap 1"));
				// The first tap opened the topic and listed its documents; this second "tap 1"
				// opens the first document.
				var document = phone.Run("tap 1");
				Assert.Contains("actions: Previous | Next | Share | Search", document);
				Assert.Contains("Travel Health > Vaccinations", document);
				Assert.Contains("<web> Routine vaccinations before departure", document);
				// Next moves to the following document in the topic, and Previous comes back to
				// the first.
				Assert.Contains("<web> Yellow fever certificate", phone.Run("action Next"));
				Assert.Contains("<web> Routine vaccinations", phone.Run("action Previous"));
			}
		}

		[Fact]
		public void DateWiseCategory_ListsByDateAndOpensADocument()
		{
			using (var phone = OpenFromMenu(3))
			{
				// The date-wise category lists newest first, so the later date is entry 1 and the
				// earliest is entry 3.
				Assert.Contains("[1] Rainy season road closures | November 20, 2026", phone.Screen);
				Assert.Contains("[3] New field kits arrived | October 12, 2026", phone.Screen);
				var document = phone.Run("tap 2");
				Assert.Contains("<web> Clinic hours over the holidays", document);
				// Documents opened from a date-wise list offer only Share and Search, without
				// Previous and Next.
				Assert.Contains("actions: Share | Search", document);
			}
		}

		[Fact]
		public void Share_SendsTheDocumentWithItsLink()
		{
			using (var phone = OpenFromMenu(4))
			{
				phone.Run("tap 1");
				phone.Run("tap 1");
				var shared = phone.Run("action Share");
				Assert.Contains("intent sent out: Intent { act=android.intent.action.SEND typ=text/html", shared);
				// The shared link is built from the server on port 5080 and document 201, the
				// first in the topic.
				Assert.Contains("Link: http://localhost:5080/api/doc/jnx/201", shared);
			}
		}

		[Fact]
		public void Search_ValidTermFindsAndOpens_ShortTermDoesNot()
		{
			using (var phone = OpenFromMenu(6))
			{
				Assert.Contains("== Search ==", phone.Screen);
				phone.Run("type wa");
				// "wait" returns the screen after any search could have run; with a two-letter
				// term no numbered result appears.
				Assert.DoesNotContain("[1]", phone.Run("wait"));
				phone.Run("type water");
				var results = phone.Run("wait");
				Assert.Contains("[1] Safe drinking water | Safe drinking water Boil, filter or treat water", results);
				Assert.Contains("[3] New field kits arrived | ...ch, a headlamp and tablets for treating water", results);
				Assert.Contains("<web> Safe drinking water", phone.Run("tap 1"));
			}
		}

		[Fact]
		public void Search_UnreachableServer_ShowsTheMessage()
		{
			using (var phone = OpenFromMenu(6))
			{
				// The server is stopped only after the phone has started, so start-up succeeds and
				// only the search request fails.
				_server.Serve(null);
				try
				{
					phone.Run("type water");
					Assert.Contains("The search service is currently unavailable.", phone.Run("wait"));
				}
				finally
				{
					_server.Serve(CoreApp.Content);
				}
			}
		}

		[Fact]
		public void Specialists_FilterAndContact()
		{
			using (var phone = OpenFromMenu(2))
			{
				Assert.Contains("[5] <image drawable/Person> | Lucia Quispe", phone.Screen);
				Assert.Contains("[3] <image bitmap:", phone.Screen);
				// "pick 1 2" sets the first filter to its second choice; the list shrinks and
				// renumbers, moving the matching person from entry 5 to entry 3.
				var peru = phone.Run("pick 1 2");
				Assert.Contains("[3] <image drawable/Person> | Lucia Quispe", peru);
				Assert.DoesNotContain("Amara Okoye", peru);
				// The first filter is set back to choice 0 before the second filter is tried, so
				// the two filters do not combine.
				phone.Run("pick 1 0");
				var vaccination = phone.Run("pick 2 2");
				Assert.Contains("Amara Okoye", vaccination);
				Assert.DoesNotContain("Daniel Mwangi", vaccination);
				// Entry 3 of the filtered list is the contact kept by the second filter; tapping
				// it opens a dialog with their address.
				var dialog = phone.Run("tap 3");
				Assert.Contains("-- dialog --", dialog);
				Assert.Contains("amara.okoye@localhost", dialog);
			}
		}

		[Fact]
		public void Matrix_PickedCountriesShowTheirAnsweredQuestions()
		{
			using (var phone = new PhoneSession())
			{
				phone.Run("tick 1");
				// Ticking the first and third countries shows both together with the questions
				// answered for them.
				var results = phone.Run("tick 3");
				Assert.Contains("Kenya", results);
				Assert.Contains("Peru", results);
				Assert.Contains("Malaria tablets advised?", results);
			}
		}

		[Fact]
		public void CheckForUpdates_WritesTheNewerContentAndReturns()
		{
			using (var phone = new PhoneSession())
			{
				// Switching content after start-up keeps the start check at "up to date", so the
				// update comes from menu entry 7.
				_server.Serve(CoreApp.NewerContent);
				try
				{
					phone.Run("menu");
					var updated = phone.Run("tap 7");
					Assert.Contains("* toast: Documentation updated.", updated);
					Assert.Contains("[MatrixView]", updated);
					phone.Run("menu");
					// After the update, library entry 4 and its first category show the revised
					// document added by the newer content.
					phone.Run("tap 4");
					phone.Run("tap 1");
					Assert.Contains("Rabies vaccination for rural postings", phone.Screen);
					Assert.Contains("(revised)", phone.Screen);
				}
				finally
				{
					_server.Serve(CoreApp.Content);
				}
			}
		}

		[Fact]
		public void About_ShowsTextVersionAndSendsItsLinks()
		{
			using (var phone = OpenFromMenu(8))
			{
				Assert.Contains("The JalraNix Field Handbook collects short guidance", phone.Screen);
				Assert.Contains("Version 1.0", phone.Screen);
				Assert.Contains("subject \"JalraNix: Feedback\"", phone.Run("tap 1"));
				Assert.Contains("http://localhost:5080/privacy", phone.Run("tap 2"));
				Assert.Contains("http://localhost:5080/legal", phone.Run("tap 3"));
			}
		}

		[Fact]
		public void Back_WalksTheHistoryThenGoesHome()
		{
			using (var phone = OpenFromMenu(3))
			{
				phone.Run("tap 1");
				Assert.Contains("[1] Rainy season road closures", phone.Run("back"));
				Assert.Contains("== Quick Charts ==", phone.Run("back"));
				// The third back leaves the app, which shows as the launcher's HOME intent.
				Assert.Contains("android.intent.category.HOME", phone.Run("back"));
			}
		}

		[Fact]
		public void LowMemory_FinishesTheMainScreen()
		{
			using (var phone = new PhoneSession())
			{
				var screen = phone.Run("lowmem");
				Assert.Contains("MatrixView", screen);
				Assert.Contains("Documentation is already up to date.", screen);
			}
		}

		[Fact]
		public void Push_MessageBecomesANotification()
		{
			using (var phone = new PhoneSession())
			{
				Assert.Contains("* notification 594561816: JalraNix Library: Road closed at the ford", phone.Run("gcm Road closed at the ford"));

				// A push with no text posts no notification, yet the wakelock taken for it is
				// still released.
				var withoutText = phone.Run("gcm");
				Assert.DoesNotContain("* notification", withoutText);
				Assert.Contains("* wakelock released", withoutText);
			}
		}
	}
}

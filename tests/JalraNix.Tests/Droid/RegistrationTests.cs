/*
 * Tests the main screen's push registration: RegisterDevice must reach the notification hub with
 * the GCM id and four tags whose settings come through Core.
 */
using System.Linq;
using Android.Gms.Gcm;
using Android.Runtime;
using JalraNix.Client.Droid.Services;
using JalraNix.Tests.Core;
using Xunit;

namespace JalraNix.Tests.Droid
{
	/// <summary>The main screen's push registration, with the settings read through Core.</summary>
	[Collection("Core")]
	public class RegistrationTests
	{
		/// <summary>
		/// Only taking the CoreApp fixture starts Core, which the settings in the tags are read
		/// through.
		/// </summary>
		public RegistrationTests(CoreApp app)
		{
		}

		[Fact]
		public void Registration_SendsTheGcmIdAndFourTagsToTheHub()
		{
			new NotificationsService().RegisterDevice(null);

			// Registration finishes asynchronously, so the test waits for a register call whose
			// tag list carries APPVERSION.
			CoreApp.Eventually(() => JNIEnv.Calls.Any(c => c.Method == "register" && c.Args[1].Contains("APPVERSION:")));
			var register = JNIEnv.Calls.Last(c => c.Method == "register" && c.Args[1].Contains("APPVERSION:"));
			Assert.Equal("com/microsoft/windowsazure/messaging/NotificationHub", register.Class);
			Assert.Contains(register.Args[0], GoogleCloudMessaging.Registrations);
			// The tags are platform, OS version, app and app version, in that order and inside one
			// bracketed list.
			Assert.Matches(@"^\[PLATFORM:ANDROID, OSVERSION:[^,]+, APP:JALRANIX_JNX, APPVERSION:1\.0\]$", register.Args[1]);
		}
	}
}

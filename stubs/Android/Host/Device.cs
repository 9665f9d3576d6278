// Not Android API: Android.Host is the stand-in's own phone. Device holds the installed app (its folder with
// Assets/, Resources/ and Properties/AndroidManifest.xml, its data folder, its Resource class), runs the main
// thread's message queue, takes the user's input (back, menu key, action-bar items, GCM pushes, memory
// pressure) and keeps the records of what the app did to the phone: toasts, notifications, intents sent
// out of the app, wake locks, log lines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.OS;

namespace Android.Host
{
	public static class Device
	{
		static readonly object gate = new object ();
		static readonly List<string> events = new List<string> ();
		static readonly List<string> toasts = new List<string> ();
		static readonly List<string> log = new List<string> ();
		static readonly List<Intent> sentIntents = new List<Intent> ();
		static readonly Dictionary<int, Notification> notifications = new Dictionary<int, Notification> ();
		static readonly Dictionary<string, Java.Lang.Object> services = new Dictionary<string, Java.Lang.Object> ();
		static XElement manifest;

		/// <summary>The app's folder: Assets/, Resources/layout, Resources/values, Properties/AndroidManifest.xml.</summary>
		public static string AppFolder { get; private set; }
		/// <summary>The app's private data folder (Context.FilesDir).</summary>
		public static string DataFolder { get; private set; }
		/// <summary>The app's Resource class (its R).</summary>
		public static Type ResourceType { get; private set; }
		internal static ResourceMap Resources { get; private set; }

		public static string PackageName { get { return Manifest ("package"); } }

		/// <summary>
		/// Installs and launches the app as Android does: the calling thread becomes the main thread, the
		/// [Application] class is created through its (IntPtr, JniHandleOwnership) constructor and gets OnCreate,
		/// then the [Activity(MainLauncher = true)] class is started. Run the loop (RunUntilIdle) to let it run.
		/// </summary>
		public static Application Start (Type resourceType, string appFolder, string dataFolder)
		{
			ResourceType = resourceType;
			AppFolder = appFolder;
			DataFolder = dataFolder;
			Directory.CreateDirectory (dataFolder);
			manifest = XDocument.Load (Path.Combine (appFolder, "Properties", "AndroidManifest.xml")).Root;
			Resources = new ResourceMap (resourceType);
			Looper.PrepareMainLooper ();
			services [Context.NotificationService] = new NotificationManager ();
			services [Context.PowerService] = new PowerManager ();
			services [Context.InputMethodService] = new Android.Views.InputMethods.InputMethodManager ();

			var appType = resourceType.Assembly.GetTypes ().FirstOrDefault (t => t.IsDefined (typeof (ApplicationAttribute), false));
			var app = appType == null ? new Application ()
				: (Application) Activator.CreateInstance (appType, Android.Runtime.JNIEnv.NewHandle (), Android.Runtime.JniHandleOwnership.DoNotTransfer);
			Application.Current = app;
			app.OnCreate ();
			var launcher = ActivityManager.MainLauncher ();
			if (launcher != null)
				ActivityManager.Start (new Intent (Intent.ActionMain).AddCategory (Intent.CategoryLauncher).SetClass (app, launcher).SetFlags (ActivityFlags.NewTask));
			return app;
		}

		/// <summary>A manifest attribute of the root element, plain or android: (package, versionName, versionCode).</summary>
		internal static string Manifest (string attribute)
		{
			var a = manifest.Attribute (attribute) ?? manifest.Attribute (XName.Get (attribute, "http://schemas.android.com/apk/res/android"));
			return a == null ? null : a.Value;
		}

		internal static Java.Lang.Object SystemService (string name)
		{
			Java.Lang.Object s;
			return services.TryGetValue (name, out s) ? s : null;
		}

		// --- the main loop ---

		/// <summary>
		/// Runs the main thread's messages until nothing has run, been posted or fallen due for quietMillis
		/// and no IntentService is working (or timeoutMillis passed). Returns the number of messages run.
		/// </summary>
		public static int RunUntilIdle (int quietMillis = 100, int timeoutMillis = 30000)
		{
			var looper = Looper.MainLooper;
			long start = looper.Now, lastWork = looper.Now;
			int ran = 0;
			while (looper.Now - start < timeoutMillis) {
				if (looper.RunOne ()) {
					ran++;
					lastWork = looper.Now;
				} else if (ActivityManager.Busy) {
					looper.Wait (10);
					lastWork = looper.Now;
				} else if (looper.Now - lastWork >= quietMillis)
					break;
				else
					looper.Wait (quietMillis - (looper.Now - lastWork));
			}
			return ran;
		}

		/// <summary>Runs the main thread's messages, as they come and fall due, for the given time.</summary>
		public static void RunFor (int millis)
		{
			var looper = Looper.MainLooper;
			long end = looper.Now + millis;
			while (looper.Now < end)
				if (!looper.RunOne ())
					looper.Wait (end - looper.Now);
		}

		// --- the activities ---

		/// <summary>The activity on top (the one on screen unless AtHomeScreen).</summary>
		public static Activity CurrentActivity { get { return ActivityManager.Top; } }
		/// <summary>The app's activities, bottom to top.</summary>
		public static IReadOnlyList<Activity> Activities { get { return ActivityManager.Stack; } }
		/// <summary>True after the app sent the user to the home screen (its activity is stopped).</summary>
		public static bool AtHomeScreen { get { return ActivityManager.AtHome; } }

		// --- input (call on the main thread, then run the loop) ---

		/// <summary>The back key: cancels the shown dialog, else Activity.OnBackPressed.</summary>
		public static void PressBack ()
		{
			var a = CurrentActivity;
			var dialog = a == null ? null : a.shownDialogs.LastOrDefault ();
			if (dialog != null)
				dialog.Cancel ();
			else if (a != null)
				a.OnBackPressed ();
		}

		/// <summary>The menu key: Activity.OnKeyUp(Keycode.Menu).</summary>
		public static void PressMenuKey ()
		{
			var a = CurrentActivity;
			if (a != null)
				a.OnKeyUp (Android.Views.Keycode.Menu, new Android.Views.KeyEvent (Android.Views.KeyEventActions.Up, Android.Views.Keycode.Menu));
		}

		/// <summary>Taps the action bar's home icon: the options item with id android.R.id.home, titled as the action bar.</summary>
		public static void TapActionBarHome ()
		{
			var a = CurrentActivity;
			if (a != null)
				a.OnMenuItemSelected (0, new OptionsMenuItem (OptionsMenuItem.HomeId, Screen.ActionBarTitle ?? ""));
		}

		/// <summary>Taps the visible options (action-bar) item with this title; false when there is none.</summary>
		public static bool SelectOptionsItem (string title)
		{
			var a = CurrentActivity;
			var item = a == null || a.optionsMenu == null ? null
				: a.optionsMenu.items.FirstOrDefault (i => i.IsVisible && string.Equals (i.Title, title, StringComparison.OrdinalIgnoreCase));
			if (item == null)
				return false;
			a.OnMenuItemSelected (0, item);
			return true;
		}

		public static void LowMemory () { Application.Current.OnLowMemory (); }
		public static void TrimMemory (TrimMemory level) { Application.Current.OnTrimMemory (level); }

		/// <summary>Play services delivering a GCM message: the RECEIVE broadcast to the app with the data as extras.</summary>
		public static void DeliverGcmMessage (IDictionary<string, string> data)
		{
			var intent = new Intent ("com.google.android.c2dm.intent.RECEIVE").AddCategory (PackageName);
			foreach (var kv in data)
				intent.PutExtra (kv.Key, kv.Value);
			SendBroadcast (intent);
		}

		public static void SendBroadcast (Intent intent) { ActivityManager.SendBroadcast (intent); }

		// --- records ---

		/// <summary>Everything the app did to the phone, in order (toasts, notifications, intents out, wake locks, ...).</summary>
		public static IReadOnlyList<string> Events { get { lock (gate) return events.ToArray (); } }
		public static IReadOnlyList<string> Toasts { get { lock (gate) return toasts.ToArray (); } }
		public static IReadOnlyList<Intent> SentIntents { get { lock (gate) return sentIntents.ToArray (); } }
		/// <summary>The notifications in the status bar by id.</summary>
		public static IReadOnlyDictionary<int, Notification> Notifications { get { lock (gate) return new Dictionary<int, Notification> (notifications); } }
		public static IReadOnlyList<string> Log { get { lock (gate) return log.ToArray (); } }
		/// <summary>Where log lines are echoed as well (e.g. Console.Error); none by default.</summary>
		public static TextWriter LogEcho { get; set; }

		internal static void Record (string e) { lock (gate) events.Add (e); }
		internal static void RecordToast (string text) { lock (gate) { toasts.Add (text); events.Add ("toast: " + text); } }
		internal static void RecordSentIntent (Intent intent) { lock (gate) { sentIntents.Add (intent); events.Add ("intent sent out: " + intent); } }

		internal static void RecordNotification (int id, Notification n)
		{
			lock (gate) {
				notifications [id] = n;
				events.Add ("notification " + id + ": " + n);
			}
		}

		internal static void RecordLog (string line)
		{
			lock (gate) log.Add (line);
			var echo = LogEcho;
			if (echo != null)
				echo.WriteLine (line);
		}
	}
}

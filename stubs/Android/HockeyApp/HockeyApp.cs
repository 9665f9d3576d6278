// Stand-in for the HockeyApp SDK binding's CrashManager, UpdateManager, TraceWriter and Tracking, and the
// types 004's FeedbackManager binding names (StringListener, Net.Hockeyapp.Android.Objects.FeedbackMessage).
// Nothing is sent anywhere: each call is recorded in Android.Host.Device.Events.
using System;
using Android.Content;
using Android.Host;
using Android.Runtime;

namespace HockeyApp
{
	public static class CrashManager
	{
		public static void Register (Context context, string appIdentifier)
		{
			Device.Record ("HockeyApp CrashManager.Register " + context.GetType ().Name + " '" + appIdentifier + "'");
		}
	}

	public static class UpdateManager
	{
		public static void Register (Android.App.Activity activity, string appIdentifier)
		{
			Device.Record ("HockeyApp UpdateManager.Register " + activity.GetType ().Name + " '" + appIdentifier + "'");
		}
	}

	public static class TraceWriter
	{
		public static void Initialize () { Device.Record ("HockeyApp TraceWriter.Initialize"); }
		public static void WriteTrace (object exception) { Device.Record ("HockeyApp TraceWriter.WriteTrace " + exception); }
	}

	public static class Tracking
	{
		public static void StartUsage (Android.App.Activity activity) { Device.Record ("HockeyApp Tracking.StartUsage " + activity.GetType ().Name); }
		public static void StopUsage (Android.App.Activity activity) { Device.Record ("HockeyApp Tracking.StopUsage " + activity.GetType ().Name); }
	}

	[Register ("net/hockeyapp/android/StringListener", DoNotGenerateAcw = true)]
	public abstract class StringListener : Java.Lang.Object
	{
		protected StringListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Net.Hockeyapp.Android.Objects
{
	[global::Android.Runtime.Register ("net/hockeyapp/android/objects/FeedbackMessage", DoNotGenerateAcw = true)]
	public class FeedbackMessage : Java.Lang.Object
	{
		protected FeedbackMessage (System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

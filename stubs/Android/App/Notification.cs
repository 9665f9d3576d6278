// Stand-in for Mono.Android's Android.App.Notification, NotificationManager (notified ones are recorded by
// Android.Host.Device) and PendingIntent.
using System;
using Android.Content;
using Android.OS;

namespace Android.App
{
	[Flags]
	public enum NotificationFlags
	{
		AutoCancel = 16,
	}

	[Flags]
	public enum PendingIntentFlags
	{
		UpdateCurrent = 0x8000000,
	}

	public class Notification : Java.Lang.Object
	{
		public const string ExtraTitle = "android.title";
		public const string ExtraText = "android.text";
		public const string ExtraBigText = "android.bigText";

		public Notification () { Extras = new Bundle (); }

		public Bundle Extras { get; private set; }
		public string TickerText { get; set; }
		public int Icon { get; set; }
		public PendingIntent ContentIntent { get; set; }
		public NotificationFlags Flags { get; set; }

		public override string ToString ()
		{
			return Extras.GetString (ExtraTitle) + ": " + (Extras.GetString (ExtraBigText) ?? Extras.GetString (ExtraText));
		}
	}

	public sealed class NotificationManager : Java.Lang.Object
	{
		internal NotificationManager () { }

		public void Notify (int id, Notification notification) { Android.Host.Device.RecordNotification (id, notification); }
	}

	public sealed class PendingIntent : Java.Lang.Object
	{
		PendingIntent (Intent intent) { Intent = intent; }

		internal Intent Intent { get; private set; }

		public static PendingIntent GetActivity (Context context, int requestCode, Intent intent, PendingIntentFlags flags)
		{
			// requestCode and flags are ignored here; Android uses them to tell pending intents
			// apart and to update an existing one's extras.
			return new PendingIntent (intent);
		}
	}
}

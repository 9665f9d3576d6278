// Stand-in for Google Play services' Android.Gms.Gcm.GoogleCloudMessaging: Register gives this phone's
// registration id for the sender ids on this machine (the same on every call) and records it; GetMessageType reads a
// received intent as Play services do. Android.Host.Device.DeliverGcmMessage plays a pushed message.
using System.Collections.Generic;
using Android.Content;
using Android.OS;

namespace Android.Gms.Gcm
{
	public sealed class GoogleCloudMessaging : Java.Lang.Object
	{
		public const string MessageTypeMessage = "gcm";
		public const string MessageTypeDeleted = "deleted_messages";
		public const string MessageTypeSendError = "send_error";
		const string ReceiveAction = "com.google.android.c2dm.intent.RECEIVE";

		static readonly GoogleCloudMessaging instance = new GoogleCloudMessaging ();
		static readonly List<string> registrations = new List<string> ();

		public static GoogleCloudMessaging GetInstance (Context context) { return instance; }

		/// <summary>The registration ids handed out so far.</summary>
		public static IReadOnlyList<string> Registrations { get { lock (registrations) return registrations.ToArray (); } }

		/// <summary>Blocking, so not allowed on the main thread (IOException "MAIN_THREAD").</summary>
		public string Register (params string[] senderIds)
		{
			if (Looper.MyLooper () != null)
				throw new Java.IO.IOException ("MAIN_THREAD");
			if (senderIds == null || senderIds.Length == 0 || System.Array.Exists (senderIds, string.IsNullOrEmpty))
				throw new Java.IO.IOException ("INVALID_SENDER");
			var id = "gcm-" + string.Join (",", senderIds) + "-" + System.Environment.MachineName;
			lock (registrations)
				registrations.Add (id);
			return id;
		}

		/// <summary>"gcm" for a received message unless its message_type extra says otherwise; null for other intents.</summary>
		public string GetMessageType (Intent intent)
		{
			if (intent.Action != ReceiveAction)
				return null;
			return intent.GetStringExtra ("message_type") ?? MessageTypeMessage;
		}
	}
}

/*
 * Receives Google Cloud Messaging push intents, but only from senders that hold the C2DM send
 * permission. Each intent goes to NotificationIntentService, which takes a wake lock before the
 * service starts.
 */
using Android.App;
using Android.Content;
using Android.OS;

namespace JalraNix.Client.Droid
{
    [BroadcastReceiver(Permission = "com.google.android.c2dm.permission.SEND")]
    [IntentFilter(new string[] { "com.google.android.c2dm.intent.RECEIVE" }, Categories = new string[] { "@PACKAGE_NAME@" })]
    public class GcmBroadcastReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            NotificationIntentService.RunIntentInService(context, intent);
            // Marks the ordered broadcast as handled.
            SetResult(Result.Ok, null, null);
        }
    }
}

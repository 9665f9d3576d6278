using Android.App;
using Android.Content;
using Android.OS;

namespace JalraNix.Client.Droid
{
    public class GcmBroadcastReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            // Work is handed to the service, which holds a wake lock until it finishes handling
            // the message.
            NotificationIntentService.RunIntentInService(context, intent);
            SetResult(Result.Ok, null, null);
        }
    }
}

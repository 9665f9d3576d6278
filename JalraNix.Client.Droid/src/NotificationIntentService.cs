/*
 * Turns incoming push intents into a status bar notification. RunIntentInService, called from the
 * broadcast receiver, creates one shared partial wake lock on first use, acquires it and starts
 * this service. OnHandleIntent then runs on the IntentService worker thread, sorts the message by
 * type, and releases the lock in its finally block, so each Acquire is matched by a Release even
 * when handling throws. Only plain messages produce a notification; send errors, deletions and
 * other types are only traced.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Gms.Gcm;
using JalraNix.Client.Core.Entities;
using JalraNix.Client.Core.Utility;
using TaskStackBuilder = Android.Support.V4.App.TaskStackBuilder;

namespace JalraNix.Client.Droid
{
    [Service]
    public class NotificationIntentService : IntentService
    {
        /// <summary>
        /// Fixed id, so a new notification replaces the one still shown instead of stacking.
        /// </summary>
        public static int NotificationId = 594561816;
        /// <summary>
        /// Guards creation and release of the wake lock, which happen on different threads.
        /// </summary>
        private static readonly object LOCK = new object();

        /// <summary>
        /// A partial wake lock keeps the CPU, not the screen, running from the broadcast until
        /// OnHandleIntent finishes.
        /// </summary>
        private static PowerManager.WakeLock _sWakeLock;

        public static void RunIntentInService(Context context, Intent intent)
        {
            lock (LOCK)
            {
                if (_sWakeLock == null)
                {
                    var pm = PowerManager.FromContext(context);
                    _sWakeLock = pm.NewWakeLock(WakeLockFlags.Partial, "NotificationIntentService WakeLock Tag");
                }
            }
            _sWakeLock.Acquire();
            // Redirects the received intent to this service, so its extras reach OnHandleIntent
            // unchanged.
            intent.SetClass(context, typeof(NotificationIntentService));
            context.StartService(intent);
        }

        protected override void OnHandleIntent(Intent intent)
        {
            try
            {
                var context = ApplicationContext;
                var gcm = GoogleCloudMessaging.GetInstance(context);
                var messageType = gcm.GetMessageType(intent);

                if (GoogleCloudMessaging.MessageTypeMessage.Equals(messageType))
                {
                    // A message without a msg extra throws here and ends up in the catch block's
                    // trace instead of a notification.
                    SendNotification(intent.Extras.Get("msg").ToString());
                }
                else if (GoogleCloudMessaging.MessageTypeSendError.Equals(messageType))
                {
                    JalraNixTrace.Trace("Send error: " + intent.Extras.ToString());
                }
                else if (GoogleCloudMessaging.MessageTypeDeleted.Equals(messageType))
                {
                    JalraNixTrace.Trace("Deleted messages on server: " + intent.Extras.ToString());
                }
                else
                {
                    JalraNixTrace.Trace("MessageType: " + messageType + " Intent.Extras: " + intent.Extras.ToString());
                }
            }
            catch (Exception e)
            {
                JalraNixTrace.Trace("NotificationIntentService EXCEPTION:", e);
            }
            finally
            {
                // Released in finally because the receiver acquired the lock for this intent;
                // skipping the release would keep the device awake.
                lock (LOCK)
                {
                    if (_sWakeLock != null)
                        _sWakeLock.Release();
                }
            }
        }

        void SendNotification(string msg)
        {
            var context = ApplicationContext;
            var notificationManager = (NotificationManager)context.GetSystemService(Context.NotificationService);
          
            // Launch intent of this package; ClearTop reuses an existing instance of that activity
            // and closes any activities above it.
            var activityIntent = PackageManager.GetLaunchIntentForPackage(context.PackageName);
            activityIntent.AddFlags(ActivityFlags.ClearTop);

            var pendingIntent = PendingIntent.GetActivity(context, 0, activityIntent, 0);
          
            // AutoCancel removes the notification when it is tapped; BigTextStyle shows the full
            // message when expanded, while ContentText shows a single line.
            var notification = new NotificationCompat.Builder(context)
                .SetAutoCancel(true)
                .SetTicker(CurrentSettings.AppName + " - " + msg)
                .SetSmallIcon(Resource.Drawable.android_notification_icon)
                .SetContentTitle(CurrentSettings.AppName)
                .SetStyle(new NotificationCompat.BigTextStyle().BigText(msg))
                .SetContentIntent(pendingIntent)
                .SetContentText(msg);
          
            notificationManager.Notify(NotificationId, notification.Build());
        }
    }
}

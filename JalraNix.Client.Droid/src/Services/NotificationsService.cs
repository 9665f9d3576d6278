/*
 * Registers the device for push messages. It gets a registration id from Google Cloud Messaging
 * for the configured project. It then records that id with an Azure Notification Hub, tagged with
 * platform, OS version, app and app version. Both blocking network calls run on a background task,
 * so RegisterDevice returns before registration finishes.
 */
using System.Threading.Tasks;
using Android.Content;
using Android.Gms.Gcm;
using Android.Support.V4.App;
using Android.Util;
using Com.Microsoft.Windowsazure.Messaging;
using Java.IO;
using Java.Lang;
using JalraNix.Client.Core.Entities;
using JalraNix.Client.Core.Utility;

namespace JalraNix.Client.Droid.Services
{
    public class NotificationsService
    {
        GoogleCloudMessaging gcm;
        NotificationHub hub;
        string[] SENDER_ID = new string[] { CurrentSettings.GoogleProjectId };
        string AZURE_CONNECTION = CurrentSettings.AzureConnection;
        string AZURE_HUB_NAME = CurrentSettings.AzureHub;

        public void RegisterDevice(Context ctx)
        {
            gcm = GoogleCloudMessaging.GetInstance(ctx);
            hub = new NotificationHub(AZURE_HUB_NAME, AZURE_CONNECTION, ctx);

            // The task yields an empty string on success or the exception message on failure; only
            // Java exceptions are caught here.
            Task<string> task = Task.Factory.StartNew(() =>
                {
                    string result = string.Empty;
                    try
                    {
                        var regid = gcm.Register(SENDER_ID);
                        JalraNixTrace.Trace("Registration Id from gcm.Register is: " + regid);
                        hub.Register(regid, "PLATFORM:ANDROID", "OSVERSION:" + Android.OS.Build.VERSION.Release, "APP:" + Notifications.AppTag(CurrentSettings.AppShortCode), "APPVERSION:" + CurrentSettings.AppCurrentVersion);
                    }
                    catch (Java.Lang.Exception e)
                    {
                        JalraNixTrace.Trace("Registration failed: " + e.Message);
                        result = e.Message;
                    }

                    return result;
                });
        }
    }
}

/*
 * Starts an Android send intent with a subject and an HTML message, so the user can pass the
 * content to another app.
 */
using Android.Content;
using Android.Text;
using JalraNix.Client.Core.Services;

namespace JalraNix.Client.Droid.Services
{
    public class ExternalShareService : IExternalShareService
    {
        public void ShareDocument(string subject, string htmlMessage, string plainMessage, string docUrl)
        {
            var sharingIntent = new Intent("android.intent.action.SEND");
        
            sharingIntent.PutExtra("android.intent.extra.SUBJECT", subject);
            // FromHtml turns the markup into styled text, so receiving apps get formatting rather
            // than raw tags.
            var message = Html.FromHtml(htmlMessage);
            sharingIntent.PutExtra("android.intent.extra.TEXT", message);

            sharingIntent.SetType("text/html");
            // Needed because the activity is started from the application context rather than from
            // an activity.
            sharingIntent.AddFlags(ActivityFlags.NewTask);

            Android.App.Application.Context.StartActivity(sharingIntent);
        }
    }
}

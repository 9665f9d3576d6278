// Stand-in for Android.Support.V4.App.NotificationCompat (Builder, BigTextStyle) and TaskStackBuilder.
using Android.App;
using Android.Content;

namespace Android.Support.V4.App
{
	public class NotificationCompat : Java.Lang.Object
	{
		public abstract class Style : Java.Lang.Object
		{
			internal abstract void Apply (Notification notification);
		}

		public class BigTextStyle : Style
		{
			string bigText;

			public BigTextStyle BigText (string cs)
			{
				bigText = cs;
				return this;
			}

			internal override void Apply (Notification notification) { notification.Extras.PutString (Notification.ExtraBigText, bigText); }
		}

		public class Builder : Java.Lang.Object
		{
			readonly Notification notification = new Notification ();
			Style style;

			public Builder (Context context) { }

			public Builder SetAutoCancel (bool autoCancel)
			{
				notification.Flags = autoCancel ? notification.Flags | NotificationFlags.AutoCancel : notification.Flags & ~NotificationFlags.AutoCancel;
				return this;
			}

			public Builder SetTicker (string tickerText) { notification.TickerText = tickerText; return this; }
			public Builder SetSmallIcon (int icon) { notification.Icon = icon; return this; }
			public Builder SetContentTitle (string title) { notification.Extras.PutString (Notification.ExtraTitle, title); return this; }
			public Builder SetContentText (string text) { notification.Extras.PutString (Notification.ExtraText, text); return this; }
			public Builder SetContentIntent (PendingIntent intent) { notification.ContentIntent = intent; return this; }
			public Builder SetStyle (Style style) { this.style = style; return this; }

			public Notification Build ()
			{
				if (style != null)
					style.Apply (notification);
				return notification;
			}
		}
	}

	/// <summary>Named by the app only through a using alias.</summary>
	public sealed class TaskStackBuilder : Java.Lang.Object
	{
		/// <summary>
		/// Empty here, while the library's class is obtained with its static Create method and
		/// gathers intents for a back stack.
		/// </summary>
		TaskStackBuilder () { }
	}
}

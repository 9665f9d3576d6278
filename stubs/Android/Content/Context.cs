// Stand-in for Mono.Android's Android.Content.Context: the app's identity (package, files folder,
// resources, assets), its system services and the ways it starts activities, services and broadcasts,
// all served by Android.Host.Device.
using System;
using Android.Content.PM;
using Android.Content.Res;
using Android.Host;
using Android.Runtime;

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object
	{
		public const string NotificationService = "notification";
		public const string PowerService = "power";
		public const string InputMethodService = "input_method";
		public const string LayoutInflaterService = "layout_inflater";

		protected Context () { }
		protected Context (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public virtual Context ApplicationContext { get { return Android.App.Application.Context; } }
		public string PackageName { get { return Device.PackageName; } }
		public PackageManager PackageManager { get { return PackageManager.Instance; } }
		public Resources Resources { get { return Resources.Instance; } }
		public AssetManager Assets { get { return AssetManager.Instance; } }

		public Java.IO.File FilesDir {
			get {
				System.IO.Directory.CreateDirectory (Device.DataFolder);
				return new Java.IO.File (Device.DataFolder);
			}
		}

		public virtual Java.Lang.Object GetSystemService (string name)
		{
			switch (name) {
			case LayoutInflaterService: return Android.Views.LayoutInflater.From (this);
			default: return Device.SystemService (name);
			}
		}

		public string GetString (int resId) { return Resources.GetString (resId); }

		public virtual void StartActivity (Intent intent)
		{
			// This stub throws InvalidOperationException, while Android throws
			// AndroidRuntimeException with this message when NewTask is missing.
			if ((intent.Flags & ActivityFlags.NewTask) == 0)
				throw new InvalidOperationException ("Calling startActivity() from outside of an Activity context requires the FLAG_ACTIVITY_NEW_TASK flag.");
			ActivityManager.Start (intent);
		}

		public void StartService (Intent service) { ActivityManager.StartService (this, service); }
		public void SendBroadcast (Intent intent) { ActivityManager.SendBroadcast (intent); }
	}
}

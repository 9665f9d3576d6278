// Stand-in for Mono.Android's Android.App.Application, Service, IntentService (OnHandleIntent on a worker
// thread, one intent at a time), BroadcastReceiver, the manifest attributes the app's classes carry
// ([Application], [Activity], [Service], [BroadcastReceiver], [IntentFilter]) and TrimMemory.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Host;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
	public enum TrimMemory
	{
		RunningModerate = 5,
		RunningLow = 10,
		RunningCritical = 15,
		UiHidden = 20,
		Background = 40,
		Moderate = 60,
		Complete = 80,
	}

	public enum Result
	{
		Canceled = 0,
		Ok = -1,
		FirstUser = 1,
	}

	public class Application : Context
	{
		internal static Application Current;

		public Application () { }
		protected Application (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public static Context Context { get { return Current; } }

		public virtual void OnCreate () { }
		public virtual void OnLowMemory () { }
		public virtual void OnTrimMemory (TrimMemory level) { }
		public virtual void OnTerminate () { }
	}

	public abstract class Service : Context
	{
		public virtual void OnCreate () { }
		public virtual void OnDestroy () { }
		internal virtual bool Working { get { return false; } }
		internal virtual void Deliver (Intent intent) { }
	}

	public abstract class IntentService : Service
	{
		readonly Queue<Intent> work = new Queue<Intent> ();
		bool working;

		protected IntentService () { }

		protected abstract void OnHandleIntent (Intent intent);

		internal override bool Working { get { lock (work) return working; } }

		internal override void Deliver (Intent intent)
		{
			lock (work) {
				work.Enqueue (intent);
				if (working)
					return;
				working = true;
			}
			ActivityManager.RunInBackground (() => {
				while (true) {
					Intent next;
					lock (work) {
						if (work.Count == 0) {
							working = false;
							ActivityManager.StopService (this);
							return;
						}
						next = work.Dequeue ();
					}
					OnHandleIntent (next);
				}
			});
		}
	}

	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		public Result ResultCode { get; private set; }

		public abstract void OnReceive (Context context, Intent intent);

		/// <summary>
		/// Only the code is kept here; Android also stores data and extras as the broadcast's
		/// result data and extras.
		/// </summary>
		public void SetResult (Result code, string data, Bundle extras) { ResultCode = code; }
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ApplicationAttribute : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public bool MainLauncher { get; set; }
		public bool NoHistory { get; set; }
		public string Label { get; set; }
		public string Icon { get; set; }
		public string Theme { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ServiceAttribute : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class BroadcastReceiverAttribute : Attribute
	{
		public string Permission { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute (string[] actions) { Actions = actions; }
		public string[] Actions { get; private set; }
		public string[] Categories { get; set; }

		/// <summary>The action is one of the filter's and every category of the intent is one of the filter's.</summary>
		internal bool Matches (Intent intent)
		{
			var categories = (Categories ?? new string [0]).Select (c => c == "@PACKAGE_NAME@" ? Device.PackageName : c);
			return Actions.Contains (intent.Action) && (intent.Categories == null || intent.Categories.All (categories.Contains));
		}
	}
}

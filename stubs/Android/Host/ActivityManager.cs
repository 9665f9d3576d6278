// Not Android API: the stand-in's activity manager. Starting, finishing and going home are messages on the
// main looper, handled as Android does: the new activity is created, started and resumed after the current one
// pauses; the covered one stops (and finishes when it has no history); a finished one pauses, the one below it
// comes back (restart, start, resume), then the finished one stops and is destroyed. Intents naming no
// activity of the app are recorded as sent out. Also services (IntentService work on a worker thread) and
// broadcasts to the app's [BroadcastReceiver]/[IntentFilter] classes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;

namespace Android.Host
{
	internal static class ActivityManager
	{
		static readonly List<Activity> stack = new List<Activity> ();
		static readonly Queue<Intent> pending = new Queue<Intent> ();
		static readonly Dictionary<Type, Service> services = new Dictionary<Type, Service> ();
		static int busy;

		internal static bool AtHome;
		internal static Activity Top { get { return stack.LastOrDefault (); } }
		internal static IReadOnlyList<Activity> Stack { get { return stack.ToArray (); } }
		internal static bool Busy { get { return Volatile.Read (ref busy) > 0; } }

		internal static Type MainLauncher ()
		{
			return Device.ResourceType.Assembly.GetTypes ().FirstOrDefault (t => {
				var a = (ActivityAttribute) Attribute.GetCustomAttribute (t, typeof (ActivityAttribute), false);
				return a != null && a.MainLauncher;
			});
		}

		static void Post (Action action) { Looper.MainLooper.Enqueue (action, 0); }

		internal static void Start (Intent intent)
		{
			if (intent.Component == null || !typeof (Activity).IsAssignableFrom (intent.Component)) {
				Device.RecordSentIntent (intent);
				if (intent.Action == Intent.ActionMain && intent.Categories != null && intent.Categories.Contains (Intent.CategoryHome))
					Post (GoHome);
				return;
			}
			lock (pending)
				pending.Enqueue (intent);
			Post (Settle);
		}

		internal static void Finish (Activity activity)
		{
			activity.finishing = true;
			Post (Settle);
		}

		static void GoHome ()
		{
			var top = Top;
			AtHome = true;
			if (top != null) {
				top.PerformPause ();
				top.PerformStop ();
			}
		}

		static void Settle ()
		{
			while (true) {
				Intent intent;
				lock (pending) {
					if (pending.Count == 0)
						break;
					intent = pending.Dequeue ();
				}
				Launch (intent);
			}
			var leaving = stack.Where (a => a.finishing).ToList ();
			foreach (var a in leaving) {
				a.PerformPause ();
				stack.Remove (a);
			}
			var top = Top;
			if (top != null && !AtHome) {
				top.PerformRestart ();
				top.PerformStart ();
				top.PerformResume ();
			}
			foreach (var a in leaving) {
				a.PerformStop ();
				a.PerformDestroy ();
			}
		}

		static void Launch (Intent intent)
		{
			if ((intent.Flags & ActivityFlags.ClearTask) != 0)
				stack.ForEach (a => a.finishing = true);
			int existing = stack.FindIndex (a => a.GetType () == intent.Component && !a.finishing);
			if ((intent.Flags & ActivityFlags.ClearTop) != 0 && existing >= 0)
				for (int i = existing; i < stack.Count; i++)
					stack [i].finishing = true;

			var previous = Top;
			if (previous != null)
				previous.PerformPause ();
			var attribute = (ActivityAttribute) Attribute.GetCustomAttribute (intent.Component, typeof (ActivityAttribute), false);
			var activity = (Activity) Activator.CreateInstance (intent.Component);
			activity.Intent = intent;
			activity.noHistory = (attribute != null && attribute.NoHistory) || (intent.Flags & ActivityFlags.NoHistory) != 0;
			activity.label = attribute == null ? null : attribute.Label;
			stack.Add (activity);
			AtHome = false;
			activity.PerformCreate ();
			activity.PerformStart ();
			activity.PerformResume ();
			if (previous != null) {
				previous.PerformStop ();
				if (previous.noHistory)
					previous.finishing = true;
			}
		}

		// --- services ---

		internal static void StartService (Context context, Intent intent)
		{
			var type = intent.Component;
			if (type == null || !typeof (Service).IsAssignableFrom (type))
				throw new ArgumentException ("Service Intent must be explicit: " + intent);
			Post (() => {
				Service service;
				if (!services.TryGetValue (type, out service)) {
					services [type] = service = (Service) Activator.CreateInstance (type);
					service.OnCreate ();
				}
				service.Deliver (intent);
			});
		}

		/// <summary>Runs work on a worker thread; the loop counts as busy until it is done. A crash is rethrown on the main thread.</summary>
		internal static void RunInBackground (Action work)
		{
			Interlocked.Increment (ref busy);
			new Thread (() => {
				try {
					work ();
				} catch (Exception e) {
					var info = ExceptionDispatchInfo.Capture (e);
					Post (info.Throw);
				} finally {
					Interlocked.Decrement (ref busy);
				}
			}) { IsBackground = true, Name = "IntentService" }.Start ();
		}

		internal static void StopService (Service service)
		{
			Post (() => {
				if (!service.Working && services.Remove (service.GetType ()))
					service.OnDestroy ();
			});
		}

		// --- broadcasts ---

		internal static void SendBroadcast (Intent intent)
		{
			Device.Record ("broadcast: " + intent);
			foreach (var type in Device.ResourceType.Assembly.GetTypes ())
				if (typeof (BroadcastReceiver).IsAssignableFrom (type) && type.IsDefined (typeof (BroadcastReceiverAttribute), false)
				    && type.GetCustomAttributes (typeof (IntentFilterAttribute), false).Cast<IntentFilterAttribute> ().Any (f => f.Matches (intent)))
					Post (() => ((BroadcastReceiver) Activator.CreateInstance (type)).OnReceive (Application.Context, intent));
		}
	}
}

// Stand-in for Mono.Android's Android.OS.Looper and Handler: the phone's main thread message queue. Messages
// run in time order on the thread that runs the loop (Android.Host.Device.RunUntilIdle / RunFor).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Android.OS
{
	public sealed class Looper : Java.Lang.Object
	{
		static Looper main;
		readonly List<(long due, long seq, Action action)> queue = new List<(long, long, Action)> ();
		readonly Stopwatch clock = Stopwatch.StartNew ();
		long seq;
		internal Thread thread;

		public static Looper MainLooper { get { return main; } }

		public static Looper MyLooper ()
		{
			return main != null && main.thread == Thread.CurrentThread ? main : null;
		}

		/// <summary>Makes the calling thread the main thread with a fresh queue.</summary>
		internal static void PrepareMainLooper ()
		{
			main = new Looper { thread = Thread.CurrentThread };
		}

		internal long Now { get { return clock.ElapsedMilliseconds; } }

		internal void Enqueue (Action action, long delayMillis)
		{
			lock (queue) {
				queue.Add ((Now + Math.Max (0, delayMillis), seq++, action));
				Monitor.PulseAll (queue);
			}
		}

		/// <summary>Runs the earliest message that is due; false when none is due.</summary>
		internal bool RunOne ()
		{
			Action action = null;
			lock (queue) {
				int best = -1;
				for (int i = 0; i < queue.Count; i++)
					if (queue [i].due <= Now && (best < 0 || queue [i].due < queue [best].due || (queue [i].due == queue [best].due && queue [i].seq < queue [best].seq)))
						best = i;
				if (best < 0)
					return false;
				action = queue [best].action;
				queue.RemoveAt (best);
			}
			try {
				action ();
			} catch (Exception e) when (Android.Runtime.AndroidEnvironment.Raise (e)) {
			}
			return true;
		}

		/// <summary>Waits up to the given time for a message to be posted or fall due.</summary>
		internal void Wait (long millis)
		{
			lock (queue) {
				long next = long.MaxValue;
				foreach (var m in queue) next = Math.Min (next, m.due);
				long wait = Math.Min (millis, next == long.MaxValue ? millis : next - Now);
				if (wait > 0)
					Monitor.Wait (queue, TimeSpan.FromMilliseconds (wait));
			}
		}
	}

	public class Handler : Java.Lang.Object
	{
		readonly Looper looper;

		public Handler () : this (Looper.MyLooper ()) { }

		public Handler (Looper looper)
		{
			if (looper == null)
				throw new InvalidOperationException ("Can't create handler inside thread that has not called Looper.prepare()");
			this.looper = looper;
		}

		public bool Post (Action action) { looper.Enqueue (action, 0); return true; }
		public bool PostDelayed (Action action, long delayMillis) { looper.Enqueue (action, delayMillis); return true; }
	}
}

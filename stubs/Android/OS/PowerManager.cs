// Stand-in for Mono.Android's Android.OS.PowerManager (wake locks, recorded by Android.Host.Device),
// Build.VERSION and IBinder.
using System;
using Android.Content;

namespace Android.OS
{
	public enum WakeLockFlags
	{
		Partial = 1,
	}

	public sealed class PowerManager : Java.Lang.Object
	{
		public static PowerManager FromContext (Context context)
		{
			return (PowerManager) context.GetSystemService (Context.PowerService);
		}

		/// <summary>
		/// The flags are ignored; every lock is reference counted and only recorded.
		/// </summary>
		public WakeLock NewWakeLock (WakeLockFlags levelAndFlags, string tag) { return new WakeLock (tag); }

		public sealed class WakeLock : Java.Lang.Object
		{
			readonly string tag;
			int count;
			internal WakeLock (string tag) { this.tag = tag; }

			public bool IsHeld { get { lock (this) return count > 0; } }

			public void Acquire ()
			{
				lock (this) count++;
				Android.Host.Device.Record ("wakelock acquired: " + tag);
			}

			public void Release ()
			{
				lock (this) {
					if (count == 0)
						throw new InvalidOperationException ("WakeLock under-locked " + tag);
					count--;
				}
				Android.Host.Device.Record ("wakelock released: " + tag);
			}
		}
	}

	public enum BuildVersionCodes
	{
		Kitkat = 19,
	}

	public static class Build
	{
		public static class VERSION
		{
			/// <summary>
			/// Fixed values: every run reports Android 4.4.4, API level 19.
			/// </summary>
			public static string Release { get { return "4.4.4"; } }
			public static BuildVersionCodes SdkInt { get { return BuildVersionCodes.Kitkat; } }
		}
	}

	public interface IBinder : Android.Runtime.IJavaObject
	{
	}

	/// <summary>The token of an activity's window.</summary>
	internal sealed class WindowToken : Java.Lang.Object, IBinder
	{
	}
}

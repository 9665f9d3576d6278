// Stand-in for MvvmCross 3's Cirrious.CrossCore.Droid: what the Android setup tells the rest of the
// app (its context and assembly), the current top activity, and the main-thread dispatcher that
// posts to the main Looper.
using System;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using Cirrious.CrossCore.Core;

namespace Cirrious.CrossCore.Droid
{
	public interface IMvxAndroidGlobals
	{
		string ExecutableNamespace { get; }
		Assembly ExecutableAssembly { get; }
		Context ApplicationContext { get; }
	}
}

namespace Cirrious.CrossCore.Droid.Platform
{
	public interface IMvxAndroidCurrentTopActivity
	{
		Activity Activity { get; }
	}

	/// <summary>Kept up to date by the Mvx activities as they are created, resumed and destroyed.</summary>
	public class MvxAndroidCurrentTopActivity : IMvxAndroidCurrentTopActivity
	{
		public Activity Activity { get; private set; }

		public static void OnActivityShown(Activity activity)
		{
			IMvxAndroidCurrentTopActivity top;
			if (Mvx.TryResolve(out top) && top is MvxAndroidCurrentTopActivity)
				((MvxAndroidCurrentTopActivity)top).Activity = activity;
		}

		public static void OnActivityGone(Activity activity)
		{
			IMvxAndroidCurrentTopActivity top;
			if (Mvx.TryResolve(out top) && top is MvxAndroidCurrentTopActivity && top.Activity == activity)
				((MvxAndroidCurrentTopActivity)top).Activity = null;
		}
	}

	/// <summary>Runs an action at once on the main thread, else posts it to the main Looper's queue.</summary>
	public class MvxAndroidMainThreadDispatcher : IMvxMainThreadDispatcher
	{
		public bool RequestMainThreadAction(Action action)
		{
			if (Looper.MyLooper() == Looper.MainLooper)
			{
				action();
				return true;
			}
			return new Handler(Looper.MainLooper).Post(action);
		}
	}
}

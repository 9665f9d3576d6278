// Stand-in for MvvmCross 3's Cirrious.CrossCore.Core: background work and the main-thread dispatcher contract.
using System;
using System.Threading.Tasks;

namespace Cirrious.CrossCore.Core
{
	public static class MvxAsyncDispatcher
	{
		/// <summary>Runs the action on a thread-pool thread; an exception is traced, not rethrown.</summary>
		public static void BeginAsync(Action action)
		{
			Platform.MvxStandInHost.BeginWork();
			Task.Run(() =>
			{
				try
				{
					action();
				}
				catch (Exception e)
				{
					Platform.MvxTrace.TaggedTrace("MvxAsyncDispatcher", "Exception in background work: {0}", e);
				}
				finally
				{
					Platform.MvxStandInHost.EndWork();
				}
			});
		}
	}

	/// <summary>Registered by the platform; runs actions on its UI thread.</summary>
	public interface IMvxMainThreadDispatcher
	{
		bool RequestMainThreadAction(Action action);
	}
}

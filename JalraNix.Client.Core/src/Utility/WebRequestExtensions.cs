using System;
using System.Net;

namespace JalraNix.Client.Core.Utility
{
	public static class WebRequestExtensions
	{
		/// <summary>
		/// Gets the response with timeout.
		/// </summary>
		/// <returns>The response with timeout.</returns>
		/// <param name="request">Request.</param>
		/// <param name="millisecondsTimeout">Milliseconds timeout.</param>

		public static WebResponse GetResponseWithTimeout(this HttpWebRequest request, int millisecondsTimeout)
		{
			try
			{
				return AsyncToSyncWithTimeout(
					request.BeginGetResponse,
					request.EndGetResponse,
					millisecondsTimeout);
			}
			catch (WebException ex) when (ex.InnerException is TimeoutException)
			{
				// A request that timed out is aborted, so its connection is released.
				request.Abort();
				throw;
			}
		}

		/// <summary>
		/// Blocks the calling thread for up to millisecondsTimeout while the asynchronous call
		/// runs.
		/// </summary>
		private static T AsyncToSyncWithTimeout<T>(
			Func<AsyncCallback, object, IAsyncResult> begin,
			Func<IAsyncResult, T> end,
			int millisecondsTimeout)
		{
			// No callback or state is passed; completion is observed through the wait handle.
			var asyncResult = begin(null, null);

			if (!asyncResult.AsyncWaitHandle.WaitOne(millisecondsTimeout))
			{
				var timeoutException = new TimeoutException();
				// A timeout is raised as a WebException with ConnectFailure status, so callers
				// that catch WebException handle it too.
				throw new WebException(timeoutException.Message, timeoutException, WebExceptionStatus.ConnectFailure, null);
			}

			// End runs only after the handle is signalled and rethrows any error from the request.
			return end(asyncResult);
		}
	}
}

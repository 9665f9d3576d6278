// Stand-in for Mono.Android's Java.Lang.Object (the managed peer of a Java object, with a fake handle),
// Java.Lang.Class, Throwable, Exception and ICharSequence; Java.Util.Date; Java.IO.File and IOException.
using System;
using System.Collections.Concurrent;
using Android.Runtime;

namespace Java.Lang
{
	public class Object : IJavaObject, IDisposable
	{
		static readonly ConcurrentDictionary<IntPtr, WeakReference<Object>> peers = new ConcurrentDictionary<IntPtr, WeakReference<Object>> ();

		public Object () : this (JNIEnv.NewHandle (), JniHandleOwnership.DoNotTransfer) { }

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			SetHandle (handle, transfer);
		}

		public IntPtr Handle { get; private set; }

		protected virtual IntPtr ThresholdClass { get { return IntPtr.Zero; } }
		protected virtual Type ThresholdType { get { return typeof (Object); } }

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			Handle = value;
			if (value != IntPtr.Zero)
				peers [value] = new WeakReference<Object> (this);
		}

		internal static Object PeekObject (IntPtr handle)
		{
			WeakReference<Object> w;
			Object o;
			return handle != IntPtr.Zero && peers.TryGetValue (handle, out w) && w.TryGetTarget (out o) ? o : null;
		}

		/// <summary>The managed peer registered under the handle; null for a null handle or one no peer owns.</summary>
		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class
		{
			// The ownership flag is ignored, and an unknown handle gives null, unlike
			// Mono.Android, which makes a new managed wrapper for it.
			return PeekObject (handle) as T;
		}

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class
		{
			return GetObject<T> (handle, transfer);
		}

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
			WeakReference<Object> w;
			if (Handle != IntPtr.Zero)
				peers.TryRemove (Handle, out w);
		}

		public override string ToString ()
		{
			return GetType ().FullName + "@" + Handle.ToString ("x");
		}
	}

	public interface ICharSequence : IJavaObject
	{
	}

	/// <summary>A plain string as a Java CharSequence.</summary>
	internal sealed class CharSequence : Object, ICharSequence
	{
		readonly string text;
		public CharSequence (string text) { this.text = text; }
		public override string ToString () { return text; }
	}

	public sealed class Class : Object
	{
	}

	public class Throwable : System.Exception, IJavaObject
	{
		public Throwable (string message) : base (message) { }
		/// <summary>
		/// Always zero here, so a Throwable passed through JNIEnv reads as null; Mono.Android's
		/// Throwable has a Java handle.
		/// </summary>
		public IntPtr Handle { get { return IntPtr.Zero; } }
	}

	public class Exception : Throwable
	{
		public Exception (string message) : base (message) { }
	}
}

namespace Java.Util
{
	public class Date : Java.Lang.Object
	{
	}
}

namespace Java.IO
{
	public class File : Java.Lang.Object
	{
		public File (string path) { Path = path; }
		public string Path { get; private set; }
		public string AbsolutePath { get { return System.IO.Path.GetFullPath (Path); } }
		public override string ToString () { return Path; }
	}

	public class IOException : Java.Lang.Exception
	{
		public IOException (string message) : base (message) { }
	}
}

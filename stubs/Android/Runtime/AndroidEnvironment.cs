// Stand-in for Mono.Android's Android.Runtime.AndroidEnvironment (unhandled exception hook),
// ResourceIdManager and Java.Interop.TypeManager.
using System;
using System.Reflection;

namespace Android.Runtime
{
	public class RaiseThrowableEventArgs : EventArgs
	{
		public RaiseThrowableEventArgs (Exception e) { Exception = e; }
		public Exception Exception { get; private set; }
		public bool Handled { get; set; }
	}

	public static class AndroidEnvironment
	{
		public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

		/// <summary>Offers an exception from the main loop to the handlers; true when one handled it.</summary>
		internal static bool Raise (Exception e)
		{
			var handlers = UnhandledExceptionRaiser;
			if (handlers == null)
				return false;
			var args = new RaiseThrowableEventArgs (e);
			handlers (null, args);
			return args.Handled;
		}
	}

	public static class ResourceIdManager
	{
		static bool done;

		/// <summary>Runs the app's Resource.UpdateIdValues once, which copies the app's ids into the library Resource classes.</summary>
		public static void UpdateIdValues ()
		{
			var resource = Android.Host.Device.ResourceType;
			if (done || resource == null)
				return;
			done = true;
			var update = resource.GetMethod ("UpdateIdValues", BindingFlags.Public | BindingFlags.Static);
			if (update != null)
				update.Invoke (null, null);
		}
	}
}

namespace Java.Interop
{
	public static class TypeManager
	{
		// No Java objects arrive from a VM here, so there is nothing to map Java types for.
		public static void RegisterPackages (string[] packages, Converter<string, Type>[] lookups)
		{
		}

		/// <summary>Mappings are "java/type:Managed.Type" entries.</summary>
		public static string LookupTypeMapping (string[] mappings, string javaType)
		{
			foreach (var m in mappings)
				if (m.StartsWith (javaType + ":", StringComparison.Ordinal))
					return m.Substring (javaType.Length + 1);
			return null;
		}
	}
}

// Stand-in for Mono.Android's Android.OS.Bundle: a string-keyed map of values.
using System.Collections.Generic;
using System.Linq;

namespace Android.OS
{
	public sealed class Bundle : Java.Lang.Object
	{
		internal readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public Bundle () { }
		public Bundle (Bundle b) { foreach (var kv in b.values) values [kv.Key] = kv.Value; }

		public void PutString (string key, string value) { values [key] = value; }
		public string GetString (string key) { object v; return values.TryGetValue (key, out v) ? v as string : null; }

		/// <summary>The value as a Java object (strings and numbers are boxed); null when absent.</summary>
		public Java.Lang.Object Get (string key)
		{
			object v;
			if (!values.TryGetValue (key, out v) || v == null)
				return null;
			return v as Java.Lang.Object ?? new Java.Lang.CharSequence (v.ToString ());
		}

		public override string ToString ()
		{
			return "Bundle[{" + string.Join (", ", values.Select (kv => kv.Key + "=" + kv.Value)) + "}]";
		}
	}
}

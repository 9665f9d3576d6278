// Stand-in for Mono.Android's Android.Runtime.JavaList, JavaList<T> and JavaDictionary<K,V>: managed
// collections that also have a (fake) JNI handle, so bindings can pass them through JNIEnv.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Android.Runtime
{
	public class JavaList : Java.Lang.Object
	{
		internal readonly ArrayList items;

		public JavaList (IEnumerable items) { this.items = new ArrayList (); foreach (var i in items) this.items.Add (i); }

		public static IList FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			var list = GetObject<JavaList> (handle, transfer);
			return list == null ? null : list.items;
		}

		public static IntPtr ToLocalJniHandle (IList list)
		{
			return list == null ? IntPtr.Zero : new JavaList (list).Handle;
		}
	}

	public class JavaList<T> : JavaList
	{
		public JavaList (IEnumerable<T> items) : base (items) { }

		public static new IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			var list = GetObject<JavaList> (handle, transfer);
			if (list == null)
				return null;
			// A copy: changes to the result don't reach the list behind the handle, unlike
			// Mono.Android's live JavaList<T>.
			var result = new List<T> ();
			foreach (T i in list.items) result.Add (i);
			return result;
		}

		public static IntPtr ToLocalJniHandle (IList<T> list)
		{
			return list == null ? IntPtr.Zero : new JavaList<T> (list).Handle;
		}
	}

	public class JavaDictionary<K, V> : Java.Lang.Object
	{
		readonly Dictionary<K, V> items = new Dictionary<K, V> ();

		public bool ContainsKey (K key) { return items.ContainsKey (key); }
		public void Add (K key, V value) { items.Add (key, value); }
		public V this [K key] {
			get { return items [key]; }
			set { items [key] = value; }
		}
	}
}

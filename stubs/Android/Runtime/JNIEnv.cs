// Stand-in for Mono.Android's JNI layer (Android.Runtime.JNIEnv, JValue, JNINativeWrapper, JniHandleOwnership,
// RegisterAttribute, IJavaObject). No Java VM runs here: every call the binding code makes is written to
// JNIEnv.Calls (class, method, signature, arguments as text) and answers a null handle, zero or false.
// Class, method and field ids and new objects get fake non-zero handles; strings and arrays handed to
// NewString/NewArray are kept under their handle so that the record can show them.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace Android.Runtime
{
	public enum JniHandleOwnership
	{
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		TransferGlobalRef = 2,
	}

	public interface IJavaObject
	{
		IntPtr Handle { get; }
	}

	[AttributeUsage (AttributeTargets.All, AllowMultiple = false)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute (string name) { Name = name; }
		public RegisterAttribute (string name, string signature, string connector) { Name = name; Signature = signature; Connector = connector; }
		public string Name { get; }
		public string Signature { get; }
		public string Connector { get; }
		public bool DoNotGenerateAcw { get; set; }
	}

	/// <summary>One JNI argument slot, read according to the method signature.</summary>
	[StructLayout (LayoutKind.Explicit)]
	public struct JValue
	{
		[FieldOffset (0)] internal int i;
		[FieldOffset (0)] internal long j;
		[FieldOffset (0)] internal IntPtr l;

		/// <summary>
		/// Only int, IntPtr and Java-object constructors exist here; Mono.Android's JValue also
		/// takes bool, long, float, double and the other primitives.
		/// </summary>
		public JValue (int value) : this () { i = value; }
		public JValue (IntPtr value) : this () { l = value; }
		public JValue (IJavaObject value) : this () { l = value == null ? IntPtr.Zero : value.Handle; }
	}

	/// <summary>One recorded JNI call.</summary>
	public sealed class JniCall
	{
		public string Kind { get; internal set; }
		public string Class { get; internal set; }
		public string Method { get; internal set; }
		public string Signature { get; internal set; }
		public string[] Args { get; internal set; }

		public override string ToString ()
		{
			return Kind + " " + Class + "." + Method + Signature + " (" + string.Join (", ", Args) + ")";
		}
	}

	public static class JNINativeWrapper
	{
		/// <summary>
		/// Returns the delegate as is; Mono.Android's version wraps it so a managed exception is
		/// passed to AndroidEnvironment instead of escaping into Java.
		/// </summary>
		public static Delegate CreateDelegate (Delegate dlg) { return dlg; }
	}

	public static unsafe class JNIEnv
	{
		static long lastHandle = 0x1000;
		static readonly ConcurrentDictionary<string, IntPtr> classes = new ConcurrentDictionary<string, IntPtr> ();
		static readonly ConcurrentDictionary<IntPtr, string> classNames = new ConcurrentDictionary<IntPtr, string> ();
		static readonly ConcurrentDictionary<IntPtr, (IntPtr cls, string name, string sig)> members = new ConcurrentDictionary<IntPtr, (IntPtr, string, string)> ();
		static readonly ConcurrentDictionary<IntPtr, object> values = new ConcurrentDictionary<IntPtr, object> ();
		static readonly List<JniCall> calls = new List<JniCall> ();

		/// <summary>Every call made so far, oldest first (a copy).</summary>
		public static IReadOnlyList<JniCall> Calls {
			get { lock (calls) return calls.ToArray (); }
		}

		internal static IntPtr NewHandle ()
		{
			return new IntPtr (Interlocked.Add (ref lastHandle, 4));
		}

		public static IntPtr FindClass (string classname, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero) {
				// Any name gets a handle, one per name, and none is refused; Mono.Android's
				// FindClass throws for a class the VM lacks.
				cachedJniClassHandle = classes.GetOrAdd (classname, n => NewHandle ());
				classNames [cachedJniClassHandle] = classname;
			}
			return cachedJniClassHandle;
		}

		static IntPtr Member (IntPtr kls, string name, string signature)
		{
			// A fresh id on every lookup, even of the same member, and no member is ever refused;
			// a real VM gives a stable id and throws for a missing member.
			var id = NewHandle ();
			members [id] = (kls, name, signature);
			return id;
		}

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) { return Member (kls, name, signature); }
		public static IntPtr GetStaticMethodID (IntPtr kls, string name, string signature) { return Member (kls, name, signature); }
		public static IntPtr GetFieldID (IntPtr kls, string name, string signature) { return Member (kls, name, signature); }

		public static IntPtr NewString (string text)
		{
			if (text == null)
				return IntPtr.Zero;
			var h = NewHandle ();
			values [h] = text;
			return h;
		}

		public static IntPtr NewArray (string[] array)
		{
			if (array == null)
				return IntPtr.Zero;
			var h = NewHandle ();
			values [h] = array.ToArray ();
			return h;
		}

		public static void CopyArray (IntPtr src, string[] dest)
		{
			object v;
			if (values.TryGetValue (src, out v) && v is string[] a)
				Array.Copy (a, dest, Math.Min (a.Length, dest.Length));
		}

		public static string GetString (IntPtr value, JniHandleOwnership transfer)
		{
			object v;
			return values.TryGetValue (value, out v) ? v as string : null;
		}

		public static void DeleteLocalRef (IntPtr handle)
		{
			object v;
			// Only forgets a string or array kept by NewString or NewArray; after this, Describe
			// and GetString no longer find it.
			values.TryRemove (handle, out v);
		}

		public static IntPtr ToLocalJniHandle (IJavaObject value)
		{
			// Returns the object's own handle; Mono.Android hands back a new local reference that
			// the caller later deletes.
			return value == null ? IntPtr.Zero : value.Handle;
		}

		// --- calls ---

		static List<char> ParameterKinds (string signature)
		{
			var kinds = new List<char> ();
			int i = signature.IndexOf ('(') + 1;
			while (i > 0 && i < signature.Length && signature [i] != ')') {
				char c = signature [i];
				if (c == '[') {
					while (signature [i] == '[') i++;
					if (signature [i] == 'L') i = signature.IndexOf (';', i);
					kinds.Add ('[');
				} else if (c == 'L') {
					i = signature.IndexOf (';', i);
					kinds.Add ('L');
				} else
					kinds.Add (c);
				i++;
			}
			return kinds;
		}

		static string Describe (char kind, JValue v)
		{
			switch (kind) {
			case 'I': case 'S': case 'B': case 'C': return v.i.ToString (CultureInfo.InvariantCulture);
			case 'J': return v.j.ToString (CultureInfo.InvariantCulture);
			case 'Z': return v.i != 0 ? "true" : "false";
			case 'L': case '[':
				if (v.l == IntPtr.Zero) return "null";
				object o;
				if (values.TryGetValue (v.l, out o))
					return o is string[] a ? "[" + string.Join (", ", a) + "]" : (string) o;
				var peer = Java.Lang.Object.PeekObject (v.l);
				return peer != null ? peer.GetType ().FullName : "0x" + v.l.ToString ("x");
			default: return "0x" + v.j.ToString ("x");
			}
		}

		static void Record (string kind, IntPtr kls, IntPtr id, string name, string signature, JValue* args, int count)
		{
			(IntPtr cls, string name, string sig) m;
			if (members.TryGetValue (id, out m)) {
				kls = m.cls;
				name = m.name;
				signature = m.sig;
			}
			string className;
			classNames.TryGetValue (kls, out className);
			var kinds = ParameterKinds (signature ?? "()");
			var text = new string [count < 0 ? kinds.Count : count];
			for (int k = 0; k < text.Length; k++)
				text [k] = args == null ? "?" : Describe (k < kinds.Count ? kinds [k] : 'L', args [k]);
			var call = new JniCall { Kind = kind, Class = className, Method = name, Signature = signature, Args = text };
			lock (calls)
				calls.Add (call);
		}

		static void Record (string kind, IntPtr kls, IntPtr id, JValue[] args)
		{
			fixed (JValue* p = args)
				Record (kind, kls, id, null, null, p, args == null ? 0 : args.Length);
		}

		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) { Record ("call", IntPtr.Zero, jmethod, parms); return IntPtr.Zero; }
		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) { Record ("call", IntPtr.Zero, jmethod, null, null, parms, -1); return IntPtr.Zero; }
		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { Record ("call-nonvirtual", jclass, jmethod, parms); return IntPtr.Zero; }
		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { Record ("call-nonvirtual", jclass, jmethod, null, null, parms, -1); return IntPtr.Zero; }
		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) { Record ("call", IntPtr.Zero, jmethod, parms); }
		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) { Record ("call", IntPtr.Zero, jmethod, null, null, parms, -1); }
		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { Record ("call-nonvirtual", jclass, jmethod, parms); }
		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { Record ("call-nonvirtual", jclass, jmethod, null, null, parms, -1); }
		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) { Record ("call", IntPtr.Zero, jmethod, parms); return false; }
		public static void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms) { Record ("call-static", jclass, jmethod, parms); }
		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms) { Record ("call-static", jclass, jmethod, parms); return IntPtr.Zero; }
		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) { Record ("call-static", jclass, jmethod, null, null, parms, -1); return IntPtr.Zero; }

		public static IntPtr GetObjectField (IntPtr jobject, IntPtr jfieldID) { Record ("get-field", IntPtr.Zero, jfieldID, new JValue [0]); return IntPtr.Zero; }
		public static void SetField (IntPtr jobject, IntPtr jfieldID, IntPtr val)
		{
			var v = new JValue (val);
			(IntPtr cls, string name, string sig) m;
			members.TryGetValue (jfieldID, out m);
			Record ("set-field", IntPtr.Zero, jfieldID, null, "(" + m.sig + ")", &v, 1);
		}

		// --- object creation: a new fake handle; the constructor call is recorded ---

		public static IntPtr StartCreateInstance (Type type, string jniCtorSignature, params JValue[] parms)
		{
			fixed (JValue* p = parms)
				return StartCreateInstance (type, jniCtorSignature, p);
		}

		public static IntPtr StartCreateInstance (Type type, string jniCtorSignature, JValue* parms)
		{
			var reg = (RegisterAttribute) Attribute.GetCustomAttribute (type, typeof (RegisterAttribute), false);
			var kls = IntPtr.Zero;
			FindClass (reg != null ? reg.Name : type.FullName, ref kls);
			Record ("new", kls, IntPtr.Zero, "<init>", jniCtorSignature, parms, -1);
			return NewHandle ();
		}

		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, params JValue[] parms) { Record ("new", jclass, constructorId, parms); return NewHandle (); }
		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, JValue* parms) { Record ("new", jclass, constructorId, null, null, parms, -1); return NewHandle (); }

		// The Java constructor has already been recorded by StartCreateInstance.
		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, params JValue[] parms) { }
		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, JValue* parms) { }
		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] parms) { }
		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* parms) { }
	}
}

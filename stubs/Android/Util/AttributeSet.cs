// Stand-in for Mono.Android's Android.Util.IAttributeSet (a layout element's attributes by namespace and
// name) and Log (lines kept by Android.Host.Device.Log, echoed to Device.LogEcho; never stdout).
using System;
using System.Linq;
using System.Xml.Linq;
using Android.Host;

namespace Android.Util
{
	public interface IAttributeSet : Android.Runtime.IJavaObject
	{
		int AttributeCount { get; }
		string GetAttributeName (int index);
		string GetAttributeValue (int index);
		string GetAttributeValue (string namespaceURI, string name);
		int GetAttributeResourceValue (string namespaceURI, string attribute, int defaultValue);
		bool GetAttributeBooleanValue (string namespaceURI, string attribute, bool defaultValue);
	}

	/// <summary>
	/// The attributes of one layout element. The app's own namespace matches whether the layout declares it as
	/// ".../apk/res-auto" or ".../apk/res/&lt;package&gt;", as aapt treats them alike.
	/// </summary>
	internal sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
	{
		const string ResPrefix = "http://schemas.android.com/apk/res";
		readonly XAttribute[] attributes;

		public XmlAttributeSet (XElement element)
		{
			attributes = element.Attributes ().Where (a => !a.IsNamespaceDeclaration).ToArray ();
		}

		public int AttributeCount { get { return attributes.Length; } }
		public string GetAttributeName (int index) { return attributes [index].Name.LocalName; }
		public string GetAttributeValue (int index) { return attributes [index].Value; }

		static bool IsAppNamespace (string ns) { return ns.StartsWith (ResPrefix, StringComparison.Ordinal) && ns != ResPrefix + "/android"; }

		static bool SameNamespace (string asked, string actual)
		{
			return (asked ?? "") == actual || (asked != null && IsAppNamespace (asked) && IsAppNamespace (actual));
		}

		public string GetAttributeValue (string namespaceURI, string name)
		{
			var a = attributes.FirstOrDefault (x => x.Name.LocalName == name && SameNamespace (namespaceURI, x.Name.NamespaceName));
			return a == null ? null : a.Value;
		}

		/// <summary>"@+id/name", "@id/name", "@layout/name", "@drawable/name", "@string/name" ... as the app's resource id.</summary>
		public int GetAttributeResourceValue (string namespaceURI, string attribute, int defaultValue)
		{
			var value = GetAttributeValue (namespaceURI, attribute);
			// A value naming a package, as in @android:drawable/x, gives the default here, whereas
			// Android gives that package's resource id.
			if (value == null || !value.StartsWith ("@", StringComparison.Ordinal) || value.Contains (":"))
				return defaultValue;
			var parts = value.TrimStart ('@', '+').Split ('/');
			int id = parts [0] == "id" ? Device.Resources.IdForNewId (parts [1]) : Device.Resources.IdOf (parts [0], parts [1]);
			return id == 0 ? defaultValue : id;
		}

		public bool GetAttributeBooleanValue (string namespaceURI, string attribute, bool defaultValue)
		{
			var value = GetAttributeValue (namespaceURI, attribute);
			return value == null ? defaultValue : value == "true";
		}
	}

	public static class Log
	{
		static int Write (string level, string tag, string msg)
		{
			Device.RecordLog (level + "/" + tag + ": " + msg);
			// Always 0 here, while Android's Log methods return the number of bytes written.
			return 0;
		}

		public static int Debug (string tag, string msg) { return Write ("D", tag, msg); }
		public static int Info (string tag, string msg) { return Write ("I", tag, msg); }
		public static int Warn (string tag, string msg) { return Write ("W", tag, msg); }
		public static int Error (string tag, string msg) { return Write ("E", tag, msg); }
	}
}

// Stand-in for Mono.Android's Android.Views.LayoutInflater: builds a view tree from the app's
// Resources/layout/<name>.xml or .axml (the name is the layout id's name in the app's Resource class).
// Each element goes first to the Factory (IFactory.OnCreateView(name, context, attrs)); when there is none
// or it returns null, the inflater creates the view itself: a plain name is looked up in Android.Widget,
// Android.Webkit and Android.Views, a dotted name is a class name (a .NET name, or a Java-style lower-case
// one). Views are built with their (Context, IAttributeSet) constructor; <include layout="@layout/x"/> is
// followed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Host;
using Android.Util;

namespace Android.Views
{
	public class InflateException : Java.Lang.Exception
	{
		public InflateException (string message) : base (message) { }
	}

	public class LayoutInflater : Java.Lang.Object
	{
		public interface IFactory : Android.Runtime.IJavaObject
		{
			View OnCreateView (string name, Context context, IAttributeSet attrs);
		}

		static readonly Dictionary<string, Type> types = new Dictionary<string, Type> ();

		internal LayoutInflater (Context context) { Context = context; }

		public Context Context { get; private set; }
		public IFactory Factory { get; set; }

		public static LayoutInflater From (Context context)
		{
			var activity = context as Android.App.Activity;
			return activity != null ? activity.LayoutInflater : new LayoutInflater (context);
		}

		public virtual LayoutInflater CloneInContext (Context newContext) { return new LayoutInflater (newContext) { Factory = Factory }; }

		public View Inflate (int resource, ViewGroup root) { return Inflate (resource, root, root != null); }

		public View Inflate (int resource, ViewGroup root, bool attachToRoot)
		{
			var view = Build (XDocument.Load (LayoutFile (resource)).Root);
			if (root == null || !attachToRoot)
				return view;
			root.AddView (view);
			return root;
		}

		static string LayoutFile (int resource)
		{
			var name = Device.Resources.NameOf (resource);
			var folder = Path.Combine (Device.AppFolder, "Resources", "layout");
			var file = name.type != "layout" || !Directory.Exists (folder) ? null
				: Directory.EnumerateFiles (folder).FirstOrDefault (f => string.Equals (Path.GetFileNameWithoutExtension (f), name.name, StringComparison.OrdinalIgnoreCase)
				                                                  && (f.EndsWith (".xml", StringComparison.OrdinalIgnoreCase) || f.EndsWith (".axml", StringComparison.OrdinalIgnoreCase)));
			if (file == null)
				throw new Resources.NotFoundException ("Layout resource ID #0x" + resource.ToString ("x") + " (" + name.type + "/" + name.name + ") has no file in " + folder);
			return file;
		}

		View Build (XElement element)
		{
			var attrs = new XmlAttributeSet (element);
			var name = element.Name.LocalName;
			if (name == "include") {
				var included = Inflate (attrs.GetAttributeResourceValue (null, "layout", 0), null, false);
				var id = attrs.GetAttributeResourceValue (View.AndroidNs, "id", View.NoId);
				if (id != View.NoId)
					included.Id = id;
				return included;
			}
			var view = (Factory == null ? null : Factory.OnCreateView (name, Context, attrs)) ?? (name.Contains (".") ? CreateView (name, null, attrs) : OnCreateView (name, attrs));
			foreach (var child in element.Elements ()) {
				var group = view as ViewGroup;
				if (group == null)
					throw new InflateException ("Binary XML: <" + name + "> cannot hold <" + child.Name.LocalName + ">");
				group.AddView (Build (child));
			}
			return view;
		}

		/// <summary>Creates the view class prefix + name (e.g. "android.widget." + "TextView") with (Context, IAttributeSet).</summary>
		public View CreateView (string name, string prefix, IAttributeSet attrs)
		{
			var type = FindType ((prefix ?? "") + name);
			if (type == null)
				throw new InflateException ("Binary XML: Error inflating class " + (prefix ?? "") + name);
			return (View) Activator.CreateInstance (type, Context, attrs);
		}

		/// <summary>A plain element name: the framework's view classes.</summary>
		protected virtual View OnCreateView (string name, IAttributeSet attrs)
		{
			foreach (var prefix in new [] { "Android.Widget.", "Android.Webkit." })
				if (FindType (prefix + name) != null)
					return CreateView (name, prefix, attrs);
			return CreateView (name, "Android.Views.", attrs);
		}

		static IEnumerable<Type> Types (System.Reflection.Assembly assembly)
		{
			try {
				return assembly.GetTypes ();
			} catch (System.Reflection.ReflectionTypeLoadException e) {
				return e.Types.Where (t => t != null);
			}
		}

		static Type FindType (string name)
		{
			lock (types) {
				Type type;
				if (types.TryGetValue (name, out type))
					return type;
				var all = AppDomain.CurrentDomain.GetAssemblies ().Where (a => !a.IsDynamic).SelectMany (Types).Where (t => typeof (View).IsAssignableFrom (t)).ToList ();
				type = all.FirstOrDefault (t => t.FullName == name) ?? all.FirstOrDefault (t => string.Equals (t.FullName, name, StringComparison.OrdinalIgnoreCase));
				if (type != null)
					types [name] = type;
				return type;
			}
		}
	}
}

// Stand-in for MvvmCross 3's Android binding (Cirrious.MvvmCross.Binding.Droid): BindingInflate
// inflates a layout through the LayoutInflater with a factory that builds each view and applies its
// MvxBind attribute to the owner's binding context.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Util;
using Android.Views;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Bindings;

namespace Cirrious.MvvmCross.Binding.Droid
{
	public static class MvxAndroidBindingResources
	{
		public const string ResAuto = "http://schemas.android.com/apk/res-auto";

		/// <summary>An attribute of the element by its local name (any namespace prefix), or null.</summary>
		public static string ReadAttribute(IAttributeSet attrs, string name)
		{
			if (attrs == null)
				return null;
			var value = attrs.GetAttributeValue(ResAuto, name);
			if (value != null)
				return value;
			for (var i = 0; i < attrs.AttributeCount; i++)
			{
				var attributeName = attrs.GetAttributeName(i);
				if (attributeName == name || attributeName.EndsWith(":" + name))
					return attrs.GetAttributeValue(i);
			}
			return null;
		}

		/// <summary>The id of the "@layout/name" reference in an attribute (0 when the attribute is absent).</summary>
		public static int ReadLayoutId(Context context, IAttributeSet attrs, string name)
		{
			var reference = ReadAttribute(attrs, name);
			if (string.IsNullOrEmpty(reference))
				return 0;
			var parts = reference.TrimStart('@').Split('/');
			var id = context.Resources.GetIdentifier(parts[1], parts[0], context.PackageName);
			if (id == 0)
				throw new InvalidOperationException("No resource " + reference);
			return id;
		}
	}

	/// <summary>Finds the view class of a layout element: Android widgets by short name, "Mvx." views, or a full class name.</summary>
	public static class MvxViewTypeResolver
	{
		private static readonly Dictionary<string, Type> Cache = new Dictionary<string, Type>();
		private static readonly string[] ShortNamespaces = { "Android.Widget.", "Android.Views.", "Android.Webkit." };

		public static Type Resolve(string name)
		{
			lock (Cache)
			{
				Type type;
				if (!Cache.TryGetValue(name, out type))
					Cache[name] = type = Find(name);
				return type;
			}
		}

		private static Type Find(string name)
		{
			var candidates = new List<string>();
			if (name.StartsWith("Mvx."))
				candidates.Add("Cirrious.MvvmCross.Binding.Droid.Views." + name.Substring(4));
			else if (!name.Contains("."))
				candidates.AddRange(ShortNamespaces.Select(ns => ns + name));
			else
				candidates.Add(name);
			var types = AppDomain.CurrentDomain.GetAssemblies()
				.Where(a => !a.IsDynamic)
				.SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } });
			return types.FirstOrDefault(t => typeof(View).IsAssignableFrom(t) && candidates.Any(c => string.Equals(t.FullName, c, StringComparison.OrdinalIgnoreCase)));
		}
	}

	/// <summary>Builds each view of a layout and registers the bindings its MvxBind attribute names.</summary>
	public class MvxBindingLayoutInflaterFactory : Java.Lang.Object, LayoutInflater.IFactory
	{
		private readonly IMvxBindingContext _bindingContext;

		public MvxBindingLayoutInflaterFactory(IMvxBindingContext bindingContext)
		{
			_bindingContext = bindingContext;
		}

		public View OnCreateView(string name, Context context, IAttributeSet attrs)
		{
			var type = MvxViewTypeResolver.Resolve(name);
			if (type == null)
				return null;
			View view;
			try
			{
				view = (View)Activator.CreateInstance(type, context, attrs);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
			var bind = MvxAndroidBindingResources.ReadAttribute(attrs, "MvxBind");
			if (bind != null)
				foreach (var description in MvxBindingDescription.Parse(bind))
					_bindingContext.RegisterBinding(new MvxFullBinding(view, description));
			return view;
		}
	}

	public static class MvxBindingInflater
	{
		/// <summary>Inflates the layout with the bindings going to bindingContext.</summary>
		public static View Inflate(Context context, IMvxBindingContext bindingContext, int resourceId, ViewGroup root)
		{
			var inflater = LayoutInflater.From(context).CloneInContext(context);
			inflater.Factory = new MvxBindingLayoutInflaterFactory(bindingContext);
			return inflater.Inflate(resourceId, root);
		}
	}
}

namespace Cirrious.MvvmCross.Binding.Droid.BindingContext
{
	using Cirrious.MvvmCross.Binding.Droid;

	public static class MvxBindingContextOwnerExtensions
	{
		/// <summary>Inflates a layout bound to the owner's data context (an activity, or a fragment's activity).</summary>
		public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup)
		{
			var context = owner as Context;
			var fragment = owner as Android.Support.V4.App.Fragment;
			if (context == null && fragment != null)
				context = fragment.Activity;
			return MvxBindingInflater.Inflate(context, owner.BindingContext, resourceId, viewGroup);
		}
	}
}

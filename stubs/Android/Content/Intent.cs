// Stand-in for Mono.Android's Android.Content.Intent and ActivityFlags: action, categories, type, flags,
// the target class and the extras.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;

namespace Android.Content
{
	[Flags]
	public enum ActivityFlags
	{
		ClearTask = 0x8000,
		ClearTop = 0x4000000,
		NewTask = 0x10000000,
		SingleTop = 0x20000000,
		NoHistory = 0x40000000,
	}

	public class Intent : Java.Lang.Object
	{
		public const string ActionMain = "android.intent.action.MAIN";
		public const string ActionChooser = "android.intent.action.CHOOSER";
		public const string CategoryLauncher = "android.intent.category.LAUNCHER";
		public const string CategoryHome = "android.intent.category.HOME";
		public const string ExtraIntent = "android.intent.extra.INTENT";
		public const string ExtraTitle = "android.intent.extra.TITLE";

		List<string> categories;
		Bundle extras;

		public Intent () { }
		public Intent (string action) { Action = action; }
		/// <summary>
		/// The context is ignored and only the type is kept, whereas Android builds a ComponentName
		/// from the context's package name and the class name.
		/// </summary>
		public Intent (Context packageContext, Type type) { Component = type; }

		public string Action { get; set; }
		/// <summary>The class this intent names (Android's component); null for an implicit intent.</summary>
		public Type Component { get; private set; }
		public ActivityFlags Flags { get; set; }
		public string Type { get; private set; }
		public ICollection<string> Categories { get { return categories; } }

		public Intent AddCategory (string category)
		{
			(categories = categories ?? new List<string> ()).Add (category);
			return this;
		}

		public Intent SetClass (Context packageContext, Type type) { Component = type; return this; }
		public Intent SetFlags (ActivityFlags flags) { Flags = flags; return this; }
		public Intent AddFlags (ActivityFlags flags) { Flags |= flags; return this; }
		public Intent SetType (string type) { Type = type; return this; }

		Intent Put (string name, object value)
		{
			(extras = extras ?? new Bundle ()).values [name] = value;
			return this;
		}

		public Intent PutExtra (string name, string value) { return Put (name, value); }
		public Intent PutExtra (string name, Java.Lang.ICharSequence value) { return Put (name, value); }
		public Intent PutExtra (string name, Intent value) { return Put (name, value); }

		public string GetStringExtra (string name) { return extras == null ? null : extras.GetString (name); }

		/// <summary>A copy of the extras; null when there are none.</summary>
		public Bundle Extras { get { return extras == null ? null : new Bundle (extras); } }

		public static Intent CreateChooser (Intent target, string title)
		{
			return new Intent (ActionChooser).PutExtra (ExtraIntent, target).PutExtra (ExtraTitle, title);
		}

		public override string ToString ()
		{
			var parts = new List<string> ();
			if (Action != null) parts.Add ("act=" + Action);
			if (categories != null) parts.Add ("cat=[" + string.Join (",", categories) + "]");
			if (Type != null) parts.Add ("typ=" + Type);
			if (Flags != 0) parts.Add ("flg=0x" + ((int) Flags).ToString ("x"));
			if (Component != null) parts.Add ("cmp=" + Component.FullName);
			// The extras' contents are printed here, whereas Android's Intent.toString shows only
			// "(has extras)". The component is printed as the type's full name rather than as
			// Android's short package/class form.
			if (extras != null) parts.Add ("extras=" + extras);
			return "Intent { " + string.Join (" ", parts) + " }";
		}
	}
}

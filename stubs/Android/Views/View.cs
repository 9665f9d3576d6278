// Stand-in for Mono.Android's Android.Views.View and ViewGroup: id, visibility, tags, click, the parent/child
// tree and id lookup. A view built from a layout reads its android: attributes from the IAttributeSet in its
// (Context, IAttributeSet) constructor, as Android's views do.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;

namespace Android.Views
{
	public enum ViewStates
	{
		Visible = 0,
		Invisible = 4,
		Gone = 8,
	}

	public interface IViewParent : Android.Runtime.IJavaObject
	{
	}

	public class View : Java.Lang.Object
	{
		public const int NoId = -1;
		internal const string AndroidNs = "http://schemas.android.com/apk/res/android";

		public View (Context context)
		{
			Context = context;
			Id = NoId;
		}

		public View (Context context, IAttributeSet attrs) : this (context)
		{
			// Only id, visibility and contentDescription are read here; Android's View also
			// applies its other android: attributes, such as padding, background and clickable.
			Id = attrs.GetAttributeResourceValue (AndroidNs, "id", NoId);
			var visibility = attrs.GetAttributeValue (AndroidNs, "visibility");
			if (visibility != null)
				Visibility = visibility == "gone" ? ViewStates.Gone : visibility == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
			ContentDescription = StringAttribute (attrs, "contentDescription");
		}

		/// <summary>An android: attribute's text; "@string/name" is read from the string resources.</summary>
		internal string StringAttribute (IAttributeSet attrs, string name)
		{
			var value = attrs.GetAttributeValue (AndroidNs, name);
			return value != null && value.StartsWith ("@string/", StringComparison.Ordinal)
				? Context.Resources.GetString (attrs.GetAttributeResourceValue (AndroidNs, name, 0)) : value;
		}

		public Context Context { get; private set; }
		public int Id { get; set; }
		public ViewStates Visibility { get; set; }
		public IViewParent Parent { get; internal set; }
		public Java.Lang.Object Tag { get; set; }
		public string ContentDescription { get; set; }
		public Color BackgroundColor { get; private set; }

		public void SetBackgroundColor (Color color) { BackgroundColor = color; }

		/// <summary>The window token of the activity the view belongs to.</summary>
		public IBinder WindowToken { get { var a = Context as Android.App.Activity; return a == null ? null : a.token; } }

		public event EventHandler Click;

		public virtual bool PerformClick ()
		{
			var handler = Click;
			if (handler == null)
				return false;
			handler (this, EventArgs.Empty);
			return true;
		}

		public View FindViewById (int id) { return id == NoId ? null : FindViewTraversal (id); }
		public T FindViewById<T> (int id) where T : View { return FindViewById (id) as T; }

		internal virtual View FindViewTraversal (int id) { return Id == id ? this : null; }
	}

	public class ViewGroup : View, IViewParent
	{
		readonly List<View> children = new List<View> ();

		public ViewGroup (Context context) : base (context) { }
		public ViewGroup (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public int ChildCount { get { return children.Count; } }
		public View GetChildAt (int index) { return index >= 0 && index < children.Count ? children [index] : null; }

		public void AddView (View child) { AddView (child, -1); }

		public void AddView (View child, int index)
		{
			// Android throws Java.Lang.IllegalStateException with this message instead of
			// InvalidOperationException.
			if (child.Parent != null)
				throw new InvalidOperationException ("The specified child already has a parent. You must call removeView() on the child's parent first.");
			child.Parent = this;
			children.Insert (index < 0 ? children.Count : index, child);
		}

		public void RemoveView (View view)
		{
			if (children.Remove (view))
				view.Parent = null;
		}

		public void RemoveAllViews ()
		{
			foreach (var c in children)
				c.Parent = null;
			children.Clear ();
		}

		internal override View FindViewTraversal (int id)
		{
			if (Id == id)
				return this;
			foreach (var c in children) {
				var found = c.FindViewTraversal (id);
				if (found != null)
					return found;
			}
			return null;
		}
	}
}

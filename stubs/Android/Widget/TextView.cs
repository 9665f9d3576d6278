// Stand-in for Mono.Android's Android.Widget.TextView, EditText, Button, CompoundButton and CheckBox: text
// (plain or formatted), hint, TextChanged on every change, checked state with CheckedChange.
using System;
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Views;
using Java.Lang;

namespace Android.Widget
{
	public class TextView : View
	{
		public enum BufferType
		{
			Normal = 0,
			Spannable = 1,
			Editable = 2,
		}

		ICharSequence text = new CharSequence ("");

		public TextView (Context context) : base (context) { }

		public TextView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			var t = StringAttribute (attrs, "text");
			if (t != null)
				Text = t;
			Hint = StringAttribute (attrs, "hint");
		}

		public string Text {
			get { return text.ToString (); }
			set { TextFormatted = new CharSequence (value ?? ""); }
		}

		public ICharSequence TextFormatted {
			get { return text; }
			set {
				var before = text.ToString ().Length;
				text = value ?? new CharSequence ("");
				var handler = TextChanged;
				if (handler != null)
					handler (this, new TextChangedEventArgs (text.ToString (), 0, before, text.ToString ().Length));
			}
		}

		public string Hint { get; set; }
		public event EventHandler<TextChangedEventArgs> TextChanged;

		/// <summary>
		/// Ignores the buffer type; Android keeps the text as the spannable or editable type asked
		/// for.
		/// </summary>
		public void SetText (string text, BufferType type) { Text = text; }
		public void SetText (ICharSequence text, BufferType type) { TextFormatted = text; }
		/// <summary>
		/// Sets the whole text, so TextChanged reports start 0 with the old and new full lengths;
		/// Android's append reports just the insertion at the old end.
		/// </summary>
		public void Append (string text) { Text = Text + text; }
	}

	public class EditText : TextView
	{
		public EditText (Context context) : base (context) { }
		public EditText (Context context, IAttributeSet attrs) : base (context, attrs) { }
	}

	public class Button : TextView
	{
		public Button (Context context) : base (context) { }
		public Button (Context context, IAttributeSet attrs) : base (context, attrs) { }
	}

	public class CompoundButton : Button
	{
		bool isChecked;

		public CompoundButton (Context context) : base (context) { }

		public CompoundButton (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			isChecked = attrs.GetAttributeBooleanValue (AndroidNs, "checked", false);
		}

		public class CheckedChangeEventArgs : EventArgs
		{
			public CheckedChangeEventArgs (bool isChecked) { IsChecked = isChecked; }
			public bool IsChecked { get; private set; }
		}

		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		public bool Checked {
			get { return isChecked; }
			set {
				if (isChecked == value)
					return;
				isChecked = value;
				var handler = CheckedChange;
				if (handler != null)
					handler (this, new CheckedChangeEventArgs (value));
			}
		}

		public void Toggle () { Checked = !Checked; }

		/// <summary>A tap toggles the box, then the click listeners run.</summary>
		public override bool PerformClick ()
		{
			Toggle ();
			return base.PerformClick ();
		}
	}

	public class CheckBox : CompoundButton
	{
		public CheckBox (Context context) : base (context) { }
		public CheckBox (Context context, IAttributeSet attrs) : base (context, attrs) { }
	}
}

namespace Android.Text
{
	public class TextChangedEventArgs : EventArgs
	{
		public TextChangedEventArgs (System.Collections.Generic.IEnumerable<char> text, int start, int before, int after)
		{
			Text = text;
			Start = start;
			BeforeCount = before;
			AfterCount = after;
		}

		public System.Collections.Generic.IEnumerable<char> Text { get; private set; }
		public int Start { get; private set; }
		public int BeforeCount { get; private set; }
		public int AfterCount { get; private set; }
	}
}

// Stand-in for Mono.Android's Android.Views.IMenu, IMenuItem, ShowAsAction, Keycode and KeyEvent, and
// Android.Views.InputMethods.InputMethodManager (hiding the keyboard is recorded by Android.Host.Device).
using Android.Runtime;

namespace Android.Views
{
	public interface IMenu : IJavaObject
	{
		IMenuItem Add (string title);
		int Size ();
		IMenuItem GetItem (int index);
	}

	public interface IMenuItem : IJavaObject
	{
		int ItemId { get; }
		Java.Lang.ICharSequence TitleFormatted { get; }
		bool IsVisible { get; }
		View ActionView { get; }
		bool IsActionViewExpanded { get; }
	}

	[System.Flags]
	public enum ShowAsAction
	{
		/// <summary>
		/// Never (0) and WithText (4) are absent here, unlike Android's ShowAsAction.
		/// </summary>
		IfRoom = 1,
		Always = 2,
		CollapseActionView = 8,
	}

	public enum Keycode
	{
		Back = 4,
		Menu = 82,
	}

	public enum KeyEventActions
	{
		Down = 0,
		Up = 1,
	}

	public class KeyEvent : Java.Lang.Object
	{
		public KeyEvent (KeyEventActions action, Keycode code)
		{
			Action = action;
			KeyCode = code;
		}

		public KeyEventActions Action { get; private set; }
		public Keycode KeyCode { get; private set; }
	}
}

namespace Android.Views.InputMethods
{
	public enum HideSoftInputFlags
	{
		None = 0,
	}

	public sealed class InputMethodManager : Java.Lang.Object
	{
		internal InputMethodManager () { }

		public bool HideSoftInputFromWindow (Android.OS.IBinder windowToken, HideSoftInputFlags flags)
		{
			if (windowToken == null)
				return false;
			Android.Host.Device.Record ("keyboard hidden");
			return true;
		}
	}
}

// Stand-in for the SlidingMenu library's binding (Com.Slidingmenu.Lib.SlidingMenu): a view holding the menu
// layout beside the activity's content. AttachToActivity puts it into the activity's window, so the menu's
// views (e.g. a menu_frame container for a fragment) are found by the activity's FindViewById; Toggle shows
// and hides the menu (Android.Host.Screen.SlidingMenu).
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Com.Slidingmenu.Lib
{
	public class SlidingMenu : RelativeLayout
	{
		public const int TouchmodeMargin = 0;
		public const int TouchmodeFullscreen = 1;
		public const int TouchmodeNone = 2;
		public const int SlidingWindow = 0;
		public const int SlidingContent = 1;

		public interface ICanvasTransformer : Android.Runtime.IJavaObject
		{
		}

		public SlidingMenu (Context context) : base (context) { }

		public int TouchModeAbove { get; set; }
		public bool IsMenuShowing { get; private set; }
		public float FadeDegree { get; private set; }

		/// <summary>The menu's view.</summary>
		public View Menu { get; private set; }

		public void SetShadowWidthRes (int resId) { }
		public void SetShadowDrawable (int resId) { }
		public void SetBehindOffsetRes (int resId) { }
		public void SetFadeDegree (float degree) { FadeDegree = degree; }

		public void AttachToActivity (Activity activity, int slideStyle)
		{
			activity.windowViews.Add (this);
		}

		public void SetMenu (int res)
		{
			if (Menu != null)
				RemoveView (Menu);
			Menu = LayoutInflater.From (Context).Inflate (res, null);
			AddView (Menu);
		}

		public void Toggle () { IsMenuShowing = !IsMenuShowing; }
	}
}

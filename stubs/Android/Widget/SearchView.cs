// Stand-in for Mono.Android's Android.Widget.SearchView (a query field: typing goes to the listener's
// OnQueryTextChange, SetQuery(text, true) submits) and Toast (shown toasts are recorded by Android.Host.Device).
using Android.Content;
using Android.Host;

namespace Android.Widget
{
	public class SearchView : LinearLayout
	{
		public interface IOnQueryTextListener : Android.Runtime.IJavaObject
		{
			bool OnQueryTextChange (string newText);
			bool OnQueryTextSubmit (string query);
		}

		readonly EditText queryText;
		IOnQueryTextListener listener;

		public SearchView (Context context) : base (context)
		{
			// The query field; its id is the app's search_src_text when the app's R names one.
			var id = Device.Resources.IdOf ("id", "search_src_text");
			queryText = new EditText (context) { Id = id != 0 ? id : NoId };
			queryText.TextChanged += (s, e) => {
				if (listener != null)
					listener.OnQueryTextChange (queryText.Text);
			};
			AddView (queryText);
		}

		public string Query { get { return queryText.Text; } }
		public bool IconifiedByDefault { get; private set; }

		public void SetOnQueryTextListener (IOnQueryTextListener listener) { this.listener = listener; }
		public void SetQueryHint (string hint) { queryText.Hint = hint; }
		public void SetIconifiedByDefault (bool iconified) { IconifiedByDefault = iconified; }

		public void SetQuery (string query, bool submit)
		{
			queryText.Text = query;
			if (submit && listener != null)
				listener.OnQueryTextSubmit (Query);
		}
	}

	public enum ToastLength
	{
		Short = 0,
		Long = 1,
	}

	public class Toast : Java.Lang.Object
	{
		readonly string text;
		Toast (string text) { this.text = text; }

		public static Toast MakeText (Context context, string text, ToastLength duration) { return new Toast (text); }
		public void Show () { Device.RecordToast (text); }
	}
}

// Stand-in for the Mono.Android binding interfaces that 001/002/004's bindings name: Org.W3c.Dom.IDocument and
// IElement, Android.Views.Animations.IInterpolator, Android.Media.MediaScannerConnection and Android.Net.Uri.
using Android.Runtime;

namespace Org.W3c.Dom
{
	public interface IDocument : IJavaObject { }
	public interface IElement : IJavaObject { }
}

namespace Android.Views.Animations
{
	public interface IInterpolator : IJavaObject { }
}

namespace Android.Media
{
	public class MediaScannerConnection : Java.Lang.Object
	{
		public interface IOnScanCompletedListener : IJavaObject
		{
			void OnScanCompleted (string path, Android.Net.Uri uri);
		}

		public interface IMediaScannerConnectionClient : IOnScanCompletedListener
		{
			void OnMediaScannerConnected ();
		}
	}
}

namespace Android.Net
{
	public class Uri : Java.Lang.Object
	{
		readonly string text;
		Uri (string text) { this.text = text; }
		/// <summary>
		/// Keeps the text as given, with no parsing; null is accepted here, unlike Android, whose
		/// Uri.parse throws on null.
		/// </summary>
		public static Uri Parse (string uriString) { return new Uri (uriString); }
		public override string ToString () { return text; }
	}
}

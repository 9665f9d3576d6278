// Stand-in for Mono.Android's Android.Widget.ImageView (remembers the resource or bitmap it shows; see
// Android.Host.Screen.ImageOf), ProgressBar and SeekBar.
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public class ImageView : View
	{
		internal int resource;
		internal Bitmap bitmap;

		public ImageView (Context context) : base (context) { }

		public ImageView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			// Keeps only the android:src resource id; Android's ImageView also loads that
			// drawable, which this stub never does.
			resource = attrs.GetAttributeResourceValue (AndroidNs, "src", 0);
		}

		public void SetImageResource (int resId)
		{
			resource = resId;
			bitmap = null;
		}

		public void SetImageBitmap (Bitmap bm)
		{
			bitmap = bm;
			resource = 0;
		}
	}

	public class ProgressBar : View
	{
		int progress;

		public ProgressBar (Context context) : base (context) { }
		public ProgressBar (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public int Progress {
			get { return progress; }
			set {
				if (progress == value)
					return;
				// Stores any value unclamped, unlike Android, which keeps progress within the
				// bar's range.
				progress = value;
				OnProgressSet ();
			}
		}

		internal virtual void OnProgressSet () { }
	}

	public class SeekBar : ProgressBar
	{
		public SeekBar (Context context) : base (context) { }
		public SeekBar (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public class ProgressChangedEventArgs : EventArgs
		{
			public ProgressChangedEventArgs (SeekBar seekBar, int progress, bool fromUser)
			{
				SeekBar = seekBar;
				Progress = progress;
				FromUser = fromUser;
			}

			public SeekBar SeekBar { get; private set; }
			public int Progress { get; private set; }
			public bool FromUser { get; private set; }
		}

		public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

		internal override void OnProgressSet ()
		{
			var handler = ProgressChanged;
			if (handler != null)
				handler (this, new ProgressChangedEventArgs (this, Progress, false));
		}
	}
}

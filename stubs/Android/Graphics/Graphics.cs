// Stand-in for Mono.Android's Android.Graphics.Bitmap and BitmapFactory (a bitmap remembers where it was
// decoded from) and Color.
using System;
using System.Globalization;
using System.IO;

namespace Android.Graphics
{
	public sealed class Bitmap : Java.Lang.Object
	{
		internal readonly string source;
		internal Bitmap (string source) { this.source = source; }
	}

	public static class BitmapFactory
	{
		/// <summary>The bitmap of an image file; null when the file cannot be read.</summary>
		public static Bitmap DecodeFile (string pathName)
		{
			// Any existing non-empty file gives a bitmap, whether or not it is an image, whereas
			// Android decodes the file and gives null when it holds no image.
			return File.Exists (pathName) && new FileInfo (pathName).Length > 0 ? new Bitmap (pathName) : null;
		}

		public static Bitmap DecodeStream (Stream stream)
		{
			var buffer = new MemoryStream ();
			stream.CopyTo (buffer);
			if (buffer.Length == 0)
				return null;
			var file = stream as FileStream;
			return new Bitmap (file != null ? file.Name : "stream of " + buffer.Length + " bytes");
		}
	}

	public struct Color
	{
		public Color (int r, int g, int b) : this (r, g, b, 255) { }

		public Color (int r, int g, int b, int a)
		{
			R = (byte) r;
			G = (byte) g;
			B = (byte) b;
			A = (byte) a;
		}

		public static Color Transparent { get { return new Color (0, 0, 0, 0); } }

		public byte R { get; private set; }
		public byte G { get; private set; }
		public byte B { get; private set; }
		public byte A { get; private set; }

		/// <summary>"#RRGGBB" or "#AARRGGBB".</summary>
		public static Color ParseColor (string colorString)
		{
			// The leading '#' is optional here and color names such as "red" are rejected, whereas
			// Android requires the '#' and accepts those names.
			var hex = colorString.TrimStart ('#');
			uint v = uint.Parse (hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			if (hex.Length == 6)
				v |= 0xff000000;
			else if (hex.Length != 8)
				throw new ArgumentException ("Unknown color");
			return new Color ((int) (v >> 16) & 0xff, (int) (v >> 8) & 0xff, (int) v & 0xff, (int) (v >> 24));
		}

		public override string ToString () { return "#" + A.ToString ("x2") + R.ToString ("x2") + G.ToString ("x2") + B.ToString ("x2"); }
	}
}

// Stand-in for Mono.Android's Android.Text.Html and ISpanned: FromHtml gives the text without its tags
// (line breaks for <br>, blank lines between blocks, entities decoded).
using System.Net;
using System.Text.RegularExpressions;

namespace Android.Text
{
	public interface ISpanned : Java.Lang.ICharSequence
	{
	}

	public static class Html
	{
		sealed class Spanned : Java.Lang.Object, ISpanned
		{
			readonly string text;
			public Spanned (string text) { this.text = text; }
			public override string ToString () { return text; }
		}

		public static ISpanned FromHtml (string source)
		{
			var text = Regex.Replace (source ?? "", @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
			text = Regex.Replace (text, @"</(p|div|h[1-6]|li|ul|ol)\s*>", "\n\n", RegexOptions.IgnoreCase);
			text = Regex.Replace (text, @"<[^>]*>", "");
			text = Regex.Replace (WebUtility.HtmlDecode (text), @"\n{3,}", "\n\n");
			return new Spanned (text.Trim ());
		}
	}
}

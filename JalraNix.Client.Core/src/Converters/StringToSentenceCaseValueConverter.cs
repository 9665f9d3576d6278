/*
 * Converts a bound string to sentence case. The text is lowercased, then the first letter and the
 * first character after each period-plus-whitespace are uppercased. The static helper lets the
 * same conversion run outside bindings.
 */
using System;
using System.Globalization;
using Cirrious.CrossCore.Converters;

namespace JalraNix.Client.Core.Converters
{
	public class StringToSentenceCaseValueConverter : MvxValueConverter<string, string>
	{
		protected override string Convert(string value, Type targetType, object parameter, CultureInfo culture)
		{
            return StaticConverters.StringToSentenceCase(value);
		}
	}

    public static class StaticConverters
    {
        public static string StringToSentenceCase(string value)
        {
            var result = value.ToLower();
            // The pattern matches a leading lowercase letter, or a period, whitespace and one
            // character, and the whole match is uppercased. So "HELLO. world" becomes "Hello.
            // World". A null value throws at ToLower before the regex runs.
            var regex = new System.Text.RegularExpressions.Regex(@"(^[a-z])|\.\s+(.)", System.Text.RegularExpressions.RegexOptions.ExplicitCapture);
            result = regex.Replace(result, s => s.Value.ToUpper()); 
            return result;
        }
    }
}

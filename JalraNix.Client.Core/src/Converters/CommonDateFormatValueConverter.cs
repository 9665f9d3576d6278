/*
 * Formats a bound DateTime as the full month name, two-digit day and four-digit year. For example,
 * 5 March 2014 becomes "March 05, 2014", with month names from the current culture rather than the
 * culture argument.
 */
using System;
using System.Globalization;
using Cirrious.CrossCore.Converters;

namespace JalraNix.Client.Core.Converters
{
	public class CommonDateFormatValueConverter : MvxValueConverter<DateTime, string>
	{
		protected override string Convert(DateTime value, Type targetType, object parameter, CultureInfo culture)
		{
			return value.ToString("MMMM dd, yyyy");
		}
	}
}

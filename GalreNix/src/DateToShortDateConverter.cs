using System;
using System.Globalization;
using Xamarin.Forms;

namespace GalreNix
{
	public sealed class DateToShortDateConverter : IValueConverter
    {
		public static readonly DateToShortDateConverter Default = new DateToShortDateConverter();

		/// <summary>
		/// Convert Date Time to just Short Date and string format.
		/// </summary>
		/// <returns>Returns short date (string).</returns>
		/// <param name="value">Value.</param>
		/// <param name="targetType">The Type of binding target property.</param>
		/// <param name="parameter">The converter parameter to use. (Not used in this Converter)</param>
		/// <param name="culture">The culture to use in the converter.</param>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
			if (value is DateTime)
            {
				var shortDate = (DateTime)value;

				// Uses the current thread culture, not the culture parameter.
				return shortDate.ToShortDateString();
            }
			else
            {
				return "";
            }
        }

		/// <summary>
		/// Convert String to Date Time.
		/// </summary>
		/// <returns>Returns Date Time value.</returns>
		/// <param name="value">Value.</param>
		/// <param name="targetType">The Type of binding target property.</param>
		/// <param name="parameter">The converter parameter to use. (Not used in this Converter)</param>
		/// <param name="culture">The culture to use in the converter.</param>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
			if (value is string)
			{
				var shortDate = (string)value;

				// When parsing fails, a placeholder string is returned, not a DateTime.
				if (!DateTime.TryParse(shortDate, out var dtValue))
					return "--/--/--";

				// Returns the parsed date. For example, "2/3/2020" gives 2/3/2020 under a
				// month-first culture.
				return dtValue;
			}
			else
			{
				// A non-string value gets a placeholder string, not a DateTime.
				return "--/--/--";
			}
		}
    }
}

using System;
using System.Globalization;
using Xamarin.Forms;

namespace GalreNix
{
	public sealed class SONameStringBoolConverter : IValueConverter
    {
		public static readonly SONameStringBoolConverter Default = new SONameStringBoolConverter();

		/// <summary>
		/// Convert SO Name string(pickup or delivery) to Bool.
		/// </summary>
		/// <returns>Returns true, is pickup or delivery.</returns>
		/// <param name="value">Value.</param>
		/// <param name="targetType">The Type of binding target property.</param>
		/// <param name="parameter">The converter parameter to use. (Not used in this Converter)</param>
		/// <param name="culture">The culture to use in the converter.</param>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string str)
            {
				// The match ignores case, so "Pickup" and "PICK UP" are matched as a pickup
				// and return false.
				if (string.Equals(str, "pickup", StringComparison.OrdinalIgnoreCase) || string.Equals(str, "pick-up", StringComparison.OrdinalIgnoreCase) || string.Equals(str, "pick up", StringComparison.OrdinalIgnoreCase))
				{
					return false;
				}
                else
				{
					return true;
				}
            }
            else
            {
				// Null and non-string values give false, the same result as a pickup.
				return false;
			}
        }

		/// <summary>
		/// Convert Bool to SO Name string.
		/// </summary>
		/// <returns>Returns SO Name string, pickup or delivery.</returns>
		/// <param name="value">Value.</param>
		/// <param name="targetType">The Type of binding target property.</param>
		/// <param name="parameter">The converter parameter to use. (Not used in this Converter)</param>
		/// <param name="culture">The culture to use in the converter.</param>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Gives upper-case labels that Convert matches back regardless of case, so a value
            // that goes out and back through the converter returns as it was.
            if (value is bool result)
            {
                if (result == true)
                {
                    return "DELIVER";
                }
                else
                {
                    return "PICK UP";
                }
            }
            else
            {
                return "PICK UP";
            }
        }
    }
}

using GalreNix;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace GalreNix
{
	public sealed class SOStatusToIsVisibleConverter : IValueConverter
    {
		public static readonly SOStatusToIsVisibleConverter Default = new SOStatusToIsVisibleConverter();

		/// <summary>
		/// Convert SO Status to IsVisible Bool.
		/// </summary>
		/// <returns>Returns true, is visible.</returns>
		/// <param name="value">Value.</param>
		/// <param name="targetType">The Type of binding target property.</param>
		/// <param name="parameter">The converter parameter to use. (Not used in this Converter)</param>
		/// <param name="culture">The culture to use in the converter.</param>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is int SOStatus)
            {
				// Only status 4 is visible. Non-int values, including null, are hidden.
				if (SOStatus == 4)
				{
					return true;
				}
                else
				{
					return false;
				}
            }
            else
            {
				return false;
			}
        }

		/// <summary>
		/// Convert IsVisible Bool back to Bool.
		/// </summary>
		/// <returns>Bool value, is visible.</returns>
		/// <param name="value">Value.</param>
		/// <param name="targetType">The Type of binding target property.</param>
		/// <param name="parameter">The converter parameter to use. (Not used in this Converter)</param>
		/// <param name="culture">The culture to use in the converter.</param>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns the bool unchanged. Non-bool values give false.
            if (value is bool isVisible)
            {
                if (isVisible == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
    }
}

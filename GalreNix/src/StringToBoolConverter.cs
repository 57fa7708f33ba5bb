using System;
using System.Globalization;
using Xamarin.Forms;

namespace GalreNix
{
	public sealed class StringToBoolConverter : IValueConverter
	{
		/// <summary>
		/// One shared instance, because the converter keeps no state.
		/// </summary>
		public static readonly StringToBoolConverter Default = new StringToBoolConverter();

		/// <summary>
		/// Convert String to Bool.
		/// </summary>
		/// <returns>Returns true if string is null, empty or white space.</returns>
		/// <param name="value">Value.</param>
		/// <param name="targetType">The Type of binding target property.</param>
		/// <param name="parameter">The converter parameter to use. (Not used in this Converter)</param>
		/// <param name="culture">The culture to use in the converter.</param>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The cast throws an InvalidCastException for non-string values. A null cast succeeds
			// and gives true.
			return string.IsNullOrWhiteSpace((string)value);
		}

		/// <summary>
		/// Convert Bool to String.
		/// </summary>
		/// <returns>Returns a denied access message.</returns>
		/// <param name="value">Value.</param>
		/// <param name="targetType">The Type of binding target property.</param>
		/// <param name="parameter">The converter parameter to use. (Not used in this Converter)</param>
		/// <param name="culture">The culture to use in the converter.</param>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Ignores its input and always returns this same text.
			return "Denied Access";
		}
	}
}

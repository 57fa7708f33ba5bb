/*
 * Value converter that negates a bool for bool-typed bindings. It works one way only.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace GalreNix
{
    public class InvertedBoolConverter : IValueConverter
    {
        public object Convert(object value, 
            Type targetType, 
            object parameter, 
            CultureInfo culture)
        {
            // Any other target type gets false. For a bool target, a value that is not a bool
            // makes the cast throw.
            if (targetType == typeof(bool))
            {
                bool b = (bool)value;

                return !b;
            }

            return false;
        }

        public object ConvertBack(object value, 
            Type targetType, 
            object parameter, 
            CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

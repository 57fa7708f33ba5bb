/*
 * One-way converter that shows the complement of a bound Color and falls back to white.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace GalreNix
{
    public class InvertedColorConverter : IValueConverter
    {
        public object Convert(object value, 
            Type targetType, 
            object parameter, 
            CultureInfo culture)
        {
            if (value is Color)
            {
                var c = (Color)value;

                // Each channel runs from 0 to 1, so red (1,0,0) becomes cyan (0,1,1). FromRgb
                // makes the result opaque, so any alpha is dropped.
                return Color.FromRgb(1.0 - c.R, 1.0 - c.G, 1.0 - c.B);
            }

            return Color.White;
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

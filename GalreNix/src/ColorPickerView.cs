/*
 * Holds a title and a selected color as bindable properties for a color picker control, and turns
 * a Xamarin.Forms Color into a hex string. The view draws nothing itself.
 * NotifyNewColorSelectedEvent raises NewSelectedColorEvent with a color string when a handler is
 * attached. ToXamarinColorHexString builds "#AARRGGBB" or "#RRGGBB" from the color's 0–1 channel
 * values, using DoubleToHex for each channel.
 */
using System;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// Color picker view.
    /// </summary>
    public class ColorPickerView : View
    {
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set
            {
                SetValue(TitleProperty, value);
                // Raises PropertyChanged for "Title" on every set, in addition to whatever
                // SetValue itself raised.
                OnPropertyChanged("Title");
            }
        }

        public Color SelectedColor
        {
            get
            {
                return (Color)GetValue(SelectedColorProperty);
            }
            set { SetValue(SelectedColorProperty, value); }
        }

        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(propertyName: "Title", returnType: typeof(string), declaringType: typeof(ColorPickerView), defaultValue: "", defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty SelectedColorProperty =
            BindableProperty.Create(propertyName: "SelectedColor", returnType: typeof(Color), declaringType: typeof(ColorPickerView), defaultValue: Color.Black, defaultBindingMode: BindingMode.OneWay);

        public event EventHandler<string> NewSelectedColorEvent;

        /// <summary>
        /// Notify the new selected color event.
        /// </summary>
        /// <param name="sSelectedColor">Selected color.</param>
        public void NotifyNewColorSelectedEvent(string sSelectedColor)
        {
            // With no handler attached, the notification is dropped.
            if (this.NewSelectedColorEvent != null)
            {
                this.NewSelectedColorEvent(this, sSelectedColor);
            }
        }

        private string DoubleToHex(double value)
        {
            // Scales a 0–1 channel to 0–255 and truncates. For example, 0.5 gives 127, shown as
            // "7F", and 1.0 gives 255, shown as "FF".
            var convertedValue = (int)(value * 255);
            return string.Format("{0:X2}", convertedValue);
        }

        /// <summary>
        /// Opaque red (A=1, R=1, G=0, B=0) gives "#FFFF0000" with alpha and "#FF0000" without it.
        /// </summary>
        public string ToXamarinColorHexString(Color color, bool outputAlpha = true)
        {
            var strHexValue = "#";

            if (outputAlpha)
            {
                strHexValue += this.DoubleToHex(color.A);
            }

            strHexValue += this.DoubleToHex(color.R);
            strHexValue += this.DoubleToHex(color.G);
            strHexValue += this.DoubleToHex(color.B);

            return strHexValue;
        }
    }
}

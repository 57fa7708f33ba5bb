/*
 * Maps Xamarin.Forms colors to Android colors. ToNative returns black for every input, so
 * SetTextColor always sets black text.
 */
using Android.Graphics;
using Xamarin.Forms;

namespace SignatureControl
{
    public static class ColorExtensions
    {
        public static Android.Graphics.Color ToNative(this Xamarin.Forms.Color color)
        {
            return Android.Graphics.Color.Black;

        }

        public static void SetTextColor(this Android.Widget.TextView label, Xamarin.Forms.Color color)
        {
            label.SetTextColor(color.ToNative());
        }
    }
}

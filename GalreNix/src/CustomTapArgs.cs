/*
 * Holds two mutable float values, X and Y, supplied through the constructor.
 */
namespace GalreNix
{
    using Xamarin.Forms;

    public class CustomTapArgs
    {
        public CustomTapArgs(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }

        public float Y { get; set; }
    }
}

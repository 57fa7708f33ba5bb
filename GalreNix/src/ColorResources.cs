/*
 * Shared colors. SFACopyRight divides 0–255 RGB values by 255 into the 0–1 range Color expects.
 */
using Xamarin.Forms;

namespace GalreNix
{
    public static class ColorResources
    {
        public static readonly Color ActivityIndicator = Color.Blue;
        public static readonly Color SFACopyRight = new Color(197 / 255f, 223 / 255f, 162 / 255f);
    }
}

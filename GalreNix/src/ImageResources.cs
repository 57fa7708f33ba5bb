/*
 * Exposes one image file name as a shared read-only string.
 */
namespace GalreNix
{
    public static class ImageResources
    {
        public static readonly string app_icon = "logo100.png";
    }
}

// Stand-in for Xamarin.Essentials' DeviceDisplay (no device): the display of a phone at 480 dpi (density 3).
namespace Xamarin.Essentials
{
    public static class DeviceDisplay
    {
        public static DisplayInfo MainDisplayInfo => new DisplayInfo(3.0);
    }

    public readonly struct DisplayInfo
    {
        internal DisplayInfo(double density) => Density = density;

        public double Density { get; }
    }
}

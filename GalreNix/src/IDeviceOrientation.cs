/*
 * Reports the device orientation. Undefined comes first, so it is 0 and the default, and the page
 * argument is optional.
 */
namespace GalreNix
{
    public interface IDeviceOrientation
    {
        DeviceOrientations GetOrientation(IndigoContentPage page = null);
    }
    public enum DeviceOrientations
    {
        Undefined,
        Landscape,
        Portrait
    }
}

/*
 * Lets shared code ask the platform layer to close the running application with one parameterless
 * call.
 */
namespace GalreNix
{
    public interface ICloseApplication
    {
        void CloseApplication();
    }
}

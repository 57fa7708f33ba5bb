/*
 * Opens Google Maps at the given map coordinates, optionally with the calling page supplied.
 */
namespace GalreNix
{
    public interface IMapsFree
    {
        void StartGoogleMaps(MapCoordinates mcCoordinates, IndigoContentPage page=null);
    }
}

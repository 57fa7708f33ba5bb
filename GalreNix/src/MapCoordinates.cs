namespace GalreNix
{
    /// <summary>
    /// A place on the map, as IMapsFree.StartGoogleMaps takes it: its latitude and longitude in
    /// degrees.
    /// </summary>
    public class MapCoordinates
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}

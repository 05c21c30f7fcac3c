namespace Zenrinia.Commons.Util.Geospatial
{
    /// <summary>
    /// A point given by longitude and latitude in degrees.
    /// </summary>
    public class CoordinatePoint
    {
        public CoordinatePoint(double longitude, double latitude)
        {
            Longitude = longitude;
            Latitude = latitude;
        }

        public double Longitude { get; }

        public double Latitude { get; }
    }
}

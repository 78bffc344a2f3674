// Stands in for the core types of the outside map library GMap.NET 1.x: the geographic point, the
// settings singleton GMaps (it only holds its settings, since no tiles or placemarks are fetched)
// and the enums the map window sets.

namespace GMap.NET
{
    /// <summary>Point in degrees (WGS84); public Lat and Lng so that a DataTable can store it as XML.</summary>
    public struct PointLatLng
    {
        public double Lat { get; set; }
        public double Lng { get; set; }

        public PointLatLng(double lat, double lng)
        {
            Lat = lat;
            Lng = lng;
        }

        public static bool operator ==(PointLatLng a, PointLatLng b)
        {
            return a.Lat == b.Lat && a.Lng == b.Lng;
        }

        public static bool operator !=(PointLatLng a, PointLatLng b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is PointLatLng && (PointLatLng)obj == this;
        }

        public override int GetHashCode()
        {
            return Lat.GetHashCode() ^ Lng.GetHashCode();
        }
    }

    /// <summary>Where map data comes from. Nothing is fetched here, the setting is only kept.</summary>
    public enum AccessMode
    {
        ServerOnly
    }

    /// <summary>Kind of map tiles. Nothing is fetched here, the setting is only kept.</summary>
    public enum MapType
    {
        GoogleMap
    }

    /// <summary>Global map settings.</summary>
    public class GMaps
    {
        public AccessMode Mode { get; set; }
        public bool UsePlacemarkCache { get; set; }
    }

    /// <summary>One shared instance of T, made on first use.</summary>
    public static class Singleton<T> where T : class, new()
    {
        private static readonly object sync = new object();
        private static T instance;

        public static T Instance
        {
            get
            {
                lock (sync)
                {
                    if (instance == null)
                        instance = new T();
                    return instance;
                }
            }
        }
    }
}

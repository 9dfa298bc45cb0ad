// Stand-in for GMap.NET (not available here): only the members that TORVITRA.Core calls; no tile server is reached.
using System;

namespace GMap.NET
{
    // A place on the earth in degrees.
    public struct PointLatLng
    {
        public PointLatLng(double lat, double lng)
        {
            Lat = lat;
            Lng = lng;
        }

        public double Lat { get; set; }

        public double Lng { get; set; }

        public override string ToString() => "{Lat=" + Lat + ", Lng=" + Lng + "}";
    }

    public enum AccessMode { ServerAndCache, ServerOnly, CacheOnly }

    public enum MouseWheelZoomType { MousePositionAndCenter, MousePositionWithoutCenter, ViewCenter }

    public delegate void MapDrag();

    public delegate void MapZoomChanged();

    // The tiles kept in memory; with no tile server there are none, and Dispose just clears the count.
    public class MemoryCache : IDisposable
    {
        public int TilesCount { get; private set; }

        public void Dispose() => TilesCount = 0;
    }

    // The map engine's settings, one for the process.
    public class GMaps
    {
        public static GMaps Instance { get; } = new GMaps();

        public AccessMode Mode { get; set; } = AccessMode.ServerAndCache;

        public MemoryCache MemoryCache { get; } = new MemoryCache();
    }
}

namespace GMap.NET.MapProviders
{
    // A source of map tiles; here only its name, since no tile is fetched.
    public class GMapProvider
    {
        internal GMapProvider(string name) => Name = name;

        public string Name { get; }

        public override string ToString() => Name;
    }

    public static class GMapProviders
    {
        public static GMapProvider GoogleHybridMap { get; } = new GMapProvider("GoogleHybridMap");
    }
}

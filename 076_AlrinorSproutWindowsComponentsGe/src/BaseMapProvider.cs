/*
 * Tile provider base that tracks which registered map source is active, exposes the registered
 * sources and keys as list copies, and supplies a projection for the map control. The current id
 * and source are updated by the MapSourceChanged handler wired in the constructor, not by
 * SetTiledMapSource itself.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Geomatics.Geospatial;
using Telerik.Windows.Controls.Map;

namespace Alrinor.Sprout.Windows.Components.Geospatial
{
    public abstract class BaseMapProvider : TiledProvider
    {
        private BaseMapSource currentMapSource;
        private string currentMapSourceId;

        protected BaseMapProvider()
        {
            // Subscribing here keeps currentMapSourceId and currentMapSource in step with each
            // change the base class reports.
            MapSourceChanged += OnMapSourceChanged;
        }

        public IList<BaseMapSource> BaseMapSources
        {
            // Builds a new list on each call, silently leaving out sources that are not
            // BaseMapSource.
            get { return MapSources.Values.OfType<BaseMapSource>().ToList(); }
        }

        public BaseMapSource CurrentMapSource
        {
            get { return currentMapSource; }
        }

        public string CurrentMapSourceId
        {
            get { return currentMapSourceId; }
            protected set
            {
                if (Equals(currentMapSourceId, value)) return;
                currentMapSourceId = value;
            }
        }

        public GeographicBoundingBox GeographicBoundingBox
        {
            // Falls back to GeographicBoundingBox.Default when no source is current or its box is
            // null.
            get { return (CurrentMapSource != null ? CurrentMapSource.GeographicBoundingBox : null) ?? GeographicBoundingBox.Default; }
        }

        public IList<string> MapSourceKeys
        {
            get { return MapSources.Keys.ToList(); }
        }

        public override Telerik.Windows.Controls.Map.ISpatialReference SpatialReference
        {
            get
            {
                // A new projection is built on every read; ScaleX of 1/(2π) maps a full turn of
                // longitude to logical width 1, and the negative ScaleY puts north toward smaller
                // Y.
                var projection = new BaseMapProjection
                {
                    GeoGcs = Catalogue.Wgs84.Id,
                    Datum = Catalogue.Wgs84SphericalMercator.Id,
                    SpheroidRadius = 6.378137e6,
                    SpheroidFlattening = 298.257223563,
                    Primem = 0,
                    AngularUnitOfMeasurement = 0.017453292519943295,
                    FalseEasting = 0.0,
                    FalseNorthing = 0.0,
                    CentralMeridian = 0,
                    LatitudeOfOrigin = 0,
                    UnitAuthority = Catalogue.Radians.Id,
                    ScaleX = 0.159154943091895,
                    ScaleY = -0.159154943091895,
                    OffsetX = 0.5,
                    OffsetY = 0.5,
                    MinLatitude = -90,
                    MaxLatitude = 90,
                    MinLongitude = -180,
                    MaxLongitude = 180
                };
                return projection;
            }
        }

        public bool SetTiledMapSource(string key)
        {
            // An empty or null key counts as success without changing the source.
            if (string.IsNullOrEmpty(key)) return true;

            if (MapSources.ContainsKey(key))
            {
                SetMapSource(key);
                return true;
            }

            return false;
        }

        private void OnMapSourceChanged(object sender, MapSourceChangedEventArgs e)
        {
            IMapSource source;

            // The id is stored even when the lookup below fails, leaving currentMapSource at its
            // previous value.
            currentMapSourceId = e.NewSourceId;

            if (!MapSources.TryGetValue(currentMapSourceId, out source)) return;

            // Becomes null if the source is not a BaseMapSource.
            currentMapSource = source as BaseMapSource;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Esri.ArcGISRuntime;
using Esri.ArcGISRuntime.ArcGISServices;
using Esri.ArcGISRuntime.Data;
using Esri.ArcGISRuntime.Geometry;
using Esri.ArcGISRuntime.Mapping;

using NLog;

using Alrinor.Sprout.Geomatics.Geospatial.Properties;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Geomatics.Geospatial.Esri {

    /// <summary>
    /// Represents a sublayer of an ArcGIS map image service.
    /// </summary>
    public sealed class ArcGISMapImageSubLayer : IServiceLayer {
       
        
        #region Non-Public Members

        private readonly ArcGISSublayer arcGISSublayer;
        private readonly string address;
        private string description;
        private GeographicBoundingBox geographicBoundingBox;
        private bool isQueryable;
        private readonly IList<ArcGISMapImageSubLayer> layers;
        private readonly string name;
        private string title;

        #endregion

        #region Public Constructors

        /// <summary>
        /// Initializes this instance with the given values.
        /// </summary>
        public ArcGISMapImageSubLayer(ArcGISSublayer arcGISSublayer) {
            // Starts with an empty bounding box and child list so neither property is null before
            // the caller assigns values.
            geographicBoundingBox = new GeographicBoundingBox();
            layers = new List<ArcGISMapImageSubLayer>();

            this.arcGISSublayer = arcGISSublayer
                ?? throw new ArgumentNullException(Resources.Error_Unknown_Schema);

            // Address and Description stay null when the service gives no sublayer info; the Title
            // initially equals the Name.
            address = arcGISSublayer.MapServiceSublayerInfo?.Source?.AbsoluteUri;
            Description = arcGISSublayer.MapServiceSublayerInfo?.Description;
            name = arcGISSublayer.Name;
            Title = arcGISSublayer.Name;

        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the <see cref="string"/> encoded absolute address of this sublayer.
        /// </summary>
        public string Address {
            get { return address; }
        }

        /// <summary>
        /// Gets or sets the description of this <see cref="ArcGISMapImageSubLayer"/>.
        /// </summary>
        public string Description {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="GeographicBoundingBox"/> of this <see cref="ArcGISMapImageSubLayer"/> or <c>null</c>.
        /// </summary>
        public GeographicBoundingBox GeographicBoundingBox {
            get { return geographicBoundingBox; }
            set { geographicBoundingBox = value; }
        }

        /// <summary>
        /// Gets a value that indicates whether this <see cref="ArcGISMapImageSubLayer"/> is queryable.
        /// </summary>
        public bool IsQueryable {
            // Never set within this class, so it stays false unless assigned elsewhere through the
            // private setter.
            get { return isQueryable; }
            private set { isQueryable = value; }
        }

        /// <summary>
        /// Gets a list of related sublayers of this <see cref="ArcGISMapImageSubLayer"/>.
        /// </summary>
        public IList<ArcGISMapImageSubLayer> Layers {
            get { return layers; }
        }

        /// <summary>
        /// Gets the name of this <see cref="ArcGISMapImageSubLayer"/>.
        /// </summary>
        public string Name {
            get { return name; }
        }

        /// <summary>
        /// Gets or sets the title of this <see cref="ArcGISMapImageSubLayer"/>. The <see cref="Title"/> is for displaying purposes.
        /// </summary>
        public string Title {
            get { return title; }
            set { title = value; }
        }

        #endregion

        #region Non-Public Methods

        /// <summary>
        /// Skips null or unnamed layers and any layer whose name (compared ordinally,
        /// case-sensitive) is already present, so Layers holds at most one entry per name and the
        /// first one added wins.
        /// </summary>
        internal void AddLayer(ArcGISMapImageSubLayer layer) {
          
            {
                if (layer is null || string.IsNullOrEmpty(layer.Name)) {
                 return;
                }
                if (Layers.Any(l => string.Equals(l.Name, layer.Name))) {
                    return;
                }

                Layers.Add(layer);
            }
        }

  



        /// <summary>
        /// A null or empty list adds nothing; each entry goes through AddLayer, so duplicates
        /// within newlayers are dropped as well.
        /// </summary>
        internal void AddLayers(IList<ArcGISMapImageSubLayer> newlayers) {
            if (newlayers == null || newlayers.Count == 0) {
                return;
            }

            foreach (var layer in newlayers) {
                AddLayer(layer);
            }
        }


        internal async Task<FeatureQueryResult> GetFeatureInfo(double wgs84Latitude, double wgs84Longitude, System.Threading.CancellationToken cancellationToken) {

            // Loads the sublayer on first use so that MapServiceSublayerInfo and its capabilities
            // are populated before they are read.
            if (arcGISSublayer.LoadStatus != LoadStatus.Loaded) {
                await arcGISSublayer.LoadAsync();
            }

            var info = arcGISSublayer.MapServiceSublayerInfo;

            var capabilities = info?.Capabilities;

            // Only an explicit false stops the query; when the info or capabilities are missing,
            // the query is still attempted.
            if (capabilities?.SupportsQuery == false) {
                return null;
            }

            // Only map image sublayers expose a feature table; other sublayer types yield null
            // instead of a result.
            var sublayer = arcGISSublayer as ArcGISMapImageSublayer;
            if (sublayer is null) {
                return null;
            }



            var table = sublayer.Table;

            // The where clause matches every row, so the point geometry alone selects the
            // features.
            var query = new QueryParameters {
                WhereClause = "1=1"
            };

            // MapPoint takes x before y, so longitude comes first; e.g. latitude 47.5, longitude
            // 8.2 becomes the point (8.2, 47.5) in WGS84.
            query.Geometry = new MapPoint(wgs84Longitude.ToRawAngleInUnit(AngularUnit.DecimalDegrees), wgs84Latitude.ToRawAngleInUnit(AngularUnit.DecimalDegrees), SpatialReferences.Wgs84);
            // Returned geometries come back in WGS84 to match the input coordinates.
            query.OutSpatialReference = SpatialReferences.Wgs84;

            FeatureQueryResult result = null;
            result =  await table.QueryFeaturesAsync(query, QueryFeatureFields.LoadAll,cancellationToken);

            return result;
        }
        #endregion

    }
}

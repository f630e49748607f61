// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Esri.ArcGISRuntime.Geometry;
using Esri.ArcGISRuntime.Mapping;
using Esri.ArcGISRuntime.Mapping.Popups;

namespace Esri.ArcGISRuntime.Data
{
    /// <summary>A table of features; the stand-in holds the features added to it in memory and queries them all.</summary>
    public abstract class FeatureTable
    {
        private readonly List<Feature> features = new List<Feature>();

        public Envelope Extent { get; protected set; }

        public IReadOnlyList<Field> Fields { get; protected set; } = new Field[0];

        public FeatureLayer FeatureLayer { get; internal set; }

        public string TableName { get; protected set; }

        public string DisplayName { get; set; }

        public GeometryType GeometryType { get; protected set; } = GeometryType.Unknown;

        public PopupDefinition PopupDefinition { get; set; }

        public bool IsPopupEnabled { get; set; }

        public LoadStatus LoadStatus { get; protected set; } = LoadStatus.NotLoaded;

        public virtual Task LoadAsync()
        {
            this.LoadStatus = LoadStatus.Loaded;
            return Task.FromResult(0);
        }

        public Feature CreateFeature(IEnumerable<KeyValuePair<string, object>> attributes, Geometry.Geometry geometry)
        {
            var values = new Dictionary<string, object>();
            if (attributes != null)
            {
                foreach (KeyValuePair<string, object> attribute in attributes)
                {
                    values[attribute.Key] = attribute.Value;
                }
            }

            return new ArcGISFeature(this, values, geometry);
        }

        public Task AddFeaturesAsync(IEnumerable<Feature> features)
        {
            foreach (Feature feature in features)
            {
                this.features.Add(feature);
                if (feature.Geometry?.Extent != null)
                {
                    this.Extent = this.Extent == null ? feature.Geometry.Extent : this.Extent.Union(feature.Geometry.Extent);
                }
            }

            return Task.FromResult(0);
        }

        public Task<FeatureQueryResult> QueryFeaturesAsync(QueryParameters parameters)
        {
            return this.QueryFeaturesAsync(parameters, CancellationToken.None);
        }

        /// <summary>
        /// The where clause, geometry filter and cancellation token are ignored, so every stored
        /// feature comes back, cut only by ResultOffset and MaxFeatures (a MaxFeatures of 0 returns
        /// all). ArcGIS Runtime applies the query's filters.
        /// </summary>
        public Task<FeatureQueryResult> QueryFeaturesAsync(QueryParameters parameters, CancellationToken cancellationToken)
        {
            IEnumerable<Feature> result = this.features;
            if (parameters != null && parameters.MaxFeatures > 0)
            {
                result = result.Skip(parameters.ResultOffset).Take(parameters.MaxFeatures);
            }

            return Task.FromResult(new FeatureQueryResult(result.ToList()));
        }
    }
}

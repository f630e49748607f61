// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Esri.ArcGISRuntime.Portal;

namespace Esri.ArcGISRuntime.Mapping
{
    public class Map
    {
        public Map(Basemap basemap)
        {
            this.Basemap = basemap;
        }

        public Basemap Basemap { get; }

        public IList<Layer> OperationalLayers { get; } = new List<Layer>();

        public Viewpoint InitialViewpoint { get; set; }

        public LoadStatus LoadStatus { get; private set; } = LoadStatus.NotLoaded;

        public Task LoadAsync()
        {
            // The stub marks the map loaded at once without loading its basemap or layers, where
            // ArcGIS Runtime loads the map's resources and can end in FailedToLoad.
            this.LoadStatus = LoadStatus.Loaded;
            return Task.FromResult(0);
        }

        /// <summary>Saves the map as a web map item of the portal; the stand-in portal keeps its items in memory.</summary>
        public Task<PortalItem> SaveAsAsync(ArcGISPortal portal, PortalFolder folder, string title, string description, IEnumerable<string> tags, object thumbnail, bool forceSaveToSupportedVersion)
        {
            // The folder, thumbnail and forceSaveToSupportedVersion arguments are ignored, and
            // nothing can fail. The real SaveAsAsync writes the web map to the portal folder and
            // can fail on the server.
            var item = new PortalItem(portal, title, description, tags?.ToList() ?? new List<string>(), this);
            portal.Items.Add(item);
            return Task.FromResult(item);
        }
    }

    public class Basemap
    {
        public string Name { get; private set; }

        public static Basemap CreateTopographic() => new Basemap { Name = "Topographic" };
    }

    public class Viewpoint
    {
        public Viewpoint(Esri.ArcGISRuntime.Geometry.Geometry targetGeometry)
        {
            this.TargetGeometry = targetGeometry;
        }

        public Esri.ArcGISRuntime.Geometry.Geometry TargetGeometry { get; }
    }

    public class FeatureCollection
    {
        public FeatureCollection(IEnumerable<Esri.ArcGISRuntime.Data.FeatureCollectionTable> tables)
        {
            this.Tables = tables.ToList();
        }

        public IList<Esri.ArcGISRuntime.Data.FeatureCollectionTable> Tables { get; }

        public Task LoadAsync() => Task.FromResult(0);
    }

    public class FeatureCollectionLayer : Layer
    {
        public FeatureCollectionLayer(FeatureCollection featureCollection)
        {
            this.FeatureCollection = featureCollection;
        }

        public FeatureCollection FeatureCollection { get; }

        public override Esri.ArcGISRuntime.Geometry.Envelope FullExtent
        {
            get
            {
                Esri.ArcGISRuntime.Geometry.EnvelopeBuilder builder = null;
                foreach (var table in this.FeatureCollection.Tables.Where(t => t.Extent != null))
                {
                    if (builder == null)
                    {
                        builder = new Esri.ArcGISRuntime.Geometry.EnvelopeBuilder(table.Extent);
                    }
                    else
                    {
                        builder.UnionOf(table.Extent);
                    }
                }

                return builder?.Extent;
            }
        }

        public override Task LoadAsync()
        {
            this.LoadStatus = LoadStatus.Loaded;
            return Task.FromResult(0);
        }
    }
}

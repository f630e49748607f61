// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Esri.ArcGISRuntime.Data
{
    /// <summary>A feature of an ArcGIS service or geodatabase; the stand-in keeps its attachments in memory.</summary>
    public class ArcGISFeature : Feature
    {
        private readonly List<Attachment> attachments = new List<Attachment>();

        public ArcGISFeature(FeatureTable featureTable, IDictionary<string, object> attributes, Geometry.Geometry geometry)
            : base(featureTable, attributes, geometry)
        {
        }

        public Task<IReadOnlyList<Attachment>> GetAttachmentsAsync()
        {
            return Task.FromResult<IReadOnlyList<Attachment>>(this.attachments.ToArray());
        }
    }
}

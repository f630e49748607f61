// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
namespace Esri.ArcGISRuntime.Geometry
{
    public class EnvelopeBuilder
    {
        public EnvelopeBuilder(Envelope envelope)
        {
            this.Extent = envelope;
        }

        public Envelope Extent { get; private set; }

        public void UnionOf(Envelope envelope)
        {
            this.Extent = this.Extent == null ? envelope : this.Extent.Union(envelope);
        }

        /// <summary>Scales the envelope about its centre by the factor.</summary>
        public void Expand(double factor)
        {
            if (this.Extent == null)
            {
                return;
            }

            Envelope e = this.Extent;
            double cx = (e.XMin + e.XMax) / 2, cy = (e.YMin + e.YMax) / 2;
            double hw = (e.XMax - e.XMin) / 2 * factor, hh = (e.YMax - e.YMin) / 2 * factor;
            this.Extent = new Envelope(cx - hw, cy - hh, cx + hw, cy + hh, e.SpatialReference);
        }
    }
}

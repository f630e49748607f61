// Own member written from its callers (GNSSObstructionDataItem copy constructor, GNSSObstructionControl reset):
// a copy of a point, so later edits of the copy leave the original unchanged.
namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    public sealed partial class GNSSObstructionPointDataItem
    {
        public GNSSObstructionPointDataItem(GNSSObstructionPointDataItem other)
        {
            this.rawAzimuth = other.rawAzimuth;
            this.rawElevation = other.rawElevation;
            // As the other constructor: the previous values start equal to the current ones.
            previousRawAzimuth = this.rawAzimuth;
            previousRawElevation = this.rawElevation;
        }
    }
}

// Schema type of the AlrinorXml 1.0 exchange format, written from its use in the export.
namespace Alrinor.Sprout.Data.EllipseNeo {
    using System.Xml.Serialization;

    [System.Serializable]
    [XmlType(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    public class SatelliteTrackStatisticsTracked : Epoch {
        private SatelliteTrackStatisticsTracked() {
        }

        public SatelliteTrackStatisticsTracked(Epoch epoch) {
            Start = epoch.Start;
            End = epoch.End;
            Span = epoch.Span;
        }
    }
}

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V101
{
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [DesignerCategory("code")]
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/wmts/1.0")]
    [XmlRoot(Namespace = "http://www.opengis.net/wmts/1.0", IsNullable = true)]
    public class ContentsType
    {
        private LayerType[] layerField;

        private MetadataType[] otherSourceField;

        private TileMatrixSet[] tileMatrixSetField;

        [XmlElement("Layer", Order = 0)]
        public LayerType[] Layer
        {
            get { return this.layerField; }
            set { this.layerField = value; }
        }

        [XmlElement("OtherSource", Order = 1)]
        public MetadataType[] OtherSource
        {
            get { return this.otherSourceField; }
            set { this.otherSourceField = value; }
        }

        [XmlElement("TileMatrixSet", Order = 2)]
        public TileMatrixSet[] TileMatrixSet
        {
            get { return this.tileMatrixSetField; }
            set { this.tileMatrixSetField = value; }
        }
    }
}

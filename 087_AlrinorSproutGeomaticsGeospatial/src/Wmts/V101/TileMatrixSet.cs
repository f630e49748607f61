using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V101
{
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [DesignerCategory("code")]
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/wmts/1.0")]
    [XmlRoot(Namespace = "http://www.opengis.net/wmts/1.0", IsNullable = false)]
    public class TileMatrixSet : DescriptionType
    {
        private CodeType1 identifierField;

        private BoundingBoxType boundingBoxField;

        private string supportedCRSField;

        private string wellKnownScaleSetField;

        private TileMatrix[] tileMatrixField;

        [XmlElement(Namespace = "http://www.opengis.net/ows/1.1", Order = 0)]
        public CodeType1 Identifier
        {
            get { return this.identifierField; }
            set { this.identifierField = value; }
        }

        [XmlElement(Namespace = "http://www.opengis.net/ows/1.1", Order = 1)]
        public BoundingBoxType BoundingBox
        {
            get { return this.boundingBoxField; }
            set { this.boundingBoxField = value; }
        }

        [XmlElement(Namespace = "http://www.opengis.net/ows/1.1", DataType = "anyURI", Order = 2)]
        public string SupportedCRS
        {
            get { return this.supportedCRSField; }
            set { this.supportedCRSField = value; }
        }

        [XmlElement(DataType = "anyURI", Order = 3)]
        public string WellKnownScaleSet
        {
            get { return this.wellKnownScaleSetField; }
            set { this.wellKnownScaleSetField = value; }
        }

        [XmlElement("TileMatrix", Order = 4)]
        public TileMatrix[] TileMatrix
        {
            get { return this.tileMatrixField; }
            set { this.tileMatrixField = value; }
        }
    }
}

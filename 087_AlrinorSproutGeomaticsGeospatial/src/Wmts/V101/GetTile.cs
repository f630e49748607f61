using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V101
{
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/wmts/1.0")]
    [XmlRoot(Namespace = "http://www.opengis.net/wmts/1.0", IsNullable = false)]
    public class GetTile
    {
        private string layerField;

        private string styleField;

        private string formatField;

        private DimensionNameValue[] dimensionNameValueField;

        private string tileMatrixSetField;

        private string tileMatrixField;

        private string tileRowField;

        private string tileColField;

        private string serviceField;

        private string versionField;

        public GetTile()
        {
            this.serviceField = "WMTS";
            this.versionField = "1.0.0";
        }

        [XmlElement(Order = 0)]
        public string Layer
        {
            get
            {
                return this.layerField;
            }
            set
            {
                this.layerField = value;
            }
        }

        [XmlElement(Order = 1)]
        public string Style
        {
            get
            {
                return this.styleField;
            }
            set
            {
                this.styleField = value;
            }
        }

        [XmlElement(Order = 2)]
        public string Format
        {
            get
            {
                return this.formatField;
            }
            set
            {
                this.formatField = value;
            }
        }

        [XmlElement("DimensionNameValue", Order = 3)]
        public DimensionNameValue[] DimensionNameValue
        {
            get
            {
                return this.dimensionNameValueField;
            }
            set
            {
                this.dimensionNameValueField = value;
            }
        }

        [XmlElement(Order = 4)]
        public string TileMatrixSet
        {
            get
            {
                return this.tileMatrixSetField;
            }
            set
            {
                this.tileMatrixSetField = value;
            }
        }

        [XmlElement(Order = 5)]
        public string TileMatrix
        {
            get
            {
                return this.tileMatrixField;
            }
            set
            {
                this.tileMatrixField = value;
            }
        }

        [XmlElement(Order = 6, DataType = "nonNegativeInteger")]
        public string TileRow
        {
            get
            {
                return this.tileRowField;
            }
            set
            {
                this.tileRowField = value;
            }
        }

        [XmlElement(Order = 7, DataType = "nonNegativeInteger")]
        public string TileCol
        {
            get
            {
                return this.tileColField;
            }
            set
            {
                this.tileColField = value;
            }
        }

        [XmlAttribute]
        public string service
        {
            get
            {
                return this.serviceField;
            }
            set
            {
                this.serviceField = value;
            }
        }

        [XmlAttribute]
        public string version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }
    }
}

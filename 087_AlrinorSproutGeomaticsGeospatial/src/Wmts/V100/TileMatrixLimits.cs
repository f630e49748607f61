namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/wmts/1.0")]
    [XmlRoot(Namespace = "http://www.opengis.net/wmts/1.0", IsNullable = false)]
    public class TileMatrixLimits
    {
        private string tileMatrixField;

        private string minTileRowField;

        private string maxTileRowField;

        private string minTileColField;

        private string maxTileColField;

        /// <remarks/>
        [XmlElement]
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

        /// <remarks/>
        [XmlElement(DataType = "positiveInteger")]
        public string MinTileRow
        {
            get
            {
                return this.minTileRowField;
            }
            set
            {
                this.minTileRowField = value;
            }
        }

        /// <remarks/>
        [XmlElement(DataType = "positiveInteger")]
        public string MaxTileRow
        {
            get
            {
                return this.maxTileRowField;
            }
            set
            {
                this.maxTileRowField = value;
            }
        }

        /// <remarks/>
        [XmlElement(DataType = "positiveInteger")]
        public string MinTileCol
        {
            get
            {
                return this.minTileColField;
            }
            set
            {
                this.minTileColField = value;
            }
        }

        /// <remarks/>
        [XmlElement(DataType = "positiveInteger")]
        public string MaxTileCol
        {
            get
            {
                return this.maxTileColField;
            }
            set
            {
                this.maxTileColField = value;
            }
        }
    }
}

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
    public class TileMatrixSetLink
    {
        private string tileMatrixSetField;

        private TileMatrixLimits[] tileMatrixSetLimitsField;

        /// <remarks/>
        [XmlElement]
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

        /// <remarks/>
        [XmlArray]
        [XmlArrayItem("TileMatrixLimits", IsNullable = false)]
        public TileMatrixLimits[] TileMatrixSetLimits
        {
            get
            {
                return this.tileMatrixSetLimitsField;
            }
            set
            {
                this.tileMatrixSetLimitsField = value;
            }
        }
    }
}

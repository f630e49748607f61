using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V101
{
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [DesignerCategory("code")]
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/ows/1.1")]
    [XmlInclude(typeof (WGS84BoundingBoxType))]
    public class BoundingBoxType
    {
        private string lowerCornerField;

        private string upperCornerField;

        private string crsField;

        private string dimensionsField;

        [XmlElement(Order = 0)]
        public string LowerCorner
        {
            get { return this.lowerCornerField; }
            set { this.lowerCornerField = value; }
        }

        [XmlElement(Order = 1)]
        public string UpperCorner
        {
            get { return this.upperCornerField; }
            set { this.upperCornerField = value; }
        }

        [XmlAttribute(DataType = "anyURI")]
        public string crs
        {
            get { return this.crsField; }
            set { this.crsField = value; }
        }

        [XmlAttribute(DataType = "positiveInteger")]
        public string dimensions
        {
            get { return this.dimensionsField; }
            set { this.dimensionsField = value; }
        }
    }
}

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V130
{
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/wms")]
    [XmlRoot(Namespace = "http://www.opengis.net/wms", IsNullable = false)]
    public class LegendURL
    {
        private string formatField;

        private OnlineResource onlineResourceField;

        private string widthField;

        private string heightField;

        [XmlElement(Order = 0)]
        public string Format
        {
            get
            {
                return formatField;
            }
            set
            {
                formatField = value;
            }
        }

        [XmlElement(Order = 1)]
        public OnlineResource OnlineResource
        {
            get
            {
                return onlineResourceField;
            }
            set
            {
                onlineResourceField = value;
            }
        }

        [XmlAttribute(DataType = "positiveInteger")]
        public string width
        {
            get
            {
                return widthField;
            }
            set
            {
                widthField = value;
            }
        }

        [XmlAttribute(DataType = "positiveInteger")]
        public string height
        {
            get
            {
                return heightField;
            }
            set
            {
                heightField = value;
            }
        }
    }
}

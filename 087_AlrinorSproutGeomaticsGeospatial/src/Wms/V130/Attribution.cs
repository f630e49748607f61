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
    public class Attribution
    {
        private string titleField;

        private OnlineResource onlineResourceField;

        private LogoURL logoURLField;

        [XmlElement(Order = 0)]
        public string Title
        {
            get
            {
                return titleField;
            }
            set
            {
                titleField = value;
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

        [XmlElement(Order = 2)]
        public LogoURL LogoURL
        {
            get
            {
                return logoURLField;
            }
            set
            {
                logoURLField = value;
            }
        }
    }
}

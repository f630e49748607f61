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
    public class Capabilities : CapabilitiesBaseType
    {
        private ContentsType contentsField;

        private Theme[] themesField;

        private OnlineResourceType[] wSDLField;

        private OnlineResourceType[] serviceMetadataURLField;

        [XmlElement(Order = 0)]
        public ContentsType Contents
        {
            get { return this.contentsField; }
            set { this.contentsField = value; }
        }

        [XmlArray(Order = 1)]
        [XmlArrayItem("Theme", typeof (Theme), IsNullable = false)]
        public Theme[] Themes
        {
            get { return this.themesField; }
            set { this.themesField = value; }
        }

        [XmlElement("WSDL", Order = 2)]
        public OnlineResourceType[] WSDL
        {
            get { return this.wSDLField; }
            set { this.wSDLField = value; }
        }

        [XmlElement("ServiceMetadataURL", Order = 3)]
        public OnlineResourceType[] ServiceMetadataURL
        {
            get { return this.serviceMetadataURLField; }
            set { this.serviceMetadataURLField = value; }
        }
    }
}

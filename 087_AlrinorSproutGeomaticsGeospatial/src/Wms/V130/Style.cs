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
    public class Style
    {
        private string nameField;

        private string titleField;

        private string abstractField;

        private LegendURL[] legendURLField;

        private StyleSheetURL styleSheetURLField;

        private StyleURL styleURLField;

        [XmlElement(Order = 0)]
        public string Name
        {
            get
            {
                return nameField;
            }
            set
            {
                nameField = value;
            }
        }

        [XmlElement(Order = 1)]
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

        [XmlElement(Order = 2)]
        public string Abstract
        {
            get
            {
                return abstractField;
            }
            set
            {
                abstractField = value;
            }
        }

        [XmlElement("LegendURL", Order = 3)]
        public LegendURL[] LegendURL
        {
            get
            {
                return legendURLField;
            }
            set
            {
                legendURLField = value;
            }
        }

        [XmlElement(Order = 4)]
        public StyleSheetURL StyleSheetURL
        {
            get
            {
                return styleSheetURLField;
            }
            set
            {
                styleSheetURLField = value;
            }
        }

        [XmlElement(Order = 5)]
        public StyleURL StyleURL
        {
            get
            {
                return styleURLField;
            }
            set
            {
                styleURLField = value;
            }
        }
    }
}

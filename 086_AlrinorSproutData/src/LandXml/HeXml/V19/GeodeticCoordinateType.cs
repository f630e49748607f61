using System;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GeodeticCoordinateType
    {

        private double latField;

        private bool latFieldSpecified;

        private double lonField;

        private bool lonFieldSpecified;

        private double hghtEField;

        private bool hghtEFieldSpecified;

        private double hghthOField;

        private bool hghthOFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lat
        {
            get
            {
                return latField;
            }
            set
            {
                latField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool latSpecified
        {
            get
            {
                return latFieldSpecified;
            }
            set
            {
                latFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lon
        {
            get
            {
                return lonField;
            }
            set
            {
                lonField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lonSpecified
        {
            get
            {
                return lonFieldSpecified;
            }
            set
            {
                lonFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hghtE
        {
            get
            {
                return hghtEField;
            }
            set
            {
                hghtEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hghtESpecified
        {
            get
            {
                return hghtEFieldSpecified;
            }
            set
            {
                hghtEFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hghthO
        {
            get
            {
                return hghthOField;
            }
            set
            {
                hghthOField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hghthOSpecified
        {
            get
            {
                return hghthOFieldSpecified;
            }
            set
            {
                hghthOFieldSpecified = value;
            }
        }
    }
}

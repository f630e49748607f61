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
    public partial class GridCoordinateType
    {

        private double eField;

        private bool eFieldSpecified;

        private double nField;

        private bool nFieldSpecified;

        private double hghtEField;

        private bool hghtEFieldSpecified;

        private double hghthOField;

        private bool hghthOFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double e
        {
            get
            {
                return eField;
            }
            set
            {
                eField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eSpecified
        {
            get
            {
                return eFieldSpecified;
            }
            set
            {
                eFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double n
        {
            get
            {
                return nField;
            }
            set
            {
                nField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nSpecified
        {
            get
            {
                return nFieldSpecified;
            }
            set
            {
                nFieldSpecified = value;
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

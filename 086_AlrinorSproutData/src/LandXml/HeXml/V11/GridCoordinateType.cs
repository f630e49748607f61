using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V11
{
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
    [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    public class GridCoordinateType
    {

        private double? eField;

        private double? nField;

        private double? hghtEField;

        private double? hghthOField;

        /// <remarks/>
        [XmlAttributeAttribute()]
        public double e
        {
            get
            {
                if ((this.eField.HasValue == true))
                {
                    return this.eField.Value;
                }
                else
                {
                    return 0D;
                }
            }
            set
            {
                this.eField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool eSpecified
        {
            get
            {
                return this.eField.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this.eField = default;
                }
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public double n
        {
            get
            {
                if ((this.nField.HasValue == true))
                {
                    return this.nField.Value;
                }
                else
                {
                    return 0D;
                }
            }
            set
            {
                this.nField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool nSpecified
        {
            get
            {
                return this.nField.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this.nField = default;
                }
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public double hghtE
        {
            get
            {
                if ((this.hghtEField.HasValue == true))
                {
                    return this.hghtEField.Value;
                }
                else
                {
                    return 0D;
                }
            }
            set
            {
                this.hghtEField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool hghtESpecified
        {
            get
            {
                return this.hghtEField.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this.hghtEField = default;
                }
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public double hghthO
        {
            get
            {
                if ((this.hghthOField.HasValue == true))
                {
                    return this.hghthOField.Value;
                }
                else
                {
                    return 0D;
                }
            }
            set
            {
                this.hghthOField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool hghthOSpecified
        {
            get
            {
                return this.hghthOField.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this.hghthOField = default;
                }
            }
        }
    }
}

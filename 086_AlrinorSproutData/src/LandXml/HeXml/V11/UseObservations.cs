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
    public class UseObservations
    {

        private bool? bUseHzField;

        private bool? bUseHzDistField;

        private bool? bUseVzField;

        private bool? bUseVzDistField;

        /// <remarks/>
        [XmlAttributeAttribute()]
        public bool bUseHz
        {
            get
            {
                if ((this.bUseHzField.HasValue == true))
                {
                    return this.bUseHzField.Value;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                this.bUseHzField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool bUseHzSpecified
        {
            get
            {
                return this.bUseHzField.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this.bUseHzField = default;
                }
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public bool bUseHzDist
        {
            get
            {
                if ((this.bUseHzDistField.HasValue == true))
                {
                    return this.bUseHzDistField.Value;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                this.bUseHzDistField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool bUseHzDistSpecified
        {
            get
            {
                return this.bUseHzDistField.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this.bUseHzDistField = default;
                }
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public bool bUseVz
        {
            get
            {
                if ((this.bUseVzField.HasValue == true))
                {
                    return this.bUseVzField.Value;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                this.bUseVzField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool bUseVzSpecified
        {
            get
            {
                return this.bUseVzField.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this.bUseVzField = default;
                }
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public bool bUseVzDist
        {
            get
            {
                if ((this.bUseVzDistField.HasValue == true))
                {
                    return this.bUseVzDistField.Value;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                this.bUseVzDistField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool bUseVzDistSpecified
        {
            get
            {
                return this.bUseVzDistField.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this.bUseVzDistField = default;
                }
            }
        }
    }
}

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V311
{
    [XmlRoot(Namespace = "http://www.w3.org/2001/SMIL20/Language", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.w3.org/2001/SMIL20/Language")]
    public class animateType : animatePrototype
    {

        private System.Xml.XmlElement[] itemsField;

        private string targetElementField;

        private animateTypeCalcMode calcModeField;

        private bool skipcontentField;

        private System.Xml.XmlAttribute[] anyAttrField;

        public animateType()
        {
            this.calcModeField = animateTypeCalcMode.linear;
            this.skipcontentField = true;
        }

        [XmlAnyElement(Order = 0)]
        public System.Xml.XmlElement[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        [XmlAttribute(DataType = "IDREF")]
        public string targetElement
        {
            get
            {
                return this.targetElementField;
            }
            set
            {
                this.targetElementField = value;
            }
        }

        [XmlAttribute()]
        [DefaultValue(animateTypeCalcMode.linear)]
        public animateTypeCalcMode calcMode
        {
            get
            {
                return this.calcModeField;
            }
            set
            {
                this.calcModeField = value;
            }
        }

        [XmlAttribute("skip-content")]
        [DefaultValue(true)]
        public bool skipcontent
        {
            get
            {
                return this.skipcontentField;
            }
            set
            {
                this.skipcontentField = value;
            }
        }

        [XmlAnyAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr
        {
            get
            {
                return this.anyAttrField;
            }
            set
            {
                this.anyAttrField = value;
            }
        }

        public bool ItemsSpecified
        {
            get
            {
                return !object.Equals(this.itemsField, null);
            }
        }

        public bool targetElementSpecified
        {
            get
            {
                return !object.Equals(this.targetElementField, null);
            }
        }

        public bool calcModeSpecified
        {
            get
            {
                return !object.Equals(this.calcModeField, null);
            }
        }

        public bool skipcontentSpecified
        {
            get
            {
                return !object.Equals(this.skipcontentField, null);
            }
        }

        public bool AnyAttrSpecified
        {
            get
            {
                return !object.Equals(this.anyAttrField, null);
            }
        }
    }
}

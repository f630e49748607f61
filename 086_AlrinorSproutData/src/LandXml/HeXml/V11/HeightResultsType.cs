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
    public class HeightResultsType
    {

        private string calcHgtField;

        private string diffHgtField;

        private string previousHgtField;

        private string stdDevHgtField;

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string calcHgt
        {
            get
            {
                return this.calcHgtField;
            }
            set
            {
                this.calcHgtField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string diffHgt
        {
            get
            {
                return this.diffHgtField;
            }
            set
            {
                this.diffHgtField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string previousHgt
        {
            get
            {
                return this.previousHgtField;
            }
            set
            {
                this.previousHgtField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string stdDevHgt
        {
            get
            {
                return this.stdDevHgtField;
            }
            set
            {
                this.stdDevHgtField = value;
            }
        }
    }
}

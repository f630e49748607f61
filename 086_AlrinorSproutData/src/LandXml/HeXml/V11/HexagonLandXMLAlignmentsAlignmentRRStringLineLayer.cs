using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V11
{
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://xml.vendor.example/schema/HeXML-1.1")]
    [DesignerCategory("code")]
    [XmlRoot(Namespace = "http://xml.vendor.example/schema/HeXML-1.1", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.0.30319.450")]
    public class HexagonLandXMLAlignmentsAlignmentRRStringLineLayer 
    {
        /// <remarks/>
        [XmlAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string inclStringlines
        {
            get
            {
                return this.inclStringlinesField;
            }
            set
            {
                this.inclStringlinesField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string centreLine
        {
            get
            {
                return this.centreLineField;
            }
            set
            {
                this.centreLineField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string excluded
        {
            get
            {
                return this.excludedField;
            }
            set
            {
                this.excludedField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public bool sorted
        {
            get
            {
                if ((this.sortedField.HasValue == false))
                {
                    return false;
                }
                return this.sortedField.Value;
            }
            set
            {
                this.sortedField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool sortedSpecified
        {
            get
            {
                return this.sortedField.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this.sortedField = null;
                }
            }
        }

        /// <remarks/>
        [XmlText()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        private string nameField;

        private string inclStringlinesField;

        private string centreLineField;

        private string excludedField;

        private System.Nullable<bool> sortedField;

        private string valueField;
    }
}

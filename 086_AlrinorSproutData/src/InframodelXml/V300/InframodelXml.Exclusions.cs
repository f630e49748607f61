using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V300
{
    /// <remarks/>
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.0")]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-3.0.0", IsNullable = false)]
    public class Exclusions
    {
        private string exclusionTypeField;

        private double areaField;

        private string[] textField;

        /// <remarks/>
        [XmlAttribute]
        public string exclusionType
        {
            get
            {
                return this.exclusionTypeField;
            }
            set
            {
                this.exclusionTypeField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public double area
        {
            get
            {
                return this.areaField;
            }
            set
            {
                this.areaField = value;
            }
        }

        /// <remarks/>
        [XmlText]
        public string[] Text
        {
            get
            {
                return this.textField;
            }
            set
            {
                this.textField = value;
            }
        }

        /// <remarks/>
        public bool exclusionTypeSpecified => !Equals(this.exclusionTypeField, null);

        /// <remarks/>
        public bool areaSpecified => !Equals(this.areaField, null);

        /// <remarks/>
        public bool TextSpecified => !Equals(this.textField, null);
    }
}

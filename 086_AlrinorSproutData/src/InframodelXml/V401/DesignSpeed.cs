using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V401
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.1")]
    [DebuggerStepThrough]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.1", IsNullable = false)]
    public class DesignSpeed
    {
        private Feature[] itemsField;

        private double staStartField;

        private bool staStartFieldSpecified;

        private double staEndField;

        private bool staEndFieldSpecified;

        private double speedField;

        private bool speedFieldSpecified;

        [XmlElement("Feature", Order = 0)]
        public Feature[] Items
        {
            get
            {
                return itemsField;
            }
            set
            {
                itemsField = value;
            }
        }

        [XmlAttribute]
        public double staStart
        {
            get
            {
                return staStartField;
            }
            set
            {
                staStartField = value;
            }
        }

        [XmlIgnore]
        public bool staStartSpecified
        {
            get
            {
                return staStartFieldSpecified;
            }
            set
            {
                staStartFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double staEnd
        {
            get
            {
                return staEndField;
            }
            set
            {
                staEndField = value;
            }
        }

        [XmlIgnore]
        public bool staEndSpecified
        {
            get
            {
                return staEndFieldSpecified;
            }
            set
            {
                staEndFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double speed
        {
            get
            {
                return speedField;
            }
            set
            {
                speedField = value;
            }
        }

        [XmlIgnore]
        public bool speedSpecified
        {
            get
            {
                return speedFieldSpecified;
            }
            set
            {
                speedFieldSpecified = value;
            }
        }

        public bool ItemsSpecified => !Equals(itemsField, null);
    }
}

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V401
{
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.1", IsNullable = false)]
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.1")]
    public class DailyTrafficVolume
    {
        private Feature[] itemsField;

        private double staStartField;

        private bool staStartFieldSpecified;

        private double staEndField;

        private bool staEndFieldSpecified;

        private double aDTField;

        private bool aDTFieldSpecified;

        private DateTime yearField;

        private bool yearFieldSpecified;

        private double escFactorField;

        private bool escFactorFieldSpecified;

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
        public double ADT
        {
            get
            {
                return aDTField;
            }
            set
            {
                aDTField = value;
            }
        }

        [XmlIgnore]
        public bool ADTSpecified
        {
            get
            {
                return aDTFieldSpecified;
            }
            set
            {
                aDTFieldSpecified = value;
            }
        }

        [XmlAttribute(DataType = "date")]
        public DateTime year
        {
            get
            {
                return yearField;
            }
            set
            {
                yearField = value;
            }
        }

        [XmlIgnore]
        public bool yearSpecified
        {
            get
            {
                return yearFieldSpecified;
            }
            set
            {
                yearFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double escFactor
        {
            get
            {
                return escFactorField;
            }
            set
            {
                escFactorField = value;
            }
        }

        [XmlIgnore]
        public bool escFactorSpecified
        {
            get
            {
                return escFactorFieldSpecified;
            }
            set
            {
                escFactorFieldSpecified = value;
            }
        }

        public bool ItemsSpecified => !Equals(itemsField, null);
    }
}

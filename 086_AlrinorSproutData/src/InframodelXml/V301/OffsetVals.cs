using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V301
{
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.1")]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-3.0.1", IsNullable = false)]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable]
    public class OffsetVals
    {
        private double offsetInOutField;
        private bool offsetInOutFieldSpecified;
        private double offsetLeftRightField;
        private bool offsetLeftRightFieldSpecified;
        private double offsetUpDownField;
        private bool offsetUpDownFieldSpecified;
        [XmlAttribute]
        public double offsetInOut
        {
            get
            {
                return this.offsetInOutField;
            }
            set
            {
                this.offsetInOutField = value;
            }
        }

        [XmlIgnore]
        public bool offsetInOutSpecified
        {
            get
            {
                return this.offsetInOutFieldSpecified;
            }
            set
            {
                this.offsetInOutFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double offsetLeftRight
        {
            get
            {
                return this.offsetLeftRightField;
            }
            set
            {
                this.offsetLeftRightField = value;
            }
        }

        [XmlIgnore]
        public bool offsetLeftRightSpecified
        {
            get
            {
                return this.offsetLeftRightFieldSpecified;
            }
            set
            {
                this.offsetLeftRightFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double offsetUpDown
        {
            get
            {
                return this.offsetUpDownField;
            }
            set
            {
                this.offsetUpDownField = value;
            }
        }

        [XmlIgnore]
        public bool offsetUpDownSpecified
        {
            get
            {
                return this.offsetUpDownFieldSpecified;
            }
            set
            {
                this.offsetUpDownFieldSpecified = value;
            }
        }
    }
}

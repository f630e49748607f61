using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V300
{
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.0")]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-3.0.0", IsNullable = false)]
    public class TestObservation : RawObservationType
    {
        private double setup1RodAField;

        private bool setup1RodAFieldSpecified;

        private double setup1RodBField;

        private bool setup1RodBFieldSpecified;

        private double setup2RodAField;

        private bool setup2RodAFieldSpecified;

        private double setup2RodBField;

        private bool setup2RodBFieldSpecified;

        [XmlAttribute]
        public double setup1RodA
        {
            get
            {
                return setup1RodAField;
            }
            set
            {
                setup1RodAField = value;
            }
        }

        [XmlIgnore]
        public bool setup1RodASpecified
        {
            get
            {
                return setup1RodAFieldSpecified;
            }
            set
            {
                setup1RodAFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double setup1RodB
        {
            get
            {
                return setup1RodBField;
            }
            set
            {
                setup1RodBField = value;
            }
        }

        [XmlIgnore]
        public bool setup1RodBSpecified
        {
            get
            {
                return setup1RodBFieldSpecified;
            }
            set
            {
                setup1RodBFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double setup2RodA
        {
            get
            {
                return setup2RodAField;
            }
            set
            {
                setup2RodAField = value;
            }
        }

        [XmlIgnore]
        public bool setup2RodASpecified
        {
            get
            {
                return setup2RodAFieldSpecified;
            }
            set
            {
                setup2RodAFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double setup2RodB
        {
            get
            {
                return setup2RodBField;
            }
            set
            {
                setup2RodBField = value;
            }
        }

        [XmlIgnore]
        public bool setup2RodBSpecified
        {
            get
            {
                return setup2RodBFieldSpecified;
            }
            set
            {
                setup2RodBFieldSpecified = value;
            }
        }
    }
}

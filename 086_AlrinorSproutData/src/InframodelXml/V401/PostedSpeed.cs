using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V401
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.1", IsNullable = false)]
    [DebuggerStepThrough]
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.1")]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    public class PostedSpeed
    {
        private Feature[] itemsField;

        private double staStartField;

        private bool staStartFieldSpecified;

        private double staEndField;

        private bool staEndFieldSpecified;

        private sideofRoadType sideofRoadField;

        private bool sideofRoadFieldSpecified;

        private double speedLimitField;

        private bool speedLimitFieldSpecified;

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
        public sideofRoadType sideofRoad
        {
            get
            {
                return sideofRoadField;
            }
            set
            {
                sideofRoadField = value;
            }
        }

        [XmlIgnore]
        public bool sideofRoadSpecified
        {
            get
            {
                return sideofRoadFieldSpecified;
            }
            set
            {
                sideofRoadFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double speedLimit
        {
            get
            {
                return speedLimitField;
            }
            set
            {
                speedLimitField = value;
            }
        }

        [XmlIgnore]
        public bool speedLimitSpecified
        {
            get
            {
                return speedLimitFieldSpecified;
            }
            set
            {
                speedLimitFieldSpecified = value;
            }
        }

        public bool ItemsSpecified => !Equals(itemsField, null);
    }
}

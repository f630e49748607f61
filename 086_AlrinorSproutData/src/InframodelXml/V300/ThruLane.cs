using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V300 {
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.0")]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-3.0.0", IsNullable = false)]
    [DesignerCategory("code")]
    public class ThruLane {
        private FeatureType[] itemsField;
        private double staStartField;
        private bool staStartFieldSpecified;
        private double staEndField;
        private bool staEndFieldSpecified;
        private double widthField;
        private bool widthFieldSpecified;
        private sideofRoadType sideofRoadField;
        private bool sideofRoadFieldSpecified;

        [XmlElement("Feature", Order = 0)]
        public FeatureType[] Items {
            get { return this.itemsField; }
            set { this.itemsField = value; }
        }

        [XmlAttribute]
        public double staStart {
            get { return this.staStartField; }
            set { this.staStartField = value; }
        }

        [XmlIgnore]
        public bool staStartSpecified {
            get { return this.staStartFieldSpecified; }
            set { this.staStartFieldSpecified = value; }
        }

        [XmlAttribute]
        public double staEnd {
            get { return this.staEndField; }
            set { this.staEndField = value; }
        }

        [XmlIgnore]
        public bool staEndSpecified {
            get { return this.staEndFieldSpecified; }
            set { this.staEndFieldSpecified = value; }
        }

        [XmlAttribute]
        public double width {
            get { return this.widthField; }
            set { this.widthField = value; }
        }

        [XmlIgnore]
        public bool widthSpecified {
            get { return this.widthFieldSpecified; }
            set { this.widthFieldSpecified = value; }
        }

        [XmlAttribute]
        public sideofRoadType sideofRoad {
            get { return this.sideofRoadField; }
            set { this.sideofRoadField = value; }
        }

        [XmlIgnore]
        public bool sideofRoadSpecified {
            get { return this.sideofRoadFieldSpecified; }
            set { this.sideofRoadFieldSpecified = value; }
        }

        public bool ItemsSpecified {
            get { return this.itemsField != null; }
        }
    }
}

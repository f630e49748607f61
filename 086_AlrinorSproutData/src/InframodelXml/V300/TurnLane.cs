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
    public class TurnLane {
        private FeatureType[] itemsField;
        private double staStartField;
        private bool staStartFieldSpecified;
        private double staEndField;
        private bool staEndFieldSpecified;
        private double beginFullWidthStaField;
        private bool beginFullWidthStaFieldSpecified;
        private double widthField;
        private bool widthFieldSpecified;
        private sideofRoadType sideofRoadField;
        private bool sideofRoadFieldSpecified;
        private turnLaneType typeField;
        private bool typeFieldSpecified;
        private laneTaperType taperTypeField;
        private bool taperTypeFieldSpecified;
        private double taperTangentLengthField;
        private bool taperTangentLengthFieldSpecified;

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
        public double beginFullWidthSta {
            get { return this.beginFullWidthStaField; }
            set { this.beginFullWidthStaField = value; }
        }

        [XmlIgnore]
        public bool beginFullWidthStaSpecified {
            get { return this.beginFullWidthStaFieldSpecified; }
            set { this.beginFullWidthStaFieldSpecified = value; }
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

        [XmlAttribute]
        public turnLaneType type {
            get { return this.typeField; }
            set { this.typeField = value; }
        }

        [XmlIgnore]
        public bool typeSpecified {
            get { return this.typeFieldSpecified; }
            set { this.typeFieldSpecified = value; }
        }

        [XmlAttribute]
        public laneTaperType taperType {
            get { return this.taperTypeField; }
            set { this.taperTypeField = value; }
        }

        [XmlIgnore]
        public bool taperTypeSpecified {
            get { return this.taperTypeFieldSpecified; }
            set { this.taperTypeFieldSpecified = value; }
        }

        [XmlAttribute]
        public double taperTangentLength {
            get { return this.taperTangentLengthField; }
            set { this.taperTangentLengthField = value; }
        }

        [XmlIgnore]
        public bool taperTangentLengthSpecified {
            get { return this.taperTangentLengthFieldSpecified; }
            set { this.taperTangentLengthFieldSpecified = value; }
        }

        public bool ItemsSpecified {
            get { return this.itemsField != null; }
        }
    }
}

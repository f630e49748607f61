namespace Alrinor.Sprout.Data.InframodelXml.V301
{
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-3.0.1", IsNullable = false)]
    public class TurnLane
    {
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

        [System.Xml.Serialization.XmlElementAttribute("Feature", Order = 0)]
        public FeatureType[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staStart
        {
            get
            {
                return this.staStartField;
            }
            set
            {
                this.staStartField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staStartSpecified
        {
            get
            {
                return this.staStartFieldSpecified;
            }
            set
            {
                this.staStartFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staEnd
        {
            get
            {
                return this.staEndField;
            }
            set
            {
                this.staEndField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staEndSpecified
        {
            get
            {
                return this.staEndFieldSpecified;
            }
            set
            {
                this.staEndFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double beginFullWidthSta
        {
            get
            {
                return this.beginFullWidthStaField;
            }
            set
            {
                this.beginFullWidthStaField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool beginFullWidthStaSpecified
        {
            get
            {
                return this.beginFullWidthStaFieldSpecified;
            }
            set
            {
                this.beginFullWidthStaFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double width
        {
            get
            {
                return this.widthField;
            }
            set
            {
                this.widthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool widthSpecified
        {
            get
            {
                return this.widthFieldSpecified;
            }
            set
            {
                this.widthFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sideofRoadType sideofRoad
        {
            get
            {
                return this.sideofRoadField;
            }
            set
            {
                this.sideofRoadField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sideofRoadSpecified
        {
            get
            {
                return this.sideofRoadFieldSpecified;
            }
            set
            {
                this.sideofRoadFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public turnLaneType type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeSpecified
        {
            get
            {
                return this.typeFieldSpecified;
            }
            set
            {
                this.typeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public laneTaperType taperType
        {
            get
            {
                return this.taperTypeField;
            }
            set
            {
                this.taperTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool taperTypeSpecified
        {
            get
            {
                return this.taperTypeFieldSpecified;
            }
            set
            {
                this.taperTypeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double taperTangentLength
        {
            get
            {
                return this.taperTangentLengthField;
            }
            set
            {
                this.taperTangentLengthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool taperTangentLengthSpecified
        {
            get
            {
                return this.taperTangentLengthFieldSpecified;
            }
            set
            {
                this.taperTangentLengthFieldSpecified = value;
            }
        }

        public bool ItemsSpecified
        {
            get
            {
                return this.itemsField != null;
            }
        }
    }
}

namespace Alrinor.Sprout.Data.LandXml.V11
{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [System.Serializable()]
    [XmlType(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.1")]
    [XmlRoot(Namespace = "http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.0.30319.233")]
    [System.ComponentModel.DesignerCategory("code")]
    public class LocationAddress
    {

        private ComplexName[] complexNameField;

        private RoadName[] roadNameField;

        private AdministrativeArea[] administrativeAreaField;

        private AddressPoint[] addressPointField;

        private string addressTypeField;

        private string flatTypeField;

        private string flatNumberField;

        private string floorLevelTypeField;

        private string floorLevelNumberField;

        private int numberFirstField;

        private bool numberFirstFieldSpecified;

        private string numberSuffixFirstField;

        private int numberLastField;

        private bool numberLastFieldSpecified;

        private string numberSuffixLastField;

        [XmlElement("ComplexName")]
        public ComplexName[] ComplexName
        {
            get
            {
                return this.complexNameField;
            }
            set
            {
                this.complexNameField = value;
            }
        }

        [XmlElement("RoadName")]
        public RoadName[] RoadName
        {
            get
            {
                return this.roadNameField;
            }
            set
            {
                this.roadNameField = value;
            }
        }

        [XmlElement("AdministrativeArea")]
        public AdministrativeArea[] AdministrativeArea
        {
            get
            {
                return this.administrativeAreaField;
            }
            set
            {
                this.administrativeAreaField = value;
            }
        }

        [XmlElement("AddressPoint")]
        public AddressPoint[] AddressPoint
        {
            get
            {
                return this.addressPointField;
            }
            set
            {
                this.addressPointField = value;
            }
        }

        [XmlAttribute()]
        public string addressType
        {
            get
            {
                return this.addressTypeField;
            }
            set
            {
                this.addressTypeField = value;
            }
        }

        [XmlAttribute()]
        public string flatType
        {
            get
            {
                return this.flatTypeField;
            }
            set
            {
                this.flatTypeField = value;
            }
        }

        [XmlAttribute()]
        public string flatNumber
        {
            get
            {
                return this.flatNumberField;
            }
            set
            {
                this.flatNumberField = value;
            }
        }

        [XmlAttribute()]
        public string floorLevelType
        {
            get
            {
                return this.floorLevelTypeField;
            }
            set
            {
                this.floorLevelTypeField = value;
            }
        }

        [XmlAttribute()]
        public string floorLevelNumber
        {
            get
            {
                return this.floorLevelNumberField;
            }
            set
            {
                this.floorLevelNumberField = value;
            }
        }

        [XmlAttribute()]
        public int numberFirst
        {
            get
            {
                return this.numberFirstField;
            }
            set
            {
                this.numberFirstField = value;
            }
        }

        [XmlIgnore()]
        public bool numberFirstSpecified
        {
            get
            {
                return this.numberFirstFieldSpecified;
            }
            set
            {
                this.numberFirstFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public string numberSuffixFirst
        {
            get
            {
                return this.numberSuffixFirstField;
            }
            set
            {
                this.numberSuffixFirstField = value;
            }
        }

        [XmlAttribute()]
        public int numberLast
        {
            get
            {
                return this.numberLastField;
            }
            set
            {
                this.numberLastField = value;
            }
        }

        [XmlIgnore()]
        public bool numberLastSpecified
        {
            get
            {
                return this.numberLastFieldSpecified;
            }
            set
            {
                this.numberLastFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public string numberSuffixLast
        {
            get
            {
                return this.numberSuffixLastField;
            }
            set
            {
                this.numberSuffixLastField = value;
            }
        }
    }
}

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

        /// <remarks/>
        [XmlElement("ComplexName", Order = 0)]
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

        /// <remarks/>
        [XmlElement("RoadName", Order = 1)]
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

        /// <remarks/>
        [XmlElement("AdministrativeArea", Order = 2)]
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

        /// <remarks/>
        [XmlElement("AddressPoint", Order = 3)]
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

        /// <remarks/>
        [XmlAttribute]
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

        /// <remarks/>
        [XmlAttribute]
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

        /// <remarks/>
        [XmlAttribute]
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

        /// <remarks/>
        [XmlAttribute]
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

        /// <remarks/>
        [XmlAttribute]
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

        /// <remarks/>
        [XmlAttribute]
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

        /// <remarks/>
        [XmlIgnore]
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

        /// <remarks/>
        [XmlAttribute]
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

        /// <remarks/>
        [XmlAttribute]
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

        /// <remarks/>
        [XmlIgnore]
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

        /// <remarks/>
        [XmlAttribute]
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

        /// <remarks/>
        public bool ComplexNameSpecified => !Equals(this.complexNameField, null);

        /// <remarks/>
        public bool RoadNameSpecified => !Equals(this.roadNameField, null);

        /// <remarks/>
        public bool AdministrativeAreaSpecified => !Equals(this.administrativeAreaField, null);

        /// <remarks/>
        public bool AddressPointSpecified => !Equals(this.addressPointField, null);

        /// <remarks/>
        public bool addressTypeSpecified => !Equals(this.addressTypeField, null);

        /// <remarks/>
        public bool flatTypeSpecified => !Equals(this.flatTypeField, null);

        /// <remarks/>
        public bool flatNumberSpecified => !Equals(this.flatNumberField, null);

        /// <remarks/>
        public bool floorLevelTypeSpecified => !Equals(this.floorLevelTypeField, null);

        /// <remarks/>
        public bool floorLevelNumberSpecified => !Equals(this.floorLevelNumberField, null);

        /// <remarks/>
        public bool numberSuffixFirstSpecified => !Equals(this.numberSuffixFirstField, null);

        /// <remarks/>
        public bool numberSuffixLastSpecified => !Equals(this.numberSuffixLastField, null);
    }
}

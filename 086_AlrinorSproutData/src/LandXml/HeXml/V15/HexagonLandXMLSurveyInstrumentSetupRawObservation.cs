namespace Alrinor.Sprout.Data.LandXml.HeXml.V15
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLSurveyInstrumentSetupRawObservation
    {

        private string targetPntRefField;

        private string tpsCorrectionRefField;

        private bool? meanFaceField;

        private EDMType? edmKindField;

        private EDMMode? edmModeField;

        private ATRMode? atrModeField;

        private string reflectorNameField;

        private double? reflectorConstantField;

        private double? inclinationLengthField;

        private double? inclinationCrossField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string targetPntRef
        {
            get
            {
                return this.targetPntRefField;
            }
            set
            {
                this.targetPntRefField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string tpsCorrectionRef
        {
            get
            {
                return this.tpsCorrectionRefField;
            }
            set
            {
                this.tpsCorrectionRefField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool meanFace
        {
            get
            {
                if ((this.meanFaceField.HasValue == false))
                {
                    return false;
                }
                return this.meanFaceField.Value;
            }
            set
            {
                this.meanFaceField = new bool?(value);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool meanFaceSpecified
        {
            get
            {
                return this.meanFaceField.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this.meanFaceField = default(bool?);
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public EDMType edmKind
        {
            get
            {
                if ((this.edmKindField.HasValue == false))
                {
                    return EDMType.reflector;
                }
                return this.edmKindField.Value;
            }
            set
            {
                this.edmKindField = new EDMType?(value);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool edmKindSpecified
        {
            get
            {
                return this.edmKindField.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this.edmKindField = default(EDMType?);
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public EDMMode edmMode
        {
            get
            {
                if ((this.edmModeField.HasValue == false))
                {
                    return EDMMode.standard;
                }
                return this.edmModeField.Value;
            }
            set
            {
                this.edmModeField = new EDMMode?(value);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool edmModeSpecified
        {
            get
            {
                return this.edmModeField.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this.edmModeField = default(EDMMode?);
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ATRMode atrMode
        {
            get
            {
                if ((this.atrModeField.HasValue == false))
                {
                    return ATRMode.ATRon;
                }
                return this.atrModeField.Value;
            }
            set
            {
                this.atrModeField = new ATRMode?(value);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool atrModeSpecified
        {
            get
            {
                return this.atrModeField.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this.atrModeField = default(ATRMode?);
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string reflectorName
        {
            get
            {
                return this.reflectorNameField;
            }
            set
            {
                this.reflectorNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double reflectorConstant
        {
            get
            {
                if ((this.reflectorConstantField.HasValue == false))
                {
                    return 0;
                }
                return this.reflectorConstantField.Value;
            }
            set
            {
                this.reflectorConstantField = new double?(value);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reflectorConstantSpecified
        {
            get
            {
                return this.reflectorConstantField.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this.reflectorConstantField = default(double?);
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double inclinationLength
        {
            get
            {
                if ((this.inclinationLengthField.HasValue == false))
                {
                    return 0;
                }
                return this.inclinationLengthField.Value;
            }
            set
            {
                this.inclinationLengthField = new double?(value);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inclinationLengthSpecified
        {
            get
            {
                return this.inclinationLengthField.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this.inclinationLengthField = default(double?);
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double inclinationCross
        {
            get
            {
                if ((this.inclinationCrossField.HasValue == false))
                {
                    return 0;
                }
                return this.inclinationCrossField.Value;
            }
            set
            {
                this.inclinationCrossField = new double?(value);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inclinationCrossSpecified
        {
            get
            {
                return this.inclinationCrossField.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this.inclinationCrossField = default(double?);
                }
            }
        }
    }
}

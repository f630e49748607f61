namespace Alrinor.Sprout.Data.LandXml.HeXml.V13
{
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLApplicationResultsApplicationHiddenPoint : ApplicationType {
        private string hiddenPointIDField;

        private double? hiddenPointMeasToleranceField;

        private string hiddenPointNoReflectorsField;

        private double? hiddenPointRodLengthField;

        private string hiddenPointAux1IDField;

        private string hiddenPointAux2IDField;

        private string hiddenPointAux3IDField;

        private double? hiddenPointAzimuthR1R2Field;

        private double? hiddenPointDistR1R2Field;

        private double? hiddenPointDistR1R3Field;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HiddenPointID
        {
            get
            {
                return this.hiddenPointIDField;
            }
            set
            {
                this.hiddenPointIDField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double HiddenPointMeasTolerance
        {
            get
            {
                if (this.hiddenPointMeasToleranceField.HasValue)
                {
                    return this.hiddenPointMeasToleranceField.Value;
                }
                else
                {
                    return 0D;
                }
            }
            set
            {
                this.hiddenPointMeasToleranceField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool HiddenPointMeasToleranceSpecified
        {
            get
            {
                return this.hiddenPointMeasToleranceField.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this.hiddenPointMeasToleranceField = null;
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string HiddenPointNoReflectors
        {
            get
            {
                return this.hiddenPointNoReflectorsField;
            }
            set
            {
                this.hiddenPointNoReflectorsField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double HiddenPointRodLength
        {
            get
            {
                if (this.hiddenPointRodLengthField.HasValue)
                {
                    return this.hiddenPointRodLengthField.Value;
                }
                else
                {
                    return 0D;
                }
            }
            set
            {
                this.hiddenPointRodLengthField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool HiddenPointRodLengthSpecified
        {
            get
            {
                return this.hiddenPointRodLengthField.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this.hiddenPointRodLengthField = null;
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HiddenPointAux1ID
        {
            get
            {
                return this.hiddenPointAux1IDField;
            }
            set
            {
                this.hiddenPointAux1IDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HiddenPointAux2ID
        {
            get
            {
                return this.hiddenPointAux2IDField;
            }
            set
            {
                this.hiddenPointAux2IDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HiddenPointAux3ID
        {
            get
            {
                return this.hiddenPointAux3IDField;
            }
            set
            {
                this.hiddenPointAux3IDField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double HiddenPointAzimuthR1R2
        {
            get
            {
                if (this.hiddenPointAzimuthR1R2Field.HasValue)
                {
                    return this.hiddenPointAzimuthR1R2Field.Value;
                }
                else
                {
                    return 0D;
                }
            }
            set
            {
                this.hiddenPointAzimuthR1R2Field = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool HiddenPointAzimuthR1R2Specified
        {
            get
            {
                return this.hiddenPointAzimuthR1R2Field.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this.hiddenPointAzimuthR1R2Field = null;
                }
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double HiddenPointDistR1R2
        {
            get
            {
                if (this.hiddenPointDistR1R2Field.HasValue)
                {
                    return this.hiddenPointDistR1R2Field.Value;
                }
                else
                {
                    return 0D;
                }
            }
            set
            {
                this.hiddenPointDistR1R2Field = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool HiddenPointDistR1R2Specified
        {
            get
            {
                return this.hiddenPointDistR1R2Field.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this.hiddenPointDistR1R2Field = null;
                }
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double HiddenPointDistR1R3
        {
            get
            {
                if (this.hiddenPointDistR1R3Field.HasValue)
                {
                    return this.hiddenPointDistR1R3Field.Value;
                }
                else
                {
                    return 0D;
                }
            }
            set
            {
                this.hiddenPointDistR1R3Field = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool HiddenPointDistR1R3Specified
        {
            get
            {
                return this.hiddenPointDistR1R3Field.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this.hiddenPointDistR1R3Field = null;
                }
            }
        }
    }
}

namespace Alrinor.Sprout.Data.LandXml.V10
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.0", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PointResults
    {

        private PointType targetPointField;

        private object[] itemsField;

        private string setupIDField;

        private string targetSetupIDField;

        private double meanHorizAngleField;

        private bool meanHorizAngleFieldSpecified;

        private double horizStdDeviationField;

        private bool horizStdDeviationFieldSpecified;

        private double meanzenithAngleField;

        private bool meanzenithAngleFieldSpecified;

        private double vertStdDeviationField;

        private bool vertStdDeviationFieldSpecified;

        private double meanSlopeDistanceField;

        private bool meanSlopeDistanceFieldSpecified;

        private double slopeDistanceStdDeviationField;

        private bool slopeDistanceStdDeviationFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PointType TargetPoint
        {
            get
            {
                return this.targetPointField;
            }
            set
            {
                this.targetPointField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature))]
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote))]
        public object[] Items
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

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string setupID
        {
            get
            {
                return this.setupIDField;
            }
            set
            {
                this.setupIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string targetSetupID
        {
            get
            {
                return this.targetSetupIDField;
            }
            set
            {
                this.targetSetupIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double meanHorizAngle
        {
            get
            {
                return this.meanHorizAngleField;
            }
            set
            {
                this.meanHorizAngleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool meanHorizAngleSpecified
        {
            get
            {
                return this.meanHorizAngleFieldSpecified;
            }
            set
            {
                this.meanHorizAngleFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double horizStdDeviation
        {
            get
            {
                return this.horizStdDeviationField;
            }
            set
            {
                this.horizStdDeviationField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizStdDeviationSpecified
        {
            get
            {
                return this.horizStdDeviationFieldSpecified;
            }
            set
            {
                this.horizStdDeviationFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double meanzenithAngle
        {
            get
            {
                return this.meanzenithAngleField;
            }
            set
            {
                this.meanzenithAngleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool meanzenithAngleSpecified
        {
            get
            {
                return this.meanzenithAngleFieldSpecified;
            }
            set
            {
                this.meanzenithAngleFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double vertStdDeviation
        {
            get
            {
                return this.vertStdDeviationField;
            }
            set
            {
                this.vertStdDeviationField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vertStdDeviationSpecified
        {
            get
            {
                return this.vertStdDeviationFieldSpecified;
            }
            set
            {
                this.vertStdDeviationFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double meanSlopeDistance
        {
            get
            {
                return this.meanSlopeDistanceField;
            }
            set
            {
                this.meanSlopeDistanceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool meanSlopeDistanceSpecified
        {
            get
            {
                return this.meanSlopeDistanceFieldSpecified;
            }
            set
            {
                this.meanSlopeDistanceFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double slopeDistanceStdDeviation
        {
            get
            {
                return this.slopeDistanceStdDeviationField;
            }
            set
            {
                this.slopeDistanceStdDeviationField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slopeDistanceStdDeviationSpecified
        {
            get
            {
                return this.slopeDistanceStdDeviationFieldSpecified;
            }
            set
            {
                this.slopeDistanceStdDeviationFieldSpecified = value;
            }
        }
    }
}

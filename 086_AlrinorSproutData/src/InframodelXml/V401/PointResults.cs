namespace Alrinor.Sprout.Data.InframodelXml.V401 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class PointResults {
        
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

        public PointResults() {
            this.targetPointField = new PointType();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PointType TargetPoint {
            get {
                return this.targetPointField;
            }
            set {
                this.targetPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature), Order=1)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string setupID {
            get {
                return this.setupIDField;
            }
            set {
                this.setupIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string targetSetupID {
            get {
                return this.targetSetupIDField;
            }
            set {
                this.targetSetupIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double meanHorizAngle {
            get {
                return this.meanHorizAngleField;
            }
            set {
                this.meanHorizAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool meanHorizAngleSpecified {
            get {
                return this.meanHorizAngleFieldSpecified;
            }
            set {
                this.meanHorizAngleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double horizStdDeviation {
            get {
                return this.horizStdDeviationField;
            }
            set {
                this.horizStdDeviationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizStdDeviationSpecified {
            get {
                return this.horizStdDeviationFieldSpecified;
            }
            set {
                this.horizStdDeviationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double meanzenithAngle {
            get {
                return this.meanzenithAngleField;
            }
            set {
                this.meanzenithAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool meanzenithAngleSpecified {
            get {
                return this.meanzenithAngleFieldSpecified;
            }
            set {
                this.meanzenithAngleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double vertStdDeviation {
            get {
                return this.vertStdDeviationField;
            }
            set {
                this.vertStdDeviationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vertStdDeviationSpecified {
            get {
                return this.vertStdDeviationFieldSpecified;
            }
            set {
                this.vertStdDeviationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double meanSlopeDistance {
            get {
                return this.meanSlopeDistanceField;
            }
            set {
                this.meanSlopeDistanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool meanSlopeDistanceSpecified {
            get {
                return this.meanSlopeDistanceFieldSpecified;
            }
            set {
                this.meanSlopeDistanceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double slopeDistanceStdDeviation {
            get {
                return this.slopeDistanceStdDeviationField;
            }
            set {
                this.slopeDistanceStdDeviationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slopeDistanceStdDeviationSpecified {
            get {
                return this.slopeDistanceStdDeviationFieldSpecified;
            }
            set {
                this.slopeDistanceStdDeviationFieldSpecified = value;
            }
        }
        
        public bool TargetPointSpecified
        {
            get
            {
                return !object.Equals(this.targetPointField, null);
            }
        }

        public bool ItemsSpecified
        {
            get
            {
                return !object.Equals(this.itemsField, null);
            }
        }

        public bool setupIDSpecified
        {
            get
            {
                return !object.Equals(this.setupIDField, null);
            }
        }

        public bool targetSetupIDSpecified
        {
            get
            {
                return !object.Equals(this.targetSetupIDField, null);
            }
        }
    }
}

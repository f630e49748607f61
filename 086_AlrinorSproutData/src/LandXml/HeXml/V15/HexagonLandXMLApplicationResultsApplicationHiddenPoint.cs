namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public class HexagonLandXMLApplicationResultsApplicationHiddenPoint : ApplicationType {
        
        private string hiddenPointIDField;
        
        private System.Nullable<double> hiddenPointMeasToleranceField;
        
        private string hiddenPointNoReflectorsField;
        
        private System.Nullable<double> hiddenPointRodLengthField;
        
        private string hiddenPointAux1IDField;
        
        private string hiddenPointAux2IDField;
        
        private string hiddenPointAux3IDField;
        
        private System.Nullable<double> hiddenPointAzimuthR1R2Field;
        
        private System.Nullable<double> hiddenPointDistR1R2Field;
        
        private System.Nullable<double> hiddenPointDistR1R3Field;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HiddenPointID {
            get {
                return this.hiddenPointIDField;
            }
            set {
                this.hiddenPointIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double HiddenPointMeasTolerance {
            get {
                return this.hiddenPointMeasToleranceField.GetValueOrDefault();
            }
            set {
                this.hiddenPointMeasToleranceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HiddenPointMeasToleranceSpecified {
            get {
                return this.hiddenPointMeasToleranceField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.hiddenPointMeasToleranceField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string HiddenPointNoReflectors {
            get {
                return this.hiddenPointNoReflectorsField;
            }
            set {
                this.hiddenPointNoReflectorsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double HiddenPointRodLength {
            get {
                return this.hiddenPointRodLengthField.GetValueOrDefault();
            }
            set {
                this.hiddenPointRodLengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HiddenPointRodLengthSpecified {
            get {
                return this.hiddenPointRodLengthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.hiddenPointRodLengthField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HiddenPointAux1ID {
            get {
                return this.hiddenPointAux1IDField;
            }
            set {
                this.hiddenPointAux1IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HiddenPointAux2ID {
            get {
                return this.hiddenPointAux2IDField;
            }
            set {
                this.hiddenPointAux2IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HiddenPointAux3ID {
            get {
                return this.hiddenPointAux3IDField;
            }
            set {
                this.hiddenPointAux3IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double HiddenPointAzimuthR1R2 {
            get {
                return this.hiddenPointAzimuthR1R2Field.GetValueOrDefault();
            }
            set {
                this.hiddenPointAzimuthR1R2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HiddenPointAzimuthR1R2Specified {
            get {
                return this.hiddenPointAzimuthR1R2Field.HasValue;
            }
            set {
                if ((value == false)) {
                    this.hiddenPointAzimuthR1R2Field = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double HiddenPointDistR1R2 {
            get {
                return this.hiddenPointDistR1R2Field.GetValueOrDefault();
            }
            set {
                this.hiddenPointDistR1R2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HiddenPointDistR1R2Specified {
            get {
                return this.hiddenPointDistR1R2Field.HasValue;
            }
            set {
                if ((value == false)) {
                    this.hiddenPointDistR1R2Field = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double HiddenPointDistR1R3 {
            get {
                return this.hiddenPointDistR1R3Field.GetValueOrDefault();
            }
            set {
                this.hiddenPointDistR1R3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HiddenPointDistR1R3Specified {
            get {
                return this.hiddenPointDistR1R3Field.HasValue;
            }
            set {
                if ((value == false)) {
                    this.hiddenPointDistR1R3Field = null;
                }
            }
        }
    }
}

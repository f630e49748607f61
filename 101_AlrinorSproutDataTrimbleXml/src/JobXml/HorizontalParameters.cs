namespace Alrinor.Sprout.Data.TrimbleXml.JobXml {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class HorizontalParameters {
        
        private double originNorthField;
        
        private bool originNorthFieldSpecified;
        
        private double originEastField;
        
        private bool originEastFieldSpecified;
        
        private double translationNorthField;
        
        private bool translationNorthFieldSpecified;
        
        private double translationEastField;
        
        private bool translationEastFieldSpecified;
        
        private double rotationField;
        
        private bool rotationFieldSpecified;
        
        private double scaleFactorField;
        
        private bool scaleFactorFieldSpecified;
        
        private double translationNorthStandardErrorField;
        
        private bool translationNorthStandardErrorFieldSpecified;
        
        private double translationEastStandardErrorField;
        
        private bool translationEastStandardErrorFieldSpecified;
        
        private double rotationStandardErrorField;
        
        private bool rotationStandardErrorFieldSpecified;
        
        private double scaleFactorStandardErrorField;
        
        private bool scaleFactorStandardErrorFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double OriginNorth {
            get {
                return this.originNorthField;
            }
            set {
                this.originNorthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OriginNorthSpecified {
            get {
                return this.originNorthFieldSpecified;
            }
            set {
                this.originNorthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double OriginEast {
            get {
                return this.originEastField;
            }
            set {
                this.originEastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OriginEastSpecified {
            get {
                return this.originEastFieldSpecified;
            }
            set {
                this.originEastFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double TranslationNorth {
            get {
                return this.translationNorthField;
            }
            set {
                this.translationNorthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TranslationNorthSpecified {
            get {
                return this.translationNorthFieldSpecified;
            }
            set {
                this.translationNorthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double TranslationEast {
            get {
                return this.translationEastField;
            }
            set {
                this.translationEastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TranslationEastSpecified {
            get {
                return this.translationEastFieldSpecified;
            }
            set {
                this.translationEastFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Rotation {
            get {
                return this.rotationField;
            }
            set {
                this.rotationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RotationSpecified {
            get {
                return this.rotationFieldSpecified;
            }
            set {
                this.rotationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double ScaleFactor {
            get {
                return this.scaleFactorField;
            }
            set {
                this.scaleFactorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScaleFactorSpecified {
            get {
                return this.scaleFactorFieldSpecified;
            }
            set {
                this.scaleFactorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double TranslationNorthStandardError {
            get {
                return this.translationNorthStandardErrorField;
            }
            set {
                this.translationNorthStandardErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TranslationNorthStandardErrorSpecified {
            get {
                return this.translationNorthStandardErrorFieldSpecified;
            }
            set {
                this.translationNorthStandardErrorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double TranslationEastStandardError {
            get {
                return this.translationEastStandardErrorField;
            }
            set {
                this.translationEastStandardErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TranslationEastStandardErrorSpecified {
            get {
                return this.translationEastStandardErrorFieldSpecified;
            }
            set {
                this.translationEastStandardErrorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double RotationStandardError {
            get {
                return this.rotationStandardErrorField;
            }
            set {
                this.rotationStandardErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RotationStandardErrorSpecified {
            get {
                return this.rotationStandardErrorFieldSpecified;
            }
            set {
                this.rotationStandardErrorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double ScaleFactorStandardError {
            get {
                return this.scaleFactorStandardErrorField;
            }
            set {
                this.scaleFactorStandardErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScaleFactorStandardErrorSpecified {
            get {
                return this.scaleFactorStandardErrorFieldSpecified;
            }
            set {
                this.scaleFactorStandardErrorFieldSpecified = value;
            }
        }
    }
}

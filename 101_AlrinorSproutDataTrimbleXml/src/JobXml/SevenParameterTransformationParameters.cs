namespace Alrinor.Sprout.Data.TrimbleXml.JobXml {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class SevenParameterTransformationParameters {
        
        private double rotationXField;
        
        private bool rotationXFieldSpecified;
        
        private double rotationYField;
        
        private bool rotationYFieldSpecified;
        
        private double rotationZField;
        
        private bool rotationZFieldSpecified;
        
        private double translationXField;
        
        private bool translationXFieldSpecified;
        
        private double translationYField;
        
        private bool translationYFieldSpecified;
        
        private double translationZField;
        
        private bool translationZFieldSpecified;
        
        private double scaleFactorField;
        
        private bool scaleFactorFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double RotationX {
            get {
                return this.rotationXField;
            }
            set {
                this.rotationXField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RotationXSpecified {
            get {
                return this.rotationXFieldSpecified;
            }
            set {
                this.rotationXFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double RotationY {
            get {
                return this.rotationYField;
            }
            set {
                this.rotationYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RotationYSpecified {
            get {
                return this.rotationYFieldSpecified;
            }
            set {
                this.rotationYFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double RotationZ {
            get {
                return this.rotationZField;
            }
            set {
                this.rotationZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RotationZSpecified {
            get {
                return this.rotationZFieldSpecified;
            }
            set {
                this.rotationZFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double TranslationX {
            get {
                return this.translationXField;
            }
            set {
                this.translationXField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TranslationXSpecified {
            get {
                return this.translationXFieldSpecified;
            }
            set {
                this.translationXFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double TranslationY {
            get {
                return this.translationYField;
            }
            set {
                this.translationYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TranslationYSpecified {
            get {
                return this.translationYFieldSpecified;
            }
            set {
                this.translationYFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double TranslationZ {
            get {
                return this.translationZField;
            }
            set {
                this.translationZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TranslationZSpecified {
            get {
                return this.translationZFieldSpecified;
            }
            set {
                this.translationZFieldSpecified = value;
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
    }
}

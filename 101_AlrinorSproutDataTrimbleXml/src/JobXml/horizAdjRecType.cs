namespace Alrinor.Sprout.Data.TrimbleXml.JobXml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(horizAdjRecWithIDType))]
    public partial class horizAdjRecType {
        
        private horizAdjType typeField;
        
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
        
        private string[] notesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public horizAdjType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double OriginNorth {
            get {
                return this.originNorthField;
            }
            set {
                this.originNorthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OriginNorthSpecified {
            get {
                return this.originNorthFieldSpecified;
            }
            set {
                this.originNorthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double OriginEast {
            get {
                return this.originEastField;
            }
            set {
                this.originEastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OriginEastSpecified {
            get {
                return this.originEastFieldSpecified;
            }
            set {
                this.originEastFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double TranslationNorth {
            get {
                return this.translationNorthField;
            }
            set {
                this.translationNorthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TranslationNorthSpecified {
            get {
                return this.translationNorthFieldSpecified;
            }
            set {
                this.translationNorthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double TranslationEast {
            get {
                return this.translationEastField;
            }
            set {
                this.translationEastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TranslationEastSpecified {
            get {
                return this.translationEastFieldSpecified;
            }
            set {
                this.translationEastFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Rotation {
            get {
                return this.rotationField;
            }
            set {
                this.rotationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RotationSpecified {
            get {
                return this.rotationFieldSpecified;
            }
            set {
                this.rotationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double ScaleFactor {
            get {
                return this.scaleFactorField;
            }
            set {
                this.scaleFactorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScaleFactorSpecified {
            get {
                return this.scaleFactorFieldSpecified;
            }
            set {
                this.scaleFactorFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Note", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public string[] Notes {
            get {
                return this.notesField;
            }
            set {
                this.notesField = value;
            }
        }

        public bool TypeSpecified {
            get {
                return !object.Equals(this.typeField, null);
            }
        }

        public bool NotesSpecified {
            get {
                return !object.Equals(this.notesField, null);
            }
        }
    }
}

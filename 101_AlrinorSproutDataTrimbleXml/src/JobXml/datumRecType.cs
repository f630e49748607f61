namespace Alrinor.Sprout.Data.TrimbleXml.JobXml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(datumRecWithIDType))]
    public partial class datumRecType {
        
        private datumType typeField;
        
        private string directionField;
        
        private string gridNameField;
        
        private string earthRadiusField;
        
        private string flatteningField;
        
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
        
        private double scaleField;
        
        private bool scaleFieldSpecified;
        
        private string[] notesField;
        
        public datumRecType() {
            this.directionField = "WGS84ToLocal";
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public datumType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GridName {
            get {
                return this.gridNameField;
            }
            set {
                this.gridNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string EarthRadius {
            get {
                return this.earthRadiusField;
            }
            set {
                this.earthRadiusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Flattening {
            get {
                return this.flatteningField;
            }
            set {
                this.flatteningField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double RotationX {
            get {
                return this.rotationXField;
            }
            set {
                this.rotationXField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RotationXSpecified {
            get {
                return this.rotationXFieldSpecified;
            }
            set {
                this.rotationXFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double RotationY {
            get {
                return this.rotationYField;
            }
            set {
                this.rotationYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RotationYSpecified {
            get {
                return this.rotationYFieldSpecified;
            }
            set {
                this.rotationYFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double RotationZ {
            get {
                return this.rotationZField;
            }
            set {
                this.rotationZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RotationZSpecified {
            get {
                return this.rotationZFieldSpecified;
            }
            set {
                this.rotationZFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double TranslationX {
            get {
                return this.translationXField;
            }
            set {
                this.translationXField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TranslationXSpecified {
            get {
                return this.translationXFieldSpecified;
            }
            set {
                this.translationXFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double TranslationY {
            get {
                return this.translationYField;
            }
            set {
                this.translationYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TranslationYSpecified {
            get {
                return this.translationYFieldSpecified;
            }
            set {
                this.translationYFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double TranslationZ {
            get {
                return this.translationZField;
            }
            set {
                this.translationZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TranslationZSpecified {
            get {
                return this.translationZFieldSpecified;
            }
            set {
                this.translationZFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Scale {
            get {
                return this.scaleField;
            }
            set {
                this.scaleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScaleSpecified {
            get {
                return this.scaleFieldSpecified;
            }
            set {
                this.scaleFieldSpecified = value;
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

        public bool DirectionSpecified {
            get {
                return !object.Equals(this.directionField, null);
            }
        }

        public bool GridNameSpecified {
            get {
                return !object.Equals(this.gridNameField, null);
            }
        }

        public bool EarthRadiusSpecified {
            get {
                return !object.Equals(this.earthRadiusField, null);
            }
        }

        public bool FlatteningSpecified {
            get {
                return !object.Equals(this.flatteningField, null);
            }
        }

        public bool NotesSpecified {
            get {
                return !object.Equals(this.notesField, null);
            }
        }
    }
}

namespace Alrinor.Sprout.Data.TrimbleXml.JobXml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class LocalSite {
        
        private localSiteType typeField;
        
        private string projectLocationLatitudeField;
        
        private string projectLocationLongitudeField;
        
        private string projectLocationHeightField;
        
        private string groundScaleFactorField;
        
        private string northingOffsetField;
        
        private string eastingOffsetField;
        
        private string projectionOriginNorthingDeltaField;
        
        private string projectionOriginEastingDeltaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public localSiteType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ProjectLocationLatitude {
            get {
                return this.projectLocationLatitudeField;
            }
            set {
                this.projectLocationLatitudeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ProjectLocationLongitude {
            get {
                return this.projectLocationLongitudeField;
            }
            set {
                this.projectLocationLongitudeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ProjectLocationHeight {
            get {
                return this.projectLocationHeightField;
            }
            set {
                this.projectLocationHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GroundScaleFactor {
            get {
                return this.groundScaleFactorField;
            }
            set {
                this.groundScaleFactorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NorthingOffset {
            get {
                return this.northingOffsetField;
            }
            set {
                this.northingOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string EastingOffset {
            get {
                return this.eastingOffsetField;
            }
            set {
                this.eastingOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ProjectionOriginNorthingDelta {
            get {
                return this.projectionOriginNorthingDeltaField;
            }
            set {
                this.projectionOriginNorthingDeltaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ProjectionOriginEastingDelta {
            get {
                return this.projectionOriginEastingDeltaField;
            }
            set {
                this.projectionOriginEastingDeltaField = value;
            }
        }

        public bool TypeSpecified {
            get {
                return !object.Equals(this.typeField, null);
            }
        }

        public bool ProjectLocationLatitudeSpecified {
            get {
                return !object.Equals(this.projectLocationLatitudeField, null);
            }
        }

        public bool ProjectLocationLongitudeSpecified {
            get {
                return !object.Equals(this.projectLocationLongitudeField, null);
            }
        }

        public bool ProjectLocationHeightSpecified {
            get {
                return !object.Equals(this.projectLocationHeightField, null);
            }
        }

        public bool GroundScaleFactorSpecified {
            get {
                return !object.Equals(this.groundScaleFactorField, null);
            }
        }

        public bool NorthingOffsetSpecified {
            get {
                return !object.Equals(this.northingOffsetField, null);
            }
        }

        public bool EastingOffsetSpecified {
            get {
                return !object.Equals(this.eastingOffsetField, null);
            }
        }

        public bool ProjectionOriginNorthingDeltaSpecified {
            get {
                return !object.Equals(this.projectionOriginNorthingDeltaField, null);
            }
        }

        public bool ProjectionOriginEastingDeltaSpecified {
            get {
                return !object.Equals(this.projectionOriginEastingDeltaField, null);
            }
        }
    }
}

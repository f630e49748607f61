namespace Alrinor.Sprout.Data.TrimbleXml.JobXml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class ProjectionRecord {
        
        private Projection projectionField;
        
        private LocalSite localSiteField;
        
        private string[] notesField;
        
        private string idField;
        
        private System.DateTime timeStampField;
        
        /// <remarks/>
        public Projection Projection {
            get {
                return this.projectionField;
            }
            set {
                this.projectionField = value;
            }
        }
        
        /// <remarks/>
        public LocalSite LocalSite {
            get {
                return this.localSiteField;
            }
            set {
                this.localSiteField = value;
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }

        public bool ProjectionSpecified {
            get {
                return !object.Equals(this.projectionField, null);
            }
        }

        public bool LocalSiteSpecified {
            get {
                return !object.Equals(this.localSiteField, null);
            }
        }

        public bool NotesSpecified {
            get {
                return !object.Equals(this.notesField, null);
            }
        }

        public bool TimeStampSpecified {
            get {
                return !object.Equals(this.timeStampField, null);
            }
        }
    }
}

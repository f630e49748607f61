namespace Alrinor.Sprout.Data.TrimbleXml.JobXml {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class localGridPosType {
        
        private string northField;
        
        private string eastField;
        
        private string elevationField;
        
        private string referenceTransformationField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string North {
            get {
                return this.northField;
            }
            set {
                this.northField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string East {
            get {
                return this.eastField;
            }
            set {
                this.eastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Elevation {
            get {
                return this.elevationField;
            }
            set {
                this.elevationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReferenceTransformation {
            get {
                return this.referenceTransformationField;
            }
            set {
                this.referenceTransformationField = value;
            }
        }
        
        public bool NorthSpecified {
            get {
                return !object.Equals(this.northField, null);
            }
        }
        
        public bool EastSpecified {
            get {
                return !object.Equals(this.eastField, null);
            }
        }
        
        public bool ElevationSpecified {
            get {
                return !object.Equals(this.elevationField, null);
            }
        }
        
        public bool ReferenceTransformationSpecified {
            get {
                return !object.Equals(this.referenceTransformationField, null);
            }
        }
    }
}

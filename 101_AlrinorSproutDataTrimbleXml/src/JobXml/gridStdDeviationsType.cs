namespace Alrinor.Sprout.Data.TrimbleXml.JobXml {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class gridStdDeviationsType {
        
        private string northStandardDeviationField;
        
        private string eastStandardDeviationField;
        
        private string elevationStandardDeviationField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NorthStandardDeviation {
            get {
                return this.northStandardDeviationField;
            }
            set {
                this.northStandardDeviationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string EastStandardDeviation {
            get {
                return this.eastStandardDeviationField;
            }
            set {
                this.eastStandardDeviationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ElevationStandardDeviation {
            get {
                return this.elevationStandardDeviationField;
            }
            set {
                this.elevationStandardDeviationField = value;
            }
        }
        
        public bool NorthStandardDeviationSpecified {
            get {
                return !object.Equals(this.northStandardDeviationField, null);
            }
        }
        
        public bool EastStandardDeviationSpecified {
            get {
                return !object.Equals(this.eastStandardDeviationField, null);
            }
        }
        
        public bool ElevationStandardDeviationSpecified {
            get {
                return !object.Equals(this.elevationStandardDeviationField, null);
            }
        }
    }
}

namespace Alrinor.Sprout.Data.TrimbleXml.JobXml {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class polarType {
        
        private string azimuthField;
        
        private string horizontalDistanceField;
        
        private string verticalDistanceField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Azimuth {
            get {
                return this.azimuthField;
            }
            set {
                this.azimuthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HorizontalDistance {
            get {
                return this.horizontalDistanceField;
            }
            set {
                this.horizontalDistanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VerticalDistance {
            get {
                return this.verticalDistanceField;
            }
            set {
                this.verticalDistanceField = value;
            }
        }
        
        public bool AzimuthSpecified {
            get {
                return !object.Equals(this.azimuthField, null);
            }
        }
        
        public bool HorizontalDistanceSpecified {
            get {
                return !object.Equals(this.horizontalDistanceField, null);
            }
        }
        
        public bool VerticalDistanceSpecified {
            get {
                return !object.Equals(this.verticalDistanceField, null);
            }
        }
    }
}

namespace Alrinor.Sprout.Data.TrimbleXml.JobXml {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class HelmertTransformationParameters {
        
        private HorizontalParameters horizontalParametersField;
        
        private VerticalParameters verticalParametersField;
        
        public HorizontalParameters HorizontalParameters {
            get {
                return this.horizontalParametersField;
            }
            set {
                this.horizontalParametersField = value;
            }
        }
        
        public VerticalParameters VerticalParameters {
            get {
                return this.verticalParametersField;
            }
            set {
                this.verticalParametersField = value;
            }
        }
        
        public bool HorizontalParametersSpecified {
            get {
                return !object.Equals(this.horizontalParametersField, null);
            }
        }
        
        public bool VerticalParametersSpecified {
            get {
                return !object.Equals(this.verticalParametersField, null);
            }
        }
    }
}

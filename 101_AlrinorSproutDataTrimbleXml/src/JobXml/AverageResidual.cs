namespace Alrinor.Sprout.Data.TrimbleXml.JobXml {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class AverageResidual {
        
        private string observationIDField;
        
        private booleanType includedInAverageComputationField;
        
        private gridDeltaType gridResidualField;
        
        private AngleResidual angleResidualField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ObservationID {
            get {
                return this.observationIDField;
            }
            set {
                this.observationIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType IncludedInAverageComputation {
            get {
                return this.includedInAverageComputationField;
            }
            set {
                this.includedInAverageComputationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public gridDeltaType GridResidual {
            get {
                return this.gridResidualField;
            }
            set {
                this.gridResidualField = value;
            }
        }
        
        public AngleResidual AngleResidual {
            get {
                return this.angleResidualField;
            }
            set {
                this.angleResidualField = value;
            }
        }
        
        public bool ObservationIDSpecified {
            get {
                return !object.Equals(this.observationIDField, null);
            }
        }
        
        public bool IncludedInAverageComputationSpecified {
            get {
                return !object.Equals(this.includedInAverageComputationField, null);
            }
        }
        
        public bool GridResidualSpecified {
            get {
                return !object.Equals(this.gridResidualField, null);
            }
        }
        
        public bool AngleResidualSpecified {
            get {
                return !object.Equals(this.angleResidualField, null);
            }
        }
    }
}

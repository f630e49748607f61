namespace Alrinor.Sprout.Data.TrimbleXml.JobXml {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class HelmertTransformationDefinition {
        
        private HelmertTransformationParameters helmertTransformationParametersField;
        
        private PointPair[] pointPairsField;
        
        public HelmertTransformationParameters HelmertTransformationParameters {
            get {
                return this.helmertTransformationParametersField;
            }
            set {
                this.helmertTransformationParametersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("PointPair", IsNullable=false)]
        public PointPair[] PointPairs {
            get {
                return this.pointPairsField;
            }
            set {
                this.pointPairsField = value;
            }
        }
        
        public bool HelmertTransformationParametersSpecified {
            get {
                return !object.Equals(this.helmertTransformationParametersField, null);
            }
        }
        
        public bool PointPairsSpecified {
            get {
                return !object.Equals(this.pointPairsField, null);
            }
        }
    }
}

namespace Alrinor.Sprout.Data.TrimbleXml.JobXml {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class IntegratedSurveyTarget {
        
        private double offsetFromCenterOfPrismToAntennaField;

        private bool offsetFromCenterOfPrismToAntennaFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double OffsetFromCenterOfPrismToAntenna {
            get {
                return this.offsetFromCenterOfPrismToAntennaField;
            }
            set {
                this.offsetFromCenterOfPrismToAntennaField = value;
                this.offsetFromCenterOfPrismToAntennaFieldSpecified = true;
            }
        }
        
        public bool OffsetFromCenterOfPrismToAntennaSpecified {
            get {
                return this.offsetFromCenterOfPrismToAntennaFieldSpecified;
            }
        }
    }
}

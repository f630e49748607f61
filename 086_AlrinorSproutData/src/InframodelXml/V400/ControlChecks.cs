namespace Alrinor.Sprout.Data.InframodelXml.V400 {
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public class ControlChecks {
        
        private object[] itemsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TestObservation", typeof(TestObservation), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("PointResults", typeof(PointResults), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ObservationGroup", typeof(ObservationGroup), Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
    }
}

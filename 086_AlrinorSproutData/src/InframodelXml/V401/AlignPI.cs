namespace Alrinor.Sprout.Data.InframodelXml.V401 {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class AlignPI {
        
        private object[] itemsField;
        
        [System.Xml.Serialization.XmlElementAttribute("Curve2", typeof(Curve2), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Curve1", typeof(Curve1), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ConnSpiral", typeof(ConnSpiral), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("OutSpiral", typeof(OutSpiral), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("InSpiral", typeof(InSpiral), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Station", typeof(double), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("PI", typeof(PointType), Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }

        public bool ItemsSpecified
        {
            get
            {
                return !object.Equals(itemsField, null);
            }
        }
    }
}

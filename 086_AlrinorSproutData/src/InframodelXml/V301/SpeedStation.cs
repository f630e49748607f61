namespace Alrinor.Sprout.Data.InframodelXml.V301 {
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    public class SpeedStation {
        
        private double stationField;
        
        private double speedField;
        
        private bool speedFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double station {
            get {
                return this.stationField;
            }
            set {
                this.stationField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double speed {
            get {
                return this.speedField;
            }
            set {
                this.speedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool speedSpecified {
            get {
                return this.speedFieldSpecified;
            }
            set {
                this.speedFieldSpecified = value;
            }
        }

        public bool stationSpecified {
            get {
                return !object.Equals(this.stationField, null);
            }
        }
    }
}

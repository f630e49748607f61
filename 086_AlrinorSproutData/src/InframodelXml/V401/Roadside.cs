#pragma warning disable 1591

namespace Alrinor.Sprout.Data.InframodelXml.V401 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class Roadside {
        
        private object[] itemsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ObstructionOffset", typeof(ObstructionOffset), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("RoadSign", typeof(RoadSign), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("DrivewayDensity", typeof(DrivewayDensity), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("BikeFacilities", typeof(BikeFacilities), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Ditch", typeof(Ditch), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("HazardRating", typeof(HazardRating), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature), Order=0)]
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
                return !(object.Equals(this.itemsField, null));
            }
        }
    }
}

#pragma warning restore 1591

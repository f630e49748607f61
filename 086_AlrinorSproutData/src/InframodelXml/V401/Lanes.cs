using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V401 {

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    [DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Lanes {
        
        private object[] itemsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ClimbLane", typeof(ClimbLane), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("OffsetLane", typeof(OffsetLane), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("PassingLane", typeof(PassingLane), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ThruLane", typeof(ThruLane), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("TurnLane", typeof(TurnLane), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("TwoWayLeftTurnLane", typeof(TwoWayLeftTurnLane), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("WideningLane", typeof(WideningLane), Order=0)]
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
                return ((object)(this.itemsField) != null);
            }
        }
    }
}

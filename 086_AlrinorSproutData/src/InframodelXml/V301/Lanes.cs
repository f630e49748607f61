/*
 * Collects the lane entries of an Inframodel 3.0.1 element into one array that XmlSerializer fills
 * in document order. The array mixes seven lane kinds with Feature elements.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V301
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public partial class Lanes {
        
        private object[] itemsField;
        
        /// <summary>
        /// Each XmlElement line maps one element name to one type, so adding a lane kind needs
        /// another line with Order=0. An entry whose runtime type is not listed makes serialization
        /// throw. Readers must test each entry's type, since lane kinds and features arrive
        /// interleaved.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("ClimbLane", typeof(ClimbLane), Order=0)]
        [global::System.Xml.Serialization.XmlElementAttribute("Feature", typeof(FeatureType), Order=0)]
        [global::System.Xml.Serialization.XmlElementAttribute("OffsetLane", typeof(OffsetLane), Order=0)]
        [global::System.Xml.Serialization.XmlElementAttribute("PassingLane", typeof(PassingLane), Order=0)]
        [global::System.Xml.Serialization.XmlElementAttribute("ThruLane", typeof(ThruLane), Order=0)]
        [global::System.Xml.Serialization.XmlElementAttribute("TurnLane", typeof(TurnLane), Order=0)]
        [global::System.Xml.Serialization.XmlElementAttribute("TwoWayLeftTurnLane", typeof(TwoWayLeftTurnLane), Order=0)]
        [global::System.Xml.Serialization.XmlElementAttribute("WideningLane", typeof(WideningLane), Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <summary>
        /// False only while Items is null; an empty array writes no lane elements.
        /// </summary>
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
    }
}

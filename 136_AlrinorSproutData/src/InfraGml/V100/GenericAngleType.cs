namespace Alrinor.Sprout.Data.InfraGml.V100 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/infragml/equipment/1.0")]
    [System.Xml.Serialization.XmlRootAttribute("GenericAngle", Namespace="http://www.opengis.net/infragml/equipment/1.0", IsNullable=false)]
    public class GenericAngleType : SurveySensorType {
        
        private Alrinor.Sprout.Data.Gml.V321.AngleType accuracyField;
        
        public GenericAngleType() {
            this.accuracyField = new Alrinor.Sprout.Data.Gml.V321.AngleType();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Alrinor.Sprout.Data.Gml.V321.AngleType accuracy {
            get {
                return this.accuracyField;
            }
            set {
                this.accuracyField = value;
            }
        }
    }
}

namespace Alrinor.Sprout.Data.LandXml.V10 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.0", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Roadside {
        
        private object[] itemsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BikeFacilities", typeof(BikeFacilities))]
        [System.Xml.Serialization.XmlElementAttribute("Ditch", typeof(Ditch))]
        [System.Xml.Serialization.XmlElementAttribute("DrivewayDensity", typeof(DrivewayDensity))]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature))]
        [System.Xml.Serialization.XmlElementAttribute("HazardRating", typeof(HazardRating))]
        [System.Xml.Serialization.XmlElementAttribute("ObstructionOffset", typeof(ObstructionOffset))]
        [System.Xml.Serialization.XmlElementAttribute("RoadSign", typeof(RoadSign))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
}

namespace Alrinor.Sprout.Data.LandXml.V11
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.1", IsNullable=false)]
    public class Roadside {
        
        private object[] itemsField;

        [System.Xml.Serialization.XmlElementAttribute("HazardRating", typeof(HazardRating))]
        [System.Xml.Serialization.XmlElementAttribute("RoadSign", typeof(RoadSign))]
        [System.Xml.Serialization.XmlElementAttribute("BikeFacilities", typeof(BikeFacilities))]
        [System.Xml.Serialization.XmlElementAttribute("Ditch", typeof(Ditch))]
        [System.Xml.Serialization.XmlElementAttribute("DrivewayDensity", typeof(DrivewayDensity))]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature))]
        [System.Xml.Serialization.XmlElementAttribute("ObstructionOffset", typeof(ObstructionOffset))]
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

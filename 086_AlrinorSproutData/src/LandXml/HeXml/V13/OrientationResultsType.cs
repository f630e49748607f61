namespace Alrinor.Sprout.Data.LandXml.HeXml.V13
{
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
    public class OrientationResultsType {
        
        private double stdDevHzOrientationField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stdDevHzOrientation {
            get { return this.stdDevHzOrientationField; }
            set { this.stdDevHzOrientationField = value; }
        }
    }
}

namespace Alrinor.Sprout.Data.LandXml.HeXml.V15
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public class CartesianCoordinateType {
        
        private double xField;

        private double yField;

        private double zField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double x {
            get {
                return this.xField;
            }
            set {
                this.xField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double y {
            get {
                return this.yField;
            }
            set {
                this.yField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double z {
            get {
                return this.zField;
            }
            set {
                this.zField = value;
            }
        }
    }
}

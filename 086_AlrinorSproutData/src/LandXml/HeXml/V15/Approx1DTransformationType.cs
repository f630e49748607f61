namespace Alrinor.Sprout.Data.LandXml.HeXml.V15
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public partial class Approx1DTransformationType {
        
        private double parAField;

        private double parBField;

        private double parCField;

        private double x0Field;

        private double y0Field;

        private HeightKindType heightKindField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double parA {
            get {
                return this.parAField;
            }
            set {
                this.parAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double parB {
            get {
                return this.parBField;
            }
            set {
                this.parBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double parC {
            get {
                return this.parCField;
            }
            set {
                this.parCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double X0 {
            get {
                return this.x0Field;
            }
            set {
                this.x0Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Y0 {
            get {
                return this.y0Field;
            }
            set {
                this.y0Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType heightKind {
            get {
                return this.heightKindField;
            }
            set {
                this.heightKindField = value;
            }
        }
    }
}

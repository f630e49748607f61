namespace Alrinor.Sprout.Data.LandXml.HeXml.V18 {
    using System.Xml.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=true)]
    public class Approx1DTransformationType {
        
        private double parAField;
        
        private double parBField;
        
        private double parCField;
        
        private double x0Field;
        
        private double y0Field;
        
        private HeightKindType heightKindField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double parA {
            get {
                return this.parAField;
            }
            set {
                this.parAField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double parB {
            get {
                return this.parBField;
            }
            set {
                this.parBField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double parC {
            get {
                return this.parCField;
            }
            set {
                this.parCField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double X0 {
            get {
                return this.x0Field;
            }
            set {
                this.x0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Y0 {
            get {
                return this.y0Field;
            }
            set {
                this.y0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType heightKind {
            get {
                return this.heightKindField;
            }
            set {
                this.heightKindField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string constant { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string northingOrGridOffset { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string heightScale { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double eastingOrLongOffset { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double northingOrLatOffset { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double a { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double b { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double aziMod { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tilt { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType coordinateSystemKind { get; set; }
    }
}

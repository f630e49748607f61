namespace Alrinor.Sprout.Data.LandXml.HeXml.V17 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
    public class HexagonLandXMLGeoRefImage {
        
        private Alrinor.Sprout.Data.LandXml.V12.DocFileRef docFileRefField;
        
        private double xSizeField;
        
        private double yRotField;
        
        private double xRotField;
        
        private double ySizeField;
        
        private double xCoordField;
        
        private double yCoordField;

        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2", Order=0)]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef DocFileRef {
            get {
                return this.docFileRefField;
            }
            set {
                this.docFileRefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double xSize {
            get {
                return this.xSizeField;
            }
            set {
                this.xSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double yRot {
            get {
                return this.yRotField;
            }
            set {
                this.yRotField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double xRot {
            get {
                return this.xRotField;
            }
            set {
                this.xRotField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ySize {
            get {
                return this.ySizeField;
            }
            set {
                this.ySizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double xCoord {
            get {
                return this.xCoordField;
            }
            set {
                this.xCoordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double yCoord {
            get {
                return this.yCoordField;
            }
            set {
                this.yCoordField = value;
            }
        }
    }
}

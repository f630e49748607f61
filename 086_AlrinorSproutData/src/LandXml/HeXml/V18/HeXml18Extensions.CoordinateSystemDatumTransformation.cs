namespace Alrinor.Sprout.Data.LandXml.HeXml.V18 {
    using System.Xml.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    public class HexagonLandXMLCoordinateSystemDatumTransformation {
        
        private HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformation helmert3DTransformationField;
        
        private string nameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformation Helmert3DTransformation {
            get {
                return this.helmert3DTransformationField;
            }
            set {
                this.helmert3DTransformationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("Item", Order=1)]
        public object Item { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Start", Order=2)]
        public HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformation Start { get; set; }
    }
}

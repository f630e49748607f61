namespace Alrinor.Sprout.Data.LandXml.HeXml.V18 {
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    public class HexagonLandXMLAlignments {
        
        private HexagonLandXMLAlignmentsAlignment[] alignmentField;
        private HexagonLandXMLAlignmentsRRStringLineLayer[] rRStringLineLayersField;

        private string nameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Alignment", Order=0)]
        public HexagonLandXMLAlignmentsAlignment[] Alignment {
            get {
                return this.alignmentField;
            }
            set {
                this.alignmentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("RRStringLineLayer", IsNullable=false)]
        public HexagonLandXMLAlignmentsRRStringLineLayer[] RRStringLineLayers {
            get {
                return this.rRStringLineLayersField;
            }
            set {
                this.rRStringLineLayersField = value;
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

        [System.Xml.Serialization.XmlElementAttribute("Items", Order=3)]
        public object[] Items { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Items1", Order=4)]
        public object[] Items1 { get; set; }
    }
}

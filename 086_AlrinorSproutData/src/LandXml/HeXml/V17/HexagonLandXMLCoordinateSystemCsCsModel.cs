namespace Alrinor.Sprout.Data.LandXml.HeXml.V17 {
    using System;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
    public class HexagonLandXMLCoordinateSystemCsCsModel {
        
        private DocFileRef docFileRefField;
        
        private string nameField;
        
        private CscsModelKindType csCsModelKindField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
        public DocFileRef DocFileRef {
            get {
                return this.docFileRefField;
            }
            set {
                this.docFileRefField = value;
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CscsModelKindType csCsModelKind {
            get {
                return this.csCsModelKindField;
            }
            set {
                this.csCsModelKindField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef Residuals { get; set; }
    }
}

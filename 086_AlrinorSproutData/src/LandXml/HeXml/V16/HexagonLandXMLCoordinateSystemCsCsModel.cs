namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
	using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    public class HexagonLandXMLCoordinateSystemCsCsModel {
		
        private Alrinor.Sprout.Data.LandXml.V12.DocFileRef docFileRefField;

        private string nameField;

        private CscsModelKindType csCsModelKindField;

		[System.Xml.Serialization.XmlElementAttribute(Order=0, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
		public Alrinor.Sprout.Data.LandXml.V12.DocFileRef DocFileRef {
            get {
                return this.docFileRefField;
            }
            set {
                this.docFileRefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CscsModelKindType csCsModelKind {
            get {
                return this.csCsModelKindField;
            }
            set {
                this.csCsModelKindField = value;
            }
        }

        private TransformationModelType modelTypeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TransformationModelType modelType {
            get {
                return this.modelTypeField;
            }
            set {
                this.modelTypeField = value;
            }
        }

        private Alrinor.Sprout.Data.LandXml.V12.DocFileRef csCsModelRefField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2", Order=1)]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef csCsModelRef {
            get {
                return this.csCsModelRefField;
            }
            set {
                this.csCsModelRefField = value;
            }
        }
    }
}

namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
	using System.Xml.Serialization;
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLPointAnnotations
    {
        private string annotation1Field;

        private string annotation2Field;

        private string annotation3Field;

        private string annotation4Field;

		[System.Xml.Serialization.XmlAttributeAttribute()]
        public string annotation1 {
            get {
                return this.annotation1Field;
            }
            set {
                this.annotation1Field = value;
            }
        }
		
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string annotation2 {
            get {
                return this.annotation2Field;
            }
            set {
                this.annotation2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string annotation3 {
            get {
                return this.annotation3Field;
            }
            set {
                this.annotation3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string annotation4 {
            get {
                return this.annotation4Field;
            }
            set {
                this.annotation4Field = value;
            }
        }

        private string descriptionField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }

        private string freeCodeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string freeCode {
            get {
                return this.freeCodeField;
            }
            set {
                this.freeCodeField = value;
            }
        }
    }
}

namespace Alrinor.Sprout.Data.LandXml.V11
{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [System.Serializable()]
    [XmlType(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.1")]
    [XmlRoot(Namespace = "http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.0.30319.233")]
    [System.ComponentModel.DesignerCategory("code")]
    public class Title
    {

        private string nameField;

        private string titleTypeField;

        private string[] textField;

        [XmlAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [XmlAttribute()]
        public string titleType
        {
            get
            {
                return this.titleTypeField;
            }
            set
            {
                this.titleTypeField = value;
            }
        }

        [XmlText()]
        public string[] Text
        {
            get
            {
                return this.textField;
            }
            set
            {
                this.textField = value;
            }
        }
    }
}

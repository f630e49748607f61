namespace Alrinor.Sprout.Data.LandXml.V11
{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [System.Serializable()]
    [XmlType(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.1")]
    [XmlRoot(Namespace = "http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.0.30319.233")]
    [System.ComponentModel.DesignerCategory("code")]
    public class AdministrativeArea
    {

        private string adminAreaTypeField;

        private string adminAreaNameField;

        private string adminAreaCodeField;

        private string[] pclRefField;

        [XmlAttribute()]
        public string adminAreaType
        {
            get
            {
                return this.adminAreaTypeField;
            }
            set
            {
                this.adminAreaTypeField = value;
            }
        }

        [XmlAttribute()]
        public string adminAreaName
        {
            get
            {
                return this.adminAreaNameField;
            }
            set
            {
                this.adminAreaNameField = value;
            }
        }

        [XmlAttribute()]
        public string adminAreaCode
        {
            get
            {
                return this.adminAreaCodeField;
            }
            set
            {
                this.adminAreaCodeField = value;
            }
        }

        [XmlAttribute()]
        public string[] pclRef
        {
            get
            {
                return this.pclRefField;
            }
            set
            {
                this.pclRefField = value;
            }
        }
    }
}

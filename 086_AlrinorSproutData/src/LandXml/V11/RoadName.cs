namespace Alrinor.Sprout.Data.LandXml.V11
{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [System.Serializable()]
    [XmlType(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.1")]
    [XmlRoot(Namespace = "http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.0.30319.233")]
    [System.ComponentModel.DesignerCategory("code")]
    public class RoadName
    {

        private string roadNameTypeField;

        private string roadNameField;

        private string roadNameSuffixField;

        private string roadTypeField;

        private string[] pclRefField;

        [XmlAttribute()]
        public string roadNameType
        {
            get
            {
                return this.roadNameTypeField;
            }
            set
            {
                this.roadNameTypeField = value;
            }
        }

        [XmlAttribute()]
        public string roadName
        {
            get
            {
                return this.roadNameField;
            }
            set
            {
                this.roadNameField = value;
            }
        }

        [XmlAttribute()]
        public string roadNameSuffix
        {
            get
            {
                return this.roadNameSuffixField;
            }
            set
            {
                this.roadNameSuffixField = value;
            }
        }

        [XmlAttribute()]
        public string roadType
        {
            get
            {
                return this.roadTypeField;
            }
            set
            {
                this.roadTypeField = value;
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

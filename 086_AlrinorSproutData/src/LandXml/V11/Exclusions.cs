namespace Alrinor.Sprout.Data.LandXml.V11
{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [System.Serializable()]
    [XmlType(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.1")]
    [XmlRoot(Namespace = "http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.0.30319.233")]
    [System.ComponentModel.DesignerCategory("code")]
    public class Exclusions
    {

        private string exclusionTypeField;

        private double areaField;

        private string[] textField;

        [XmlAttribute()]
        public string exclusionType
        {
            get
            {
                return this.exclusionTypeField;
            }
            set
            {
                this.exclusionTypeField = value;
            }
        }

        [XmlAttribute()]
        public double area
        {
            get
            {
                return this.areaField;
            }
            set
            {
                this.areaField = value;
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

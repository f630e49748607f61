namespace Alrinor.Sprout.Data.LandXml.V11
{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [System.Serializable()]
    [XmlType(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.1")]
    [XmlRoot(Namespace = "http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.0.30319.233")]
    [System.ComponentModel.DesignerCategory("code")]
    public class ComplexName
    {

        private string descField;

        private int priorityField;

        private bool priorityFieldSpecified;

        [XmlAttribute()]
        public string desc
        {
            get
            {
                return this.descField;
            }
            set
            {
                this.descField = value;
            }
        }

        [XmlAttribute()]
        public int priority
        {
            get
            {
                return this.priorityField;
            }
            set
            {
                this.priorityField = value;
            }
        }

        [XmlIgnore()]
        public bool prioritySpecified
        {
            get
            {
                return this.priorityFieldSpecified;
            }
            set
            {
                this.priorityFieldSpecified = value;
            }
        }
    }
}

namespace Alrinor.Sprout.Data.LandXml.V11
{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [System.Serializable()]
    [XmlType(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.1")]
    [XmlRoot(Namespace = "http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.0.30319.233")]
    [System.ComponentModel.DesignerCategory("code")]
    public class AddressPoint : PointType
    {

        private string addressPointTypeField;

        [XmlAttribute()]
        public string addressPointType
        {
            get
            {
                return this.addressPointTypeField;
            }
            set
            {
                this.addressPointTypeField = value;
            }
        }
    }
}

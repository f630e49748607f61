using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [DesignerCategory("code")]
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    public partial class CodeAttributesTypeRealRealChoiceListRealList
    {
        private double realListValueField;

        private bool realListValueFieldSpecified;

        [XmlAttribute]
        public double realListValue
        {
            get
            {
                return realListValueField;
            }
            set
            {
                realListValueField = value;
            }
        }

        [XmlIgnore]
        public bool realListValueSpecified
        {
            get
            {
                return realListValueFieldSpecified;
            }
            set
            {
                realListValueFieldSpecified = value;
            }
        }
    }
}

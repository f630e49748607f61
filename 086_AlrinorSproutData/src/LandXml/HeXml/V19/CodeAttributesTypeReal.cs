using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DesignerCategory("code")]
    [Serializable]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    public partial class CodeAttributesTypeReal
    {
        private object itemField;

        private double realDefaultValueField;

        private bool realDefaultValueFieldSpecified;

        [XmlElement("realChoiceList", typeof(CodeAttributesTypeRealRealChoiceList), Order = 0)]
        [XmlElement("realRange", typeof(CodeAttributesTypeRealRealRange), Order = 0)]
        public object Item
        {
            get
            {
                return itemField;
            }
            set
            {
                itemField = value;
            }
        }

        [XmlAttribute]
        public double realDefaultValue
        {
            get
            {
                return realDefaultValueField;
            }
            set
            {
                realDefaultValueField = value;
            }
        }

        [XmlIgnore]
        public bool realDefaultValueSpecified
        {
            get
            {
                return realDefaultValueFieldSpecified;
            }
            set
            {
                realDefaultValueFieldSpecified = value;
            }
        }
    }
}

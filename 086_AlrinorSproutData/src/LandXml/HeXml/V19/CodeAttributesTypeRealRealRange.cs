using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DesignerCategory("code")]
    public class CodeAttributesTypeRealRealRange
    {
        private double realRangeFromField;

        private bool realRangeFromFieldSpecified;

        private double realRangeToField;

        private bool realRangeToFieldSpecified;

        [XmlAttribute]
        public double realRangeFrom
        {
            get
            {
                return realRangeFromField;
            }
            set
            {
                realRangeFromField = value;
            }
        }

        [XmlIgnore]
        public bool realRangeFromSpecified
        {
            get
            {
                return realRangeFromFieldSpecified;
            }
            set
            {
                realRangeFromFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double realRangeTo
        {
            get
            {
                return realRangeToField;
            }
            set
            {
                realRangeToField = value;
            }
        }

        [XmlIgnore]
        public bool realRangeToSpecified
        {
            get
            {
                return realRangeToFieldSpecified;
            }
            set
            {
                realRangeToFieldSpecified = value;
            }
        }
    }
}

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [Serializable]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = false)]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    public partial class HexagonLandXMLAlignmentsAlignmentDisplayAttributes
    {
        private string lineNameField;

        private string lineColorField;

        private string lineWidthField;

        private LineStyleType lineStyleField;

        [XmlAttribute]

        public string lineName
        {
            get
            {
                return this.lineNameField;
            }
            set
            {
                this.lineNameField = value;
            }
        }

        [XmlAttribute]

        public string lineColor
        {
            get
            {
                return this.lineColorField;
            }
            set
            {
                this.lineColorField = value;
            }
        }

        [XmlAttribute(DataType = "integer")]

        public string lineWidth
        {
            get
            {
                return this.lineWidthField;
            }
            set
            {
                this.lineWidthField = value;
            }
        }

        [XmlAttribute]

        public LineStyleType lineStyle
        {
            get
            {
                return this.lineStyleField;
            }
            set
            {
                this.lineStyleField = value;
            }
        }
    }
}

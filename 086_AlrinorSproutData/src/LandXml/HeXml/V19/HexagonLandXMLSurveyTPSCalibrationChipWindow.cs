using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = false)]
    [DesignerCategory("code")]
    public partial class HexagonLandXMLSurveyTPSCalibrationChipWindow
    {
        private string uniqueIDField;
        private string xpositionField;
        private string ypositionField;
        private string chipWindowWidthField;
        private string chipWindowHeightField;

        [XmlAttribute]
        public string uniqueID
        {
            get
            {
                return this.uniqueIDField;
            }
            set
            {
                this.uniqueIDField = value;
            }
        }

        [XmlAttribute(DataType = "integer")]
        public string Xposition
        {
            get
            {
                return this.xpositionField;
            }
            set
            {
                this.xpositionField = value;
            }
        }

        [XmlAttribute(DataType = "integer")]
        public string Yposition
        {
            get
            {
                return this.ypositionField;
            }
            set
            {
                this.ypositionField = value;
            }
        }

        [XmlAttribute(DataType = "integer")]
        public string ChipWindowWidth
        {
            get
            {
                return this.chipWindowWidthField;
            }
            set
            {
                this.chipWindowWidthField = value;
            }
        }

        [XmlAttribute(DataType = "integer")]
        public string ChipWindowHeight
        {
            get
            {
                return this.chipWindowHeightField;
            }
            set
            {
                this.chipWindowHeightField = value;
            }
        }
    }
}

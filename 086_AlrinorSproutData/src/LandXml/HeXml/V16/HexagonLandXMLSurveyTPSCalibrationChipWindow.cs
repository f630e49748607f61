using System.ComponentModel;
using System.Xml.Serialization;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{

    /// <remarks />
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLSurveyTPSCalibrationChipWindow
    {

        private string uniqueIDField;

        private string xpositionField;

        private string ypositionField;

        private string chipWindowWidthField;

        private string chipWindowHeightField;

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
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

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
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

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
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

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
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

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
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

        private string idField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        private string xAnchorField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string XAnchor {
            get {
                return this.xAnchorField;
            }
            set {
                this.xAnchorField = value;
            }
        }

        private string yAnchorField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string YAnchor {
            get {
                return this.yAnchorField;
            }
            set {
                this.yAnchorField = value;
            }
        }

        private string heightField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }

        private string widthField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
    }
}

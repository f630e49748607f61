using System;
using Alrinor.Sprout.Data.LandXml.V12;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = true)]
    public class TPSImage
    {

        private DocFileRef docFileRefField;

        private TPSImageExteriorOrientation exteriorOrientationField;

        private string uniqueIDField;

        private string interiorOrientField;

        private string cameraCalibField;

        private string chipWindowField;

        private double horizAngleField;

        private bool horizAngleFieldSpecified;

        private double zenithAngleField;

        private bool zenithAngleFieldSpecified;

        private double inclinationLengthField;

        private double inclinationCrossField;

        private string widthField;

        private string heightField;

        private ImageDimensionType dimensionField;

        private string whiteBalanceField;

        private string exposureTimeField;

        private string apertureSizeField;

        [System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.landxml.org/schema/LandXML-1.2", Order = 0)]
        public DocFileRef DocFileRef
        {
            get
            {
                return this.docFileRefField;
            }
            set
            {
                this.docFileRefField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public TPSImageExteriorOrientation ExteriorOrientation
        {
            get
            {
                return this.exteriorOrientationField;
            }
            set
            {
                this.exteriorOrientationField = value;
            }
        }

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

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string InteriorOrient
        {
            get
            {
                return this.interiorOrientField;
            }
            set
            {
                this.interiorOrientField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CameraCalib
        {
            get
            {
                return this.cameraCalibField;
            }
            set
            {
                this.cameraCalibField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ChipWindow
        {
            get
            {
                return this.chipWindowField;
            }
            set
            {
                this.chipWindowField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double horizAngle
        {
            get
            {
                return this.horizAngleField;
            }
            set
            {
                this.horizAngleField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizAngleSpecified
        {
            get
            {
                return this.horizAngleFieldSpecified;
            }
            set
            {
                this.horizAngleFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double zenithAngle
        {
            get
            {
                return this.zenithAngleField;
            }
            set
            {
                this.zenithAngleField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zenithAngleSpecified
        {
            get
            {
                return this.zenithAngleFieldSpecified;
            }
            set
            {
                this.zenithAngleFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double InclinationLength
        {
            get
            {
                return this.inclinationLengthField;
            }
            set
            {
                this.inclinationLengthField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double InclinationCross
        {
            get
            {
                return this.inclinationCrossField;
            }
            set
            {
                this.inclinationCrossField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string Width
        {
            get
            {
                return this.widthField;
            }
            set
            {
                this.widthField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string Height
        {
            get
            {
                return this.heightField;
            }
            set
            {
                this.heightField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ImageDimensionType Dimension
        {
            get
            {
                return this.dimensionField;
            }
            set
            {
                this.dimensionField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string WhiteBalance
        {
            get
            {
                return this.whiteBalanceField;
            }
            set
            {
                this.whiteBalanceField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ExposureTime
        {
            get
            {
                return this.exposureTimeField;
            }
            set
            {
                this.exposureTimeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ApertureSize
        {
            get
            {
                return this.apertureSizeField;
            }
            set
            {
                this.apertureSizeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string InteriorOrientation { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string chipWindow { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool exposureSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inclAngleSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public object Item { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string index { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string imageCount { get; set; }
    }
}

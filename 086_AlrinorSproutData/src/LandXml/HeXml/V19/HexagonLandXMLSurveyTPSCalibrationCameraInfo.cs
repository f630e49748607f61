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
    public partial class HexagonLandXMLSurveyTPSCalibrationCameraInfo
    {
        private string cameraTypeField;
        private string uniqueIDField;
        private bool autoFocusField;
        private bool autoFocusFieldSpecified;
        private string cameraModelField;
        private double pixelSizeField;
        private double pixelScaleField;
        private string chipDimensionWidthField;
        private string chipDimensionHeightField;
        private double projectionCenterXField;
        private double projectionCenterYField;
        private double projectionCenterZField;
        private double phiField;
        private double thetaField;
        private double kappaField;
        private double distortionK1Field;
        private double distortionK2Field;
        private string chipWindowField;

        [XmlAttribute]
        public string CameraType
        {
            get
            {
                return this.cameraTypeField;
            }
            set
            {
                this.cameraTypeField = value;
            }
        }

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

        [XmlAttribute]
        public bool AutoFocus
        {
            get
            {
                return this.autoFocusField;
            }
            set
            {
                this.autoFocusField = value;
            }
        }

        [XmlIgnore]
        public bool AutoFocusSpecified
        {
            get
            {
                return this.autoFocusFieldSpecified;
            }
            set
            {
                this.autoFocusFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public string CameraModel
        {
            get
            {
                return this.cameraModelField;
            }
            set
            {
                this.cameraModelField = value;
            }
        }

        [XmlAttribute]
        public double PixelSize
        {
            get
            {
                return this.pixelSizeField;
            }
            set
            {
                this.pixelSizeField = value;
            }
        }

        [XmlAttribute]
        public double PixelScale
        {
            get
            {
                return this.pixelScaleField;
            }
            set
            {
                this.pixelScaleField = value;
            }
        }

        [XmlAttribute(DataType = "integer")]
        public string ChipDimensionWidth
        {
            get
            {
                return this.chipDimensionWidthField;
            }
            set
            {
                this.chipDimensionWidthField = value;
            }
        }

        [XmlAttribute(DataType = "integer")]
        public string ChipDimensionHeight
        {
            get
            {
                return this.chipDimensionHeightField;
            }
            set
            {
                this.chipDimensionHeightField = value;
            }
        }

        [XmlAttribute]
        public double ProjectionCenterX
        {
            get
            {
                return this.projectionCenterXField;
            }
            set
            {
                this.projectionCenterXField = value;
            }
        }

        [XmlAttribute]
        public double ProjectionCenterY
        {
            get
            {
                return this.projectionCenterYField;
            }
            set
            {
                this.projectionCenterYField = value;
            }
        }

        [XmlAttribute]
        public double ProjectionCenterZ
        {
            get
            {
                return this.projectionCenterZField;
            }
            set
            {
                this.projectionCenterZField = value;
            }
        }

        [XmlAttribute]
        public double Phi
        {
            get
            {
                return this.phiField;
            }
            set
            {
                this.phiField = value;
            }
        }

        [XmlAttribute]
        public double Theta
        {
            get
            {
                return this.thetaField;
            }
            set
            {
                this.thetaField = value;
            }
        }

        [XmlAttribute]
        public double Kappa
        {
            get
            {
                return this.kappaField;
            }
            set
            {
                this.kappaField = value;
            }
        }

        [XmlAttribute]
        public double DistortionK1
        {
            get
            {
                return this.distortionK1Field;
            }
            set
            {
                this.distortionK1Field = value;
            }
        }

        [XmlAttribute]
        public double DistortionK2
        {
            get
            {
                return this.distortionK2Field;
            }
            set
            {
                this.distortionK2Field = value;
            }
        }

        [XmlAttribute(DataType = "integer")]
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
    }
}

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
    public class HexagonLandXMLSurveyTPSCalibrationCameraInfo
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

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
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
        [System.Xml.Serialization.XmlAttributeAttribute()]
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

        /// <remarks />
        [System.Xml.Serialization.XmlIgnoreAttribute()]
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

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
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

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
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

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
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

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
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

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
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

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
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

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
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

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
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

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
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

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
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

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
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

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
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

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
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

        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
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

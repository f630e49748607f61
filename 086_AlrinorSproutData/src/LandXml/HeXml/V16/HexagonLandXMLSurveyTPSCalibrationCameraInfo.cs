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

        private double cameraIdField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CameraId {
            get {
                return this.cameraIdField;
            }
            set {
                this.cameraIdField = value;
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

        private double nominalSystemConstantField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double NominalSystemConstant {
            get {
                return this.nominalSystemConstantField;
            }
            set {
                this.nominalSystemConstantField = value;
            }
        }

        private string descriptionField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }

        private double posXField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double PosX {
            get {
                return this.posXField;
            }
            set {
                this.posXField = value;
            }
        }

        private double posYField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double PosY {
            get {
                return this.posYField;
            }
            set {
                this.posYField = value;
            }
        }

        private double posZField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double PosZ {
            get {
                return this.posZField;
            }
            set {
                this.posZField = value;
            }
        }

        private double yPixelScaleField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double YPixelScale {
            get {
                return this.yPixelScaleField;
            }
            set {
                this.yPixelScaleField = value;
            }
        }

        private string orgObjectField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string orgObject {
            get {
                return this.orgObjectField;
            }
            set {
                this.orgObjectField = value;
            }
        }

        private double omegaField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Omega {
            get {
                return this.omegaField;
            }
            set {
                this.omegaField = value;
            }
        }
    }
}

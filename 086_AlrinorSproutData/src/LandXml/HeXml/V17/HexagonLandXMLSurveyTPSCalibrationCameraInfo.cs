namespace Alrinor.Sprout.Data.LandXml.HeXml.V17 {
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
    public class HexagonLandXMLSurveyTPSCalibrationCameraInfo {
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CameraType {
            get {
                return this.cameraTypeField;
            }
            set {
                this.cameraTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uniqueID {
            get {
                return this.uniqueIDField;
            }
            set {
                this.uniqueIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool AutoFocus {
            get {
                return this.autoFocusField;
            }
            set {
                this.autoFocusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoFocusSpecified {
            get {
                return this.autoFocusFieldSpecified;
            }
            set {
                this.autoFocusFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CameraModel {
            get {
                return this.cameraModelField;
            }
            set {
                this.cameraModelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double PixelSize {
            get {
                return this.pixelSizeField;
            }
            set {
                this.pixelSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double PixelScale {
            get {
                return this.pixelScaleField;
            }
            set {
                this.pixelScaleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ChipDimensionWidth {
            get {
                return this.chipDimensionWidthField;
            }
            set {
                this.chipDimensionWidthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ChipDimensionHeight {
            get {
                return this.chipDimensionHeightField;
            }
            set {
                this.chipDimensionHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ProjectionCenterX {
            get {
                return this.projectionCenterXField;
            }
            set {
                this.projectionCenterXField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ProjectionCenterY {
            get {
                return this.projectionCenterYField;
            }
            set {
                this.projectionCenterYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ProjectionCenterZ {
            get {
                return this.projectionCenterZField;
            }
            set {
                this.projectionCenterZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Phi {
            get {
                return this.phiField;
            }
            set {
                this.phiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Theta {
            get {
                return this.thetaField;
            }
            set {
                this.thetaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Kappa {
            get {
                return this.kappaField;
            }
            set {
                this.kappaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DistortionK1 {
            get {
                return this.distortionK1Field;
            }
            set {
                this.distortionK1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DistortionK2 {
            get {
                return this.distortionK2Field;
            }
            set {
                this.distortionK2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ChipWindow {
            get {
                return this.chipWindowField;
            }
            set {
                this.chipWindowField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uid { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Height { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Width { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ImageWidth { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ImageHeight { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double K2 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double AspectRatio { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ProjectionCenterDistance { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string serialNumber { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double XPixelSize { get; set; }
    }
}

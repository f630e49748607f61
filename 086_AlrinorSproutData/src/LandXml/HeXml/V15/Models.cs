namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLSurveyTPSCalibrationCameraInfo {
        
        private string cameraTypeField;
        
        private string uniqueIDField;
        
        private System.Nullable<bool> autoFocusField;
        
        private string cameraModelField;
        
        private string pixelSizeField;
        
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CameraType {
            get {
                return this.cameraTypeField;
            }
            set {
                this.cameraTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string uniqueID {
            get {
                return this.uniqueIDField;
            }
            set {
                this.uniqueIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool AutoFocus {
            get {
                if (this.autoFocusField.HasValue) {
                    return this.autoFocusField.Value;
                }
                return false;
            }
            set {
                this.autoFocusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoFocusSpecified {
            get {
                return this.autoFocusField.HasValue;
            }
            set {
                if (!value) {
                    this.autoFocusField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CameraModel {
            get {
                return this.cameraModelField;
            }
            set {
                this.cameraModelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string PixelSize {
            get {
                return this.pixelSizeField;
            }
            set {
                this.pixelSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double PixelScale {
            get {
                return this.pixelScaleField;
            }
            set {
                this.pixelScaleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ChipDimensionWidth {
            get {
                return this.chipDimensionWidthField;
            }
            set {
                this.chipDimensionWidthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ChipDimensionHeight {
            get {
                return this.chipDimensionHeightField;
            }
            set {
                this.chipDimensionHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ProjectionCenterX {
            get {
                return this.projectionCenterXField;
            }
            set {
                this.projectionCenterXField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ProjectionCenterY {
            get {
                return this.projectionCenterYField;
            }
            set {
                this.projectionCenterYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ProjectionCenterZ {
            get {
                return this.projectionCenterZField;
            }
            set {
                this.projectionCenterZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Phi {
            get {
                return this.phiField;
            }
            set {
                this.phiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Theta {
            get {
                return this.thetaField;
            }
            set {
                this.thetaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Kappa {
            get {
                return this.kappaField;
            }
            set {
                this.kappaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DistortionK1 {
            get {
                return this.distortionK1Field;
            }
            set {
                this.distortionK1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DistortionK2 {
            get {
                return this.distortionK2Field;
            }
            set {
                this.distortionK2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string ChipWindow {
            get {
                return this.chipWindowField;
            }
            set {
                this.chipWindowField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLSurveyTPSCalibrationInteriorOrientation {
        
        private string uniqueIDField;

        private double principalPntXField;
        
        private double principalPntYField;
        
        private double cameraConstantField;
        
        private double crossHairPosXField;
        
        private double crossHairPosYField;
        
        private double virtualCameraConstantField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string uniqueID {
            get {
                return this.uniqueIDField;
            }
            set {
                this.uniqueIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double PrincipalPntX {
            get {
                return this.principalPntXField;
            }
            set {
                this.principalPntXField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double PrincipalPntY {
            get {
                return this.principalPntYField;
            }
            set {
                this.principalPntYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CameraConstant {
            get {
                return this.cameraConstantField;
            }
            set {
                this.cameraConstantField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CrossHairPosX {
            get {
                return this.crossHairPosXField;
            }
            set {
                this.crossHairPosXField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CrossHairPosY {
            get {
                return this.crossHairPosYField;
            }
            set {
                this.crossHairPosYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VirtualCameraConstant {
            get {
                return this.virtualCameraConstantField;
            }
            set {
                this.virtualCameraConstantField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLSurveyTPSCalibrationChipWindow {
        
        private string uniqueIDField;
        
        private string xpositionField;
        
        private string ypositionField;
        
        private string chipWindowWidthField;
        
        private string chipWindowHeightField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string uniqueID {
            get {
                return this.uniqueIDField;
            }
            set {
                this.uniqueIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Xposition {
            get {
                return this.xpositionField;
            }
            set {
                this.xpositionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Yposition {
            get {
                return this.ypositionField;
            }
            set {
                this.ypositionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ChipWindowWidth {
            get {
                return this.chipWindowWidthField;
            }
            set {
                this.chipWindowWidthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ChipWindowHeight {
            get {
                return this.chipWindowHeightField;
            }
            set {
                this.chipWindowHeightField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.5", IsNullable = false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLPlanFeature {
        private HexagonLandXMLPlanFeatureLineCode lineCodeField;

        private Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] onboardImagesField;

        private string nameField;

        /// <remarks/>
        public HexagonLandXMLPlanFeature() {
            this.lineCodeField = new HexagonLandXMLPlanFeatureLineCode();
        }

        /// <remarks/>
        public HexagonLandXMLPlanFeatureLineCode LineCode {
            get {
                return this.lineCodeField;
            }
            set {
                this.lineCodeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("DocFileRef", typeof(Alrinor.Sprout.Data.LandXml.V12.DocFileRef), Namespace = "http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] OnboardImages {
            get {
                return this.onboardImagesField;
            }
            set {
                this.onboardImagesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.5", IsNullable = false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLPlanFeatureLineCode {

        private AttributeType[] attributeField;

        private string codeField;

        private string codeDescField;

        private string colorField;

        private LineStyleType styleField;

        private string codeGroupField;

        /// <remarks/>
        public HexagonLandXMLPlanFeatureLineCode() {
            this.styleField = LineStyleType.Solid;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Attribute")]
        public AttributeType[] Attribute {
            get {
                return this.attributeField;
            }
            set {
                this.attributeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeDesc {
            get {
                return this.codeDescField;
            }
            set {
                this.codeDescField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string color {
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
            }
        }

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(LineStyleType.Solid)]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LineStyleType style {
            get {
                return this.styleField;
            }
            set {
                this.styleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeGroup {
            get {
                return this.codeGroupField;
            }
            set {
                this.codeGroupField = value;
            }
        }
    }
}

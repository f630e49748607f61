namespace Alrinor.Sprout.Data.InfraGml.V100 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/infragml/observations/1.0")]
    [System.Xml.Serialization.XmlRootAttribute("ImageObservation", Namespace="http://www.opengis.net/infragml/observations/1.0", IsNullable=false)]
    public class ImageObservationType : SurveyObservationType {
        
        private Alrinor.Sprout.Data.Gml.V321.AngleType illuminationElevationAngleField;
        
        private Alrinor.Sprout.Data.Gml.V321.AngleType illuminationAzimuthAngleField;
        
        private System.Nullable<double> cloudCoverPercentageField;

        private System.Nullable<bool> triangulationIndicatorField;

        private System.Nullable<bool> radiometricCalibrationDataAvailabilityField;

        private System.Nullable<bool> cameraCalibrationInformationAvailabilityField;

        private System.Nullable<bool> filmDistortionInformationAvailabilityField;

        private System.Nullable<bool> lensDistortionInformationAvailabilityField;
        
        private ImageObservationTypeExteriorOrientation exteriorOrientationField;
        
        public ImageObservationType() {
            this.exteriorOrientationField = new ImageObservationTypeExteriorOrientation();
            this.illuminationAzimuthAngleField = new Alrinor.Sprout.Data.Gml.V321.AngleType();
            this.illuminationElevationAngleField = new Alrinor.Sprout.Data.Gml.V321.AngleType();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Alrinor.Sprout.Data.Gml.V321.AngleType illuminationElevationAngle {
            get {
                return this.illuminationElevationAngleField;
            }
            set {
                this.illuminationElevationAngleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Alrinor.Sprout.Data.Gml.V321.AngleType illuminationAzimuthAngle {
            get {
                return this.illuminationAzimuthAngleField;
            }
            set {
                this.illuminationAzimuthAngleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public double cloudCoverPercentage {
            get {
                if (this.cloudCoverPercentageField.HasValue) {
                    return this.cloudCoverPercentageField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cloudCoverPercentageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cloudCoverPercentageSpecified {
            get {
                return this.cloudCoverPercentageField.HasValue;
            }
            set {
                if (value == false) {
                    this.cloudCoverPercentageField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool triangulationIndicator {
            get {
                if (this.triangulationIndicatorField.HasValue) {
                    return this.triangulationIndicatorField.Value;
                }
                else {
                    return false;
                }
            }
            set {
                this.triangulationIndicatorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool triangulationIndicatorSpecified {
            get {
                return this.triangulationIndicatorField.HasValue;
            }
            set {
                if (value == false) {
                    this.triangulationIndicatorField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool radiometricCalibrationDataAvailability {
            get {
                if (this.radiometricCalibrationDataAvailabilityField.HasValue) {
                    return this.radiometricCalibrationDataAvailabilityField.Value;
                }
                else {
                    return false;
                }
            }
            set {
                this.radiometricCalibrationDataAvailabilityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool radiometricCalibrationDataAvailabilitySpecified {
            get {
                return this.radiometricCalibrationDataAvailabilityField.HasValue;
            }
            set {
                if (value == false) {
                    this.radiometricCalibrationDataAvailabilityField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool cameraCalibrationInformationAvailability {
            get {
                if (this.cameraCalibrationInformationAvailabilityField.HasValue) {
                    return this.cameraCalibrationInformationAvailabilityField.Value;
                }
                else {
                    return false;
                }
            }
            set {
                this.cameraCalibrationInformationAvailabilityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cameraCalibrationInformationAvailabilitySpecified {
            get {
                return this.cameraCalibrationInformationAvailabilityField.HasValue;
            }
            set {
                if (value == false) {
                    this.cameraCalibrationInformationAvailabilityField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool filmDistortionInformationAvailability {
            get {
                if (this.filmDistortionInformationAvailabilityField.HasValue) {
                    return this.filmDistortionInformationAvailabilityField.Value;
                }
                else {
                    return false;
                }
            }
            set {
                this.filmDistortionInformationAvailabilityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool filmDistortionInformationAvailabilitySpecified {
            get {
                return this.filmDistortionInformationAvailabilityField.HasValue;
            }
            set {
                if (value == false) {
                    this.filmDistortionInformationAvailabilityField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool lensDistortionInformationAvailability {
            get {
                if (this.lensDistortionInformationAvailabilityField.HasValue) {
                    return this.lensDistortionInformationAvailabilityField.Value;
                }
                else {
                    return false;
                }
            }
            set {
                this.lensDistortionInformationAvailabilityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lensDistortionInformationAvailabilitySpecified {
            get {
                return this.lensDistortionInformationAvailabilityField.HasValue;
            }
            set {
                if (value == false) {
                    this.lensDistortionInformationAvailabilityField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public ImageObservationTypeExteriorOrientation exteriorOrientation {
            get {
                return this.exteriorOrientationField;
            }
            set {
                this.exteriorOrientationField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opengis.net/infragml/observations/1.0")]
    public class ImageObservationTypeExteriorOrientation : Alrinor.Sprout.Data.Gml.V321.AbstractMemberType {
        
        private ExteriorOrientationType exteriorOrientationField;

        private string nilReasonField;
        
        private string remoteSchemaField;
        
        public ImageObservationTypeExteriorOrientation() {
            this.exteriorOrientationField = new ExteriorOrientationType();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ExteriorOrientationType ExteriorOrientation {
            get {
                return this.exteriorOrientationField;
            }
            set {
                this.exteriorOrientationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nilReason {
            get {
                return this.nilReasonField;
            }
            set {
                this.nilReasonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://www.opengis.net/gml/3.2", DataType="anyURI")]
        public string remoteSchema {
            get {
                return this.remoteSchemaField;
            }
            set {
                this.remoteSchemaField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/infragml/observations/1.0")]
    [System.Xml.Serialization.XmlRootAttribute("ExteriorOrientation", Namespace="http://www.opengis.net/infragml/observations/1.0", IsNullable=false)]
    public class ExteriorOrientationType : Alrinor.Sprout.Data.Gml.V321.AbstractGMLType {
        
        private Alrinor.Sprout.Data.Gml.V321.LengthType projectionCenterXField;
        
        private Alrinor.Sprout.Data.Gml.V321.LengthType projectionCenterYField;
        
        private Alrinor.Sprout.Data.Gml.V321.LengthType projectionCenterZField;
        
        private Alrinor.Sprout.Data.Gml.V321.AngleType phiField;
        
        private Alrinor.Sprout.Data.Gml.V321.AngleType thetaField;
        
        private Alrinor.Sprout.Data.Gml.V321.AngleType kappaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Alrinor.Sprout.Data.Gml.V321.LengthType projectionCenterX {
            get {
                return this.projectionCenterXField;
            }
            set {
                this.projectionCenterXField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Alrinor.Sprout.Data.Gml.V321.LengthType projectionCenterY {
            get {
                return this.projectionCenterYField;
            }
            set {
                this.projectionCenterYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Alrinor.Sprout.Data.Gml.V321.LengthType projectionCenterZ {
            get {
                return this.projectionCenterZField;
            }
            set {
                this.projectionCenterZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public Alrinor.Sprout.Data.Gml.V321.AngleType phi {
            get {
                return this.phiField;
            }
            set {
                this.phiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public Alrinor.Sprout.Data.Gml.V321.AngleType theta {
            get {
                return this.thetaField;
            }
            set {
                this.thetaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public Alrinor.Sprout.Data.Gml.V321.AngleType kappa {
            get {
                return this.kappaField;
            }
            set {
                this.kappaField = value;
            }
        }
    }

        /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opengis.net/infragml/observations/1.0")]
    public class SurveyObservationTypePanoImage : Alrinor.Sprout.Data.Gml.V321.AbstractMemberType {
        
        private PanoramaImageType panoramaImageField;

        private string nilReasonField;

        private string remoteSchemaField;

        public SurveyObservationTypePanoImage() {
            this.panoramaImageField = new PanoramaImageType();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PanoramaImageType PanoramaImage {
            get {
                return this.panoramaImageField;
            }
            set {
                this.panoramaImageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nilReason {
            get {
                return this.nilReasonField;
            }
            set {
                this.nilReasonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://www.opengis.net/gml/3.2", DataType="anyURI")]
        public string remoteSchema {
            get {
                return this.remoteSchemaField;
            }
            set {
                this.remoteSchemaField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/infragml/observations/1.0")]
    [System.Xml.Serialization.XmlRootAttribute("PanoramaImage", Namespace="http://www.opengis.net/infragml/observations/1.0", IsNullable=false)]
    public class PanoramaImageType : FeatureType {

        private object panoramaImageIDField;

        private PanoramaImageTypeImage[] imageField;

        public PanoramaImageType () {
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public object panoramaImageID {
            get {
                return this.panoramaImageIDField;
            }
            set {
                this.panoramaImageIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("image", Order=1)]
        public PanoramaImageTypeImage[] image {
            get {
                return this.imageField;
            }
            set {
                this.imageField = value;
            }
        }
    }
}

namespace Alrinor.Sprout.Dom.Imaging.XmpMeta {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.w3.org/1999/02/22-rdf-syntax-ns#")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RDFDescription {
        
        private string nameField;
        
        private PlatformKind kindField;
        
        private bool kindFieldSpecified;
        
        private uint imageWidthField;
        
        private uint imageHeightField;
        
        private double pixelSizeField;
        
        private double pixelScaleField;
        
        private bool pixelScaleFieldSpecified;
        
        private double focalLengthField;
        
        private double principalPointXField;
        
        private double principalPointYField;
        
        private double cameraConstantXField;
        
        private double cameraConstantYField;
        
        private double radDistortion1Field;
        
        private bool radDistortion1FieldSpecified;
        
        private double radDistortion2Field;
        
        private bool radDistortion2FieldSpecified;
        
        private double radDistortion3Field;
        
        private bool radDistortion3FieldSpecified;
        
        private double radDistortion4Field;
        
        private bool radDistortion4FieldSpecified;
        
        private double radDistortion5Field;
        
        private bool radDistortion5FieldSpecified;
        
        private double radDistortion6Field;
        
        private bool radDistortion6FieldSpecified;
        
        private double radDistortionD1Field;
        
        private bool radDistortionD1FieldSpecified;
        
        private double radDistortionD2Field;
        
        private bool radDistortionD2FieldSpecified;
        
        private double radDistortionD3Field;
        
        private bool radDistortionD3FieldSpecified;
        
        private double tanDistortion1Field;
        
        private bool tanDistortion1FieldSpecified;
        
        private double tanDistortion2Field;
        
        private bool tanDistortion2FieldSpecified;
        
        private double tanDistortion3Field;
        
        private bool tanDistortion3FieldSpecified;
        
        private double tanDistortion4Field;
        
        private bool tanDistortion4FieldSpecified;
        
        private double tanDistortion5Field;
        
        private bool tanDistortion5FieldSpecified;
        
        private double tanDistortion6Field;
        
        private bool tanDistortion6FieldSpecified;
        
        private double skewField;
        
        private bool skewFieldSpecified;
        
        private double shearS1Field;
        
        private bool shearS1FieldSpecified;
        
        private double skewT1Field;
        
        private bool skewT1FieldSpecified;
        
        private DistortionModel distortionModelField;
        
        private bool distortionModelFieldSpecified;
        
        private double latitudeField;
        
        private double longitudeField;
        
        private double ellipsoidalHeightField;
        
        private double stdDevLatitudeField;
        
        private bool stdDevLatitudeFieldSpecified;
        
        private double stdDevLongitudeField;
        
        private bool stdDevLongitudeFieldSpecified;
        
        private double stdDevEllipsoidalHeightField;
        
        private bool stdDevEllipsoidalHeightFieldSpecified;
        
        private double rollField;
        
        private bool rollFieldSpecified;
        
        private double pitchField;
        
        private bool pitchFieldSpecified;
        
        private double yawField;
        
        private bool yawFieldSpecified;
        
        private string aboutField;

        public RDFDescription() {
            this.pixelScaleField = 1;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/platform/1.0/")]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/platform/1.0/")]
        public PlatformKind Kind {
            get {
                return this.kindField;
            }
            set {
                this.kindField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KindSpecified {
            get {
                return this.kindFieldSpecified;
            }
            set {
                this.kindFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/")]
        public uint ImageWidth {
            get {
                return this.imageWidthField;
            }
            set {
                this.imageWidthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/")]
        public uint ImageHeight {
            get {
                return this.imageHeightField;
            }
            set {
                this.imageHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/")]
        public double PixelSize {
            get {
                return this.pixelSizeField;
            }
            set {
                this.pixelSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/")]
        public double PixelScale {
            get {
                return this.pixelScaleField;
            }
            set {
                this.pixelScaleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PixelScaleSpecified {
            get {
                return this.pixelScaleFieldSpecified;
            }
            set {
                this.pixelScaleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/")]
        public double FocalLength {
            get {
                return this.focalLengthField;
            }
            set {
                this.focalLengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/")]
        public double PrincipalPointX {
            get {
                return this.principalPointXField;
            }
            set {
                this.principalPointXField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/")]
        public double PrincipalPointY {
            get {
                return this.principalPointYField;
            }
            set {
                this.principalPointYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/")]
        public double CameraConstantX {
            get {
                return this.cameraConstantXField;
            }
            set {
                this.cameraConstantXField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/")]
        public double CameraConstantY {
            get {
                return this.cameraConstantYField;
            }
            set {
                this.cameraConstantYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/")]
        public double RadDistortion1 {
            get {
                return this.radDistortion1Field;
            }
            set {
                this.radDistortion1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RadDistortion1Specified {
            get {
                return this.radDistortion1FieldSpecified;
            }
            set {
                this.radDistortion1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/")]
        public double RadDistortion2 {
            get {
                return this.radDistortion2Field;
            }
            set {
                this.radDistortion2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RadDistortion2Specified {
            get {
                return this.radDistortion2FieldSpecified;
            }
            set {
                this.radDistortion2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/")]
        public double RadDistortion3 {
            get {
                return this.radDistortion3Field;
            }
            set {
                this.radDistortion3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RadDistortion3Specified {
            get {
                return this.radDistortion3FieldSpecified;
            }
            set {
                this.radDistortion3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/")]
        public double RadDistortion4 {
            get {
                return this.radDistortion4Field;
            }
            set {
                this.radDistortion4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RadDistortion4Specified {
            get {
                return this.radDistortion4FieldSpecified;
            }
            set {
                this.radDistortion4FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/")]
        public double RadDistortion5 {
            get {
                return this.radDistortion5Field;
            }
            set {
                this.radDistortion5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RadDistortion5Specified {
            get {
                return this.radDistortion5FieldSpecified;
            }
            set {
                this.radDistortion5FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/")]
        public double RadDistortion6 {
            get {
                return this.radDistortion6Field;
            }
            set {
                this.radDistortion6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RadDistortion6Specified {
            get {
                return this.radDistortion6FieldSpecified;
            }
            set {
                this.radDistortion6FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/")]
        public double RadDistortionD1 {
            get {
                return this.radDistortionD1Field;
            }
            set {
                this.radDistortionD1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RadDistortionD1Specified {
            get {
                return this.radDistortionD1FieldSpecified;
            }
            set {
                this.radDistortionD1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/")]
        public double RadDistortionD2 {
            get {
                return this.radDistortionD2Field;
            }
            set {
                this.radDistortionD2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RadDistortionD2Specified {
            get {
                return this.radDistortionD2FieldSpecified;
            }
            set {
                this.radDistortionD2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/")]
        public double RadDistortionD3 {
            get {
                return this.radDistortionD3Field;
            }
            set {
                this.radDistortionD3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RadDistortionD3Specified {
            get {
                return this.radDistortionD3FieldSpecified;
            }
            set {
                this.radDistortionD3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/")]
        public double TanDistortion1 {
            get {
                return this.tanDistortion1Field;
            }
            set {
                this.tanDistortion1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TanDistortion1Specified {
            get {
                return this.tanDistortion1FieldSpecified;
            }
            set {
                this.tanDistortion1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/")]
        public double TanDistortion2 {
            get {
                return this.tanDistortion2Field;
            }
            set {
                this.tanDistortion2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TanDistortion2Specified {
            get {
                return this.tanDistortion2FieldSpecified;
            }
            set {
                this.tanDistortion2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/")]
        public double TanDistortion3 {
            get {
                return this.tanDistortion3Field;
            }
            set {
                this.tanDistortion3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TanDistortion3Specified {
            get {
                return this.tanDistortion3FieldSpecified;
            }
            set {
                this.tanDistortion3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/")]
        public double TanDistortion4 {
            get {
                return this.tanDistortion4Field;
            }
            set {
                this.tanDistortion4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TanDistortion4Specified {
            get {
                return this.tanDistortion4FieldSpecified;
            }
            set {
                this.tanDistortion4FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/")]
        public double TanDistortion5 {
            get {
                return this.tanDistortion5Field;
            }
            set {
                this.tanDistortion5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TanDistortion5Specified {
            get {
                return this.tanDistortion5FieldSpecified;
            }
            set {
                this.tanDistortion5FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/")]
        public double TanDistortion6 {
            get {
                return this.tanDistortion6Field;
            }
            set {
                this.tanDistortion6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TanDistortion6Specified {
            get {
                return this.tanDistortion6FieldSpecified;
            }
            set {
                this.tanDistortion6FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/")]
        public double Skew {
            get {
                return this.skewField;
            }
            set {
                this.skewField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SkewSpecified {
            get {
                return this.skewFieldSpecified;
            }
            set {
                this.skewFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/")]
        public double ShearS1 {
            get {
                return this.shearS1Field;
            }
            set {
                this.shearS1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShearS1Specified {
            get {
                return this.shearS1FieldSpecified;
            }
            set {
                this.shearS1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/")]
        public double SkewT1 {
            get {
                return this.skewT1Field;
            }
            set {
                this.skewT1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SkewT1Specified {
            get {
                return this.skewT1FieldSpecified;
            }
            set {
                this.skewT1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/")]
        public DistortionModel DistortionModel {
            get {
                return this.distortionModelField;
            }
            set {
                this.distortionModelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DistortionModelSpecified {
            get {
                return this.distortionModelFieldSpecified;
            }
            set {
                this.distortionModelFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-pose/1.0/")]
        public double Latitude {
            get {
                return this.latitudeField;
            }
            set {
                this.latitudeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-pose/1.0/")]
        public double Longitude {
            get {
                return this.longitudeField;
            }
            set {
                this.longitudeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-pose/1.0/")]
        public double EllipsoidalHeight {
            get {
                return this.ellipsoidalHeightField;
            }
            set {
                this.ellipsoidalHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-pose/1.0/")]
        public double StdDevLatitude {
            get {
                return this.stdDevLatitudeField;
            }
            set {
                this.stdDevLatitudeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StdDevLatitudeSpecified {
            get {
                return this.stdDevLatitudeFieldSpecified;
            }
            set {
                this.stdDevLatitudeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-pose/1.0/")]
        public double StdDevLongitude {
            get {
                return this.stdDevLongitudeField;
            }
            set {
                this.stdDevLongitudeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StdDevLongitudeSpecified {
            get {
                return this.stdDevLongitudeFieldSpecified;
            }
            set {
                this.stdDevLongitudeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-pose/1.0/")]
        public double StdDevEllipsoidalHeight {
            get {
                return this.stdDevEllipsoidalHeightField;
            }
            set {
                this.stdDevEllipsoidalHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StdDevEllipsoidalHeightSpecified {
            get {
                return this.stdDevEllipsoidalHeightFieldSpecified;
            }
            set {
                this.stdDevEllipsoidalHeightFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-pose/1.0/")]
        public double Roll {
            get {
                return this.rollField;
            }
            set {
                this.rollField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RollSpecified {
            get {
                return this.rollFieldSpecified;
            }
            set {
                this.rollFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-pose/1.0/")]
        public double Pitch {
            get {
                return this.pitchField;
            }
            set {
                this.pitchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PitchSpecified {
            get {
                return this.pitchFieldSpecified;
            }
            set {
                this.pitchFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmp.hexagon.com/schema/imaging/camera-pose/1.0/")]
        public double Yaw {
            get {
                return this.yawField;
            }
            set {
                this.yawField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool YawSpecified {
            get {
                return this.yawFieldSpecified;
            }
            set {
                this.yawFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string about {
            get {
                return this.aboutField;
            }
            set {
                this.aboutField = value;
            }
        }
    }
}

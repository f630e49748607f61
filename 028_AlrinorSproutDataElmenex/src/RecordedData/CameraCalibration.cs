using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Elmenex.RecordedData
{

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute("opencv_storage", Namespace = "", IsNullable = false)]
    public class CameraCalibration
    {

        private byte aerialCameraField;

        private string cameraPositionField;

        private string cameraRotationMatrixField;

        private int imageHeightField;

        private int imageWidthField;

        private string nameField;

        private double cameraConstantXField = double.NaN;

        private double cameraConstantYField = double.NaN;

        private double focalLengthField = double.NaN;

        private double pixelSizeField = double.NaN;

        private double principalPointXField = double.NaN;

        private double principalPointYField = double.NaN;

        private double radDistortion1Field = double.NaN;

        private double radDistortion2Field = double.NaN;

        private double radDistortion3Field = double.NaN;

        private double radDistortion4Field = double.NaN;

        private double radDistortion5Field = double.NaN;

        private double radDistortion6Field = double.NaN;

        private double radDistortionD1Field = double.NaN;

        private double radDistortionD2Field = double.NaN;

        private double radDistortionD3Field = double.NaN;

        private double shear1Field = double.NaN;

        private double skew1Field = double.NaN;

        private double skewField = double.NaN;

        private double tanDistortion1Field = double.NaN;

        private double tanDistortion2Field = double.NaN;

        private double tanDistortion3Field = double.NaN;

        private double tanDistortion4Field = double.NaN;

        private double tanDistortion5Field = double.NaN;

        private double tanDistortion6Field = double.NaN;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string CameraPosition {
            get {
                return this.cameraPositionField;
            }
            set {
                this.cameraPositionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string CameraRotationMatrix {
            get {
                return this.cameraRotationMatrixField;
            }
            set {
                this.cameraRotationMatrixField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public byte AerialCamera {
            get {
                return this.aerialCameraField;
            }
            set {
                this.aerialCameraField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int ImageHeight {
            get {
                return this.imageHeightField;
            }
            set {
                this.imageHeightField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public double PixelSize {
            get {
                return this.pixelSizeField;
            }
            set {
                this.pixelSizeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public double FocalLength {
            get {
                return this.focalLengthField;
            }
            set {
                this.focalLengthField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public double CameraConstantX {
            get {
                return this.cameraConstantXField;
            }
            set {
                this.cameraConstantXField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public double CameraConstantY {
            get {
                return this.cameraConstantYField;
            }
            set {
                this.cameraConstantYField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int ImageWidth {
            get {
                return this.imageWidthField;
            }
            set {
                this.imageWidthField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public double PrincipalPointX {
            get {
                return this.principalPointXField;
            }
            set {
                this.principalPointXField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public double PrincipalPointY {
            get {
                return this.principalPointYField;
            }
            set {
                this.principalPointYField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public double RadDistortion1 {
            get {
                return this.radDistortion1Field;
            }
            set {
                this.radDistortion1Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public double RadDistortion2 {
            get {
                return this.radDistortion2Field;
            }
            set {
                this.radDistortion2Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public double RadDistortion3 {
            get {
                return this.radDistortion3Field;
            }
            set {
                this.radDistortion3Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public double RadDistortion4 {
            get {
                return this.radDistortion4Field;
            }
            set {
                this.radDistortion4Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public double RadDistortion5 {
            get {
                return this.radDistortion5Field;
            }
            set {
                this.radDistortion5Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public double RadDistortion6 {
            get {
                return this.radDistortion6Field;
            }
            set {
                this.radDistortion6Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public double TanDistortion5 {
            get {
                return this.tanDistortion5Field;
            }
            set {
                this.tanDistortion5Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public double TanDistortion6 {
            get {
                return this.tanDistortion6Field;
            }
            set {
                this.tanDistortion6Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public double RadDistortionD1 {
            get {
                return this.radDistortionD1Field;
            }
            set {
                this.radDistortionD1Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public double RadDistortionD2 {
            get {
                return this.radDistortionD2Field;
            }
            set {
                this.radDistortionD2Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public double RadDistortionD3 {
            get {
                return this.radDistortionD3Field;
            }
            set {
                this.radDistortionD3Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public double Skew {
            get {
                return this.skewField;
            }
            set {
                this.skewField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public double Skew1 {
            get {
                return this.skew1Field;
            }
            set {
                this.skew1Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public double Shear1 {
            get {
                return this.shear1Field;
            }
            set {
                this.shear1Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public double TanDistortion1 {
            get {
                return this.tanDistortion1Field;
            }
            set {
                this.tanDistortion1Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public double TanDistortion2 {
            get {
                return this.tanDistortion2Field;
            }
            set {
                this.tanDistortion2Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public double TanDistortion3 {
            get {
                return this.tanDistortion3Field;
            }
            set {
                this.tanDistortion3Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public double TanDistortion4 {
            get {
                return this.tanDistortion4Field;
            }
            set {
                this.tanDistortion4Field = value;
            }
        }
    }
}

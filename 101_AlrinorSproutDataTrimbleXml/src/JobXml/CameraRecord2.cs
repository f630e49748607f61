using System;
using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.TrimbleXml.JobXml {
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class CameraRecord2 {
        private string cameraDesignIDField;
        private string cameraPositionField;
        private CameraRecord2Optics opticsField;
        private CameraRecord2Geometry geometryField;
        private Notes notesField;
        private string idField;
        private System.DateTime timeStampField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CameraDesignID {
            get {
                return this.cameraDesignIDField;
            }
            set {
                this.cameraDesignIDField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CameraPosition {
            get {
                return this.cameraPositionField;
            }
            set {
                this.cameraPositionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CameraRecord2Optics Optics {
            get {
                return this.opticsField;
            }
            set {
                this.opticsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CameraRecord2Geometry Geometry {
            get {
                return this.geometryField;
            }
            set {
                this.geometryField = value;
            }
        }

        public Notes Notes {
            get {
                return this.notesField;
            }
            set {
                this.notesField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
        public bool CameraDesignIDSpecified => !object.Equals(this.cameraDesignIDField, null);
        public bool CameraPositionSpecified => !object.Equals(this.cameraPositionField, null);
        public bool OpticsSpecified => !object.Equals(this.opticsField, null);
        public bool GeometrySpecified => !object.Equals(this.geometryField, null);

        public bool NotesSpecified => !object.Equals(this.notesField, null);

        public bool TimeStampSpecified => !object.Equals(this.timeStampField, null);
        public CameraRecord2() {
        }
    }
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class CameraRecord2Optics {
        private double idealAngularMagnificationField;
        private CameraRecord2OpticsAngleSymmetricDistortion angleSymmetricDistortionField;
        private CameraRecord2OpticsAngleDecenteringDistortion angleDecenteringDistortionField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double IdealAngularMagnification {
            get {
                return this.idealAngularMagnificationField;
            }
            set {
                this.idealAngularMagnificationField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CameraRecord2OpticsAngleSymmetricDistortion AngleSymmetricDistortion {
            get {
                return this.angleSymmetricDistortionField;
            }
            set {
                this.angleSymmetricDistortionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CameraRecord2OpticsAngleDecenteringDistortion AngleDecenteringDistortion {
            get {
                return this.angleDecenteringDistortionField;
            }
            set {
                this.angleDecenteringDistortionField = value;
            }
        }
        public bool IdealAngularMagnificationSpecified => !object.Equals(this.idealAngularMagnificationField, null);

        public bool AngleSymmetricDistortionSpecified => !object.Equals(this.angleSymmetricDistortionField, null);

        public bool AngleDecenteringDistortionSpecified => !object.Equals(this.angleDecenteringDistortionField, null);

        public CameraRecord2Optics() {
        }
    }
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class CameraRecord2OpticsAngleSymmetricDistortion {
        private double order3Field;
        private bool order3FieldSpecified;
        private double order5Field;
        private bool order5FieldSpecified;
        private double order7Field;
        private bool order7FieldSpecified;
        private double order9Field;
        private bool order9FieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Order3 {
            get {
                return this.order3Field;
            }
            set {
                this.order3Field = value;
                this.order3FieldSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Order5 {
            get {
                return this.order5Field;
            }
            set {
                this.order5Field = value;
                this.order5FieldSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Order7 {
            get {
                return this.order7Field;
            }
            set {
                this.order7Field = value;
                this.order7FieldSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Order9 {
            get {
                return this.order9Field;
            }
            set {
                this.order9Field = value;
                this.order9FieldSpecified = true;
            }
        }
        public bool Order3Specified => this.order3FieldSpecified;

        public bool Order5Specified => this.order5FieldSpecified;

        public bool Order7Specified => this.order7FieldSpecified;

        public bool Order9Specified => this.order9FieldSpecified;

        public CameraRecord2OpticsAngleSymmetricDistortion() {
        }
    }
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class CameraRecord2OpticsAngleDecenteringDistortion {
        private double columnField;
        private bool columnFieldSpecified;
        private double rowField;
        private bool rowFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Column {
            get {
                return this.columnField;
            }
            set {
                this.columnField = value;
                this.columnFieldSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Row {
            get {
                return this.rowField;
            }
            set {
                this.rowField = value;
                this.rowFieldSpecified = true;
            }
        }
        public bool ColumnSpecified => this.columnFieldSpecified;

        public bool RowSpecified => this.rowFieldSpecified;

        public CameraRecord2OpticsAngleDecenteringDistortion() {
        }
    }
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class CameraRecord2Geometry {
        private CameraRecord2GeometryPerspectiveCenterPixels perspectiveCenterPixelsField;
        private vector3DType vectorOffsetField;
        private biVector3DType biVectorAngleField;
        private CameraRecord2GeometryCovariance covarianceField;
        private vector3DType lookDirectionField;
        private vector3DType rollDirectionField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CameraRecord2GeometryPerspectiveCenterPixels PerspectiveCenterPixels {
            get {
                return this.perspectiveCenterPixelsField;
            }
            set {
                this.perspectiveCenterPixelsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public vector3DType VectorOffset {
            get {
                return this.vectorOffsetField;
            }
            set {
                this.vectorOffsetField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public biVector3DType BiVectorAngle {
            get {
                return this.biVectorAngleField;
            }
            set {
                this.biVectorAngleField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CameraRecord2GeometryCovariance Covariance {
            get {
                return this.covarianceField;
            }
            set {
                this.covarianceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public vector3DType LookDirection {
            get {
                return this.lookDirectionField;
            }
            set {
                this.lookDirectionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public vector3DType RollDirection {
            get {
                return this.rollDirectionField;
            }
            set {
                this.rollDirectionField = value;
            }
        }
        public bool PerspectiveCenterPixelsSpecified => !object.Equals(this.perspectiveCenterPixelsField, null);

        public bool VectorOffsetSpecified => !object.Equals(this.vectorOffsetField, null);

        public bool BiVectorAngleSpecified => !object.Equals(this.biVectorAngleField, null);


        public bool CovarianceSpecified => !object.Equals(this.covarianceField, null);

        public bool LookDirectionSpecified => !object.Equals(this.lookDirectionField, null);

        public bool RollDirectionSpecified => !object.Equals(this.rollDirectionField, null);

        public CameraRecord2Geometry() {
        }
    }
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class CameraRecord2GeometryPerspectiveCenterPixels {
        private double principalPointColumnField;
        private bool principalPointColumnFieldSpecified;
        private double principalPointRowField;
        private bool principalPointRowFieldSpecified;
        private double principalDistanceField;
        private bool principalDistanceFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double PrincipalPointColumn {
            get {
                return this.principalPointColumnField;
            }
            set {
                this.principalPointColumnField = value;
                this.principalPointColumnFieldSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double PrincipalPointRow {
            get {
                return this.principalPointRowField;
            }
            set {
                this.principalPointRowField = value;
                this.principalPointRowFieldSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double PrincipalDistance {
            get {
                return this.principalDistanceField;
            }
            set {
                this.principalDistanceField = value;
                this.principalDistanceFieldSpecified = true;
            }
        }
        public bool PrincipalPointColumnSpecified => this.principalPointColumnFieldSpecified;

        public bool PrincipalPointRowSpecified => this.principalPointRowFieldSpecified;

        public bool PrincipalDistanceSpecified => this.principalDistanceFieldSpecified;

        public CameraRecord2GeometryPerspectiveCenterPixels() {
        }
    }
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class CameraRecord2GeometryCovariance {
        private symmetrical3DMatrixType vectorOffsetField;
        private symmetrical3DMatrixType biVectorAngleField;
        private full3DMatrixType offsetAngleCrossVarianceField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public symmetrical3DMatrixType VectorOffset {
            get {
                return this.vectorOffsetField;
            }
            set {
                this.vectorOffsetField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public symmetrical3DMatrixType BiVectorAngle {
            get {
                return this.biVectorAngleField;
            }
            set {
                this.biVectorAngleField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public full3DMatrixType OffsetAngleCrossVariance {
            get {
                return this.offsetAngleCrossVarianceField;
            }
            set {
                this.offsetAngleCrossVarianceField = value;
            }
        }
        public bool VectorOffsetSpecified => !object.Equals(this.vectorOffsetField, null);

        public bool BiVectorAngleSpecified => !object.Equals(this.biVectorAngleField, null);

        public bool OffsetAngleCrossVarianceSpecified => !object.Equals(this.offsetAngleCrossVarianceField, null);

        public CameraRecord2GeometryCovariance() {
        }
    }
}

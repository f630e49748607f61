namespace Alrinor.Sprout.Data.TrimbleXml.JobXml {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class ComputeAzimuthRecord {
        
        private computeAzimuthMethodType azimuthMethodField;
        
        private string point1Field;
        
        private string point2Field;
        
        private double azimuth1Field;

        private bool azimuth1FieldSpecified;

        private double azimuth2Field;

        private bool azimuth2FieldSpecified;

        private string cornerPointField;

        private double turnedAngleField;

        private bool turnedAngleFieldSpecified;

        private string referenceLinearEntityField;

        private double stationField;

        private bool stationFieldSpecified;

        private double offsetField;

        private bool offsetFieldSpecified;

        private double computedAzimuthField;

        private double computedAngleField;

        private bool computedAngleFieldSpecified;

        private azimuthType azimuthTypeField;
        
        private Notes notesField;
        
        private string idField;
        
        private System.DateTime timeStampField;
        
        public ComputeAzimuthRecord() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public computeAzimuthMethodType AzimuthMethod {
            get {
                return this.azimuthMethodField;
            }
            set {
                this.azimuthMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Point1 {
            get {
                return this.point1Field;
            }
            set {
                this.point1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Point2 {
            get {
                return this.point2Field;
            }
            set {
                this.point2Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Azimuth1 {
            get {
                return this.azimuth1Field;
            }
            set {
                this.azimuth1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Azimuth1Specified {
            get {
                return this.azimuth1FieldSpecified;
            }
            set {
                this.azimuth1FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Azimuth2 {
            get {
                return this.azimuth2Field;
            }
            set {
                this.azimuth2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Azimuth2Specified {
            get {
                return this.azimuth2FieldSpecified;
            }
            set {
                this.azimuth2FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CornerPoint {
            get {
                return this.cornerPointField;
            }
            set {
                this.cornerPointField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double TurnedAngle {
            get {
                return this.turnedAngleField;
            }
            set {
                this.turnedAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TurnedAngleSpecified {
            get {
                return this.turnedAngleFieldSpecified;
            }
            set {
                this.turnedAngleFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReferenceLinearEntity {
            get {
                return this.referenceLinearEntityField;
            }
            set {
                this.referenceLinearEntityField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Station {
            get {
                return this.stationField;
            }
            set {
                this.stationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StationSpecified {
            get {
                return this.stationFieldSpecified;
            }
            set {
                this.stationFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Offset {
            get {
                return this.offsetField;
            }
            set {
                this.offsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OffsetSpecified {
            get {
                return this.offsetFieldSpecified;
            }
            set {
                this.offsetFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double ComputedAzimuth {
            get {
                return this.computedAzimuthField;
            }
            set {
                this.computedAzimuthField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double ComputedAngle {
            get {
                return this.computedAngleField;
            }
            set {
                this.computedAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ComputedAngleSpecified {
            get {
                return this.computedAngleFieldSpecified;
            }
            set {
                this.computedAngleFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public azimuthType AzimuthType {
            get {
                return this.azimuthTypeField;
            }
            set {
                this.azimuthTypeField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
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
        
        public bool AzimuthMethodSpecified {
            get {
                return !object.Equals(this.azimuthMethodField, null);
            }
        }

        public bool Point1Specified {
            get {
                return !object.Equals(this.point1Field, null);
            }
        }

        public bool Point2Specified {
            get {
                return !object.Equals(this.point2Field, null);
            }
        }

        public bool CornerPointSpecified {
            get {
                return !object.Equals(this.cornerPointField, null);
            }
        }

        public bool ReferenceLinearEntitySpecified {
            get {
                return !object.Equals(this.referenceLinearEntityField, null);
            }
        }

        public bool ComputedAzimuthSpecified {
            get {
                return !object.Equals(this.computedAzimuthField, null);
            }
        }

        public bool AzimuthTypeSpecified {
            get {
                return !object.Equals(this.azimuthTypeField, null);
            }
        }
        
        public bool NotesSpecified {
            get {
                return !object.Equals(this.notesField, null);
            }
        }
        
        public bool TimeStampSpecified {
            get {
                return !object.Equals(this.timeStampField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class ComputeDistanceRecord {
        
        private computeDistMethodType distanceMethodField;
        
        private string point1Field;
        
        private string point2Field;

        private string referenceLinearEntityField;

        private string distanceAlongField;

        private double computedDistanceField;

        private distDisplayType distanceTypeField;
        
        private Notes notesField;
        
        private string idField;
        
        private System.DateTime timeStampField;
        
        public ComputeDistanceRecord() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public computeDistMethodType DistanceMethod {
            get {
                return this.distanceMethodField;
            }
            set {
                this.distanceMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Point1 {
            get {
                return this.point1Field;
            }
            set {
                this.point1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Point2 {
            get {
                return this.point2Field;
            }
            set {
                this.point2Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReferenceLinearEntity {
            get {
                return this.referenceLinearEntityField;
            }
            set {
                this.referenceLinearEntityField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DistanceAlong {
            get {
                return this.distanceAlongField;
            }
            set {
                this.distanceAlongField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double ComputedDistance {
            get {
                return this.computedDistanceField;
            }
            set {
                this.computedDistanceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public distDisplayType DistanceType {
            get {
                return this.distanceTypeField;
            }
            set {
                this.distanceTypeField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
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
        
        public bool DistanceMethodSpecified {
            get {
                return !object.Equals(this.distanceMethodField, null);
            }
        }

        public bool Point1Specified {
            get {
                return !object.Equals(this.point1Field, null);
            }
        }

        public bool Point2Specified {
            get {
                return !object.Equals(this.point2Field, null);
            }
        }

        public bool ReferenceLinearEntitySpecified {
            get {
                return !object.Equals(this.referenceLinearEntityField, null);
            }
        }

        public bool DistanceAlongSpecified {
            get {
                return !object.Equals(this.distanceAlongField, null);
            }
        }

        public bool ComputedDistanceSpecified {
            get {
                return !object.Equals(this.computedDistanceField, null);
            }
        }

        public bool DistanceTypeSpecified {
            get {
                return !object.Equals(this.distanceTypeField, null);
            }
        }
        
        public bool NotesSpecified {
            get {
                return !object.Equals(this.notesField, null);
            }
        }
        
        public bool TimeStampSpecified {
            get {
                return !object.Equals(this.timeStampField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class ComputeAngleRecord {
        
        private string point1Field;
        
        private string point2Field;
        
        private string point3Field;

        private double computedAngleField;
        
        private Notes notesField;
        
        private string idField;
        
        private System.DateTime timeStampField;
        
        public ComputeAngleRecord() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Point1 {
            get {
                return this.point1Field;
            }
            set {
                this.point1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Point2 {
            get {
                return this.point2Field;
            }
            set {
                this.point2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Point3 {
            get {
                return this.point3Field;
            }
            set {
                this.point3Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double ComputedAngle {
            get {
                return this.computedAngleField;
            }
            set {
                this.computedAngleField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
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
        
        public bool Point1Specified {
            get {
                return !object.Equals(this.point1Field, null);
            }
        }

        public bool Point2Specified {
            get {
                return !object.Equals(this.point2Field, null);
            }
        }

        public bool Point3Specified {
            get {
                return !object.Equals(this.point3Field, null);
            }
        }

        public bool ComputedAngleSpecified {
            get {
                return !object.Equals(this.computedAngleField, null);
            }
        }
        
        public bool NotesSpecified {
            get {
                return !object.Equals(this.notesField, null);
            }
        }
        
        public bool TimeStampSpecified {
            get {
                return !object.Equals(this.timeStampField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class InverseRecord {
        
        private string fromPointField;
        
        private string toPointField;

        private string azimuthField;

        private string horizontalDistanceField;

        private string verticalDistanceField;

        private string slopeDistanceField;

        private string gradeField;

        private azimuthType azimuthTypeField;

        private distDisplayType distanceTypeField;
        
        private Notes notesField;
        
        private string idField;
        
        private System.DateTime timeStampField;
        
        public InverseRecord() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FromPoint {
            get {
                return this.fromPointField;
            }
            set {
                this.fromPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ToPoint {
            get {
                return this.toPointField;
            }
            set {
                this.toPointField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Azimuth {
            get {
                return this.azimuthField;
            }
            set {
                this.azimuthField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HorizontalDistance {
            get {
                return this.horizontalDistanceField;
            }
            set {
                this.horizontalDistanceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VerticalDistance {
            get {
                return this.verticalDistanceField;
            }
            set {
                this.verticalDistanceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SlopeDistance {
            get {
                return this.slopeDistanceField;
            }
            set {
                this.slopeDistanceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Grade {
            get {
                return this.gradeField;
            }
            set {
                this.gradeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public azimuthType AzimuthType {
            get {
                return this.azimuthTypeField;
            }
            set {
                this.azimuthTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public distDisplayType DistanceType {
            get {
                return this.distanceTypeField;
            }
            set {
                this.distanceTypeField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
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
        
        public bool FromPointSpecified {
            get {
                return !object.Equals(this.fromPointField, null);
            }
        }

        public bool ToPointSpecified {
            get {
                return !object.Equals(this.toPointField, null);
            }
        }

        public bool AzimuthSpecified {
            get {
                return !object.Equals(this.azimuthField, null);
            }
        }

        public bool HorizontalDistanceSpecified {
            get {
                return !object.Equals(this.horizontalDistanceField, null);
            }
        }

        public bool VerticalDistanceSpecified {
            get {
                return !object.Equals(this.verticalDistanceField, null);
            }
        }

        public bool SlopeDistanceSpecified {
            get {
                return !object.Equals(this.slopeDistanceField, null);
            }
        }

        public bool GradeSpecified {
            get {
                return !object.Equals(this.gradeField, null);
            }
        }

        public bool AzimuthTypeSpecified {
            get {
                return !object.Equals(this.azimuthTypeField, null);
            }
        }

        public bool DistanceTypeSpecified {
            get {
                return !object.Equals(this.distanceTypeField, null);
            }
        }
        
        public bool NotesSpecified {
            get {
                return !object.Equals(this.notesField, null);
            }
        }
        
        public bool TimeStampSpecified {
            get {
                return !object.Equals(this.timeStampField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class CogoTransformationRecord {
        
        private string numberOfPointsTransformedField;
        
        private rotationDefnType rotationField;
        
        private scaleDefnType scaleField;
        
        private translationDefnType translationField;
        
        private Notes notesField;
        
        private string idField;
        
        private System.DateTime timeStampField;
        
        public CogoTransformationRecord() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string NumberOfPointsTransformed {
            get {
                return this.numberOfPointsTransformedField;
            }
            set {
                this.numberOfPointsTransformedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public rotationDefnType Rotation {
            get {
                return this.rotationField;
            }
            set {
                this.rotationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public scaleDefnType Scale {
            get {
                return this.scaleField;
            }
            set {
                this.scaleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public translationDefnType Translation {
            get {
                return this.translationField;
            }
            set {
                this.translationField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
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
        
        public bool NumberOfPointsTransformedSpecified {
            get {
                return !object.Equals(this.numberOfPointsTransformedField, null);
            }
        }

        public bool RotationSpecified {
            get {
                return !object.Equals(this.rotationField, null);
            }
        }

        public bool ScaleSpecified {
            get {
                return !object.Equals(this.scaleField, null);
            }
        }

        public bool TranslationSpecified {
            get {
                return !object.Equals(this.translationField, null);
            }
        }
        
        public bool NotesSpecified {
            get {
                return !object.Equals(this.notesField, null);
            }
        }
        
        public bool TimeStampSpecified {
            get {
                return !object.Equals(this.timeStampField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class rotationDefnType {
        
        private string rotationOriginPointField;
        
        private gridPosType rotationOriginGridField;

        private double rotationAngleField;
        
        public rotationDefnType() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RotationOriginPoint {
            get {
                return this.rotationOriginPointField;
            }
            set {
                this.rotationOriginPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public gridPosType RotationOriginGrid {
            get {
                return this.rotationOriginGridField;
            }
            set {
                this.rotationOriginGridField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double RotationAngle {
            get {
                return this.rotationAngleField;
            }
            set {
                this.rotationAngleField = value;
            }
        }
        
        public bool RotationOriginPointSpecified {
            get {
                return !object.Equals(this.rotationOriginPointField, null);
            }
        }

        public bool RotationOriginGridSpecified {
            get {
                return !object.Equals(this.rotationOriginGridField, null);
            }
        }

        public bool RotationAngleSpecified {
            get {
                return !object.Equals(this.rotationAngleField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class scaleDefnType {
        
        private string scaleOriginPointField;
        
        private gridPosType scaleOriginGridField;

        private double scaleFactorField;
        
        public scaleDefnType() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ScaleOriginPoint {
            get {
                return this.scaleOriginPointField;
            }
            set {
                this.scaleOriginPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public gridPosType ScaleOriginGrid {
            get {
                return this.scaleOriginGridField;
            }
            set {
                this.scaleOriginGridField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double ScaleFactor {
            get {
                return this.scaleFactorField;
            }
            set {
                this.scaleFactorField = value;
            }
        }
        
        public bool ScaleOriginPointSpecified {
            get {
                return !object.Equals(this.scaleOriginPointField, null);
            }
        }

        public bool ScaleOriginGridSpecified {
            get {
                return !object.Equals(this.scaleOriginGridField, null);
            }
        }

        public bool ScaleFactorSpecified {
            get {
                return !object.Equals(this.scaleFactorField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class translationDefnType {

        private cogoTranslationMethodType translationDefinitionMethodField;

        private string translationFromPointField;

        private string translationToPointField;

        private gridDeltaType translationDeltasField;

        public translationDefnType() {
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public cogoTranslationMethodType TranslationDefinitionMethod {
            get {
                return this.translationDefinitionMethodField;
            }
            set {
                this.translationDefinitionMethodField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TranslationFromPoint {
            get {
                return this.translationFromPointField;
            }
            set {
                this.translationFromPointField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TranslationToPoint {
            get {
                return this.translationToPointField;
            }
            set {
                this.translationToPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public gridDeltaType TranslationDeltas {
            get {
                return this.translationDeltasField;
            }
            set {
                this.translationDeltasField = value;
            }
        }
        
        public bool TranslationDefinitionMethodSpecified {
            get {
                return !object.Equals(this.translationDefinitionMethodField, null);
            }
        }

        public bool TranslationFromPointSpecified {
            get {
                return !object.Equals(this.translationFromPointField, null);
            }
        }

        public bool TranslationToPointSpecified {
            get {
                return !object.Equals(this.translationToPointField, null);
            }
        }
        
        public bool TranslationDeltasSpecified {
            get {
                return !object.Equals(this.translationDeltasField, null);
            }
        }
    }
}

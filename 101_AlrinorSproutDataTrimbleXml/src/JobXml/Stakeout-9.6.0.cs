namespace Alrinor.Sprout.Data.TrimbleXml.JobXml {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Stakeout {
        
        private object[] itemsField;
        
        private ItemsChoiceType[] itemsElementNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("AlignmentDesign", typeof(AlignmentDesign))]
        [System.Xml.Serialization.XmlElementAttribute("ArcDesign", typeof(lineArcDesignType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("CatchPoint", typeof(CatchPoint))]
        [System.Xml.Serialization.XmlElementAttribute("CatchPointTemplateReport", typeof(CatchPointTemplateReport))]
        [System.Xml.Serialization.XmlElementAttribute("CrossSectionReport", typeof(CrossSectionReport))]
        [System.Xml.Serialization.XmlElementAttribute("DTMDeltas", typeof(DTMDeltas))]
        [System.Xml.Serialization.XmlElementAttribute("DTMDesign", typeof(DTMDesign))]
        [System.Xml.Serialization.XmlElementAttribute("DeltasRelativeToDTM", typeof(DeltasRelativeToDTM))]
        [System.Xml.Serialization.XmlElementAttribute("ElevationDesign", typeof(ElevationDesign))]
        [System.Xml.Serialization.XmlElementAttribute("ExtraPointDesignElevations", typeof(ExtraPointDesignElevations))]
        [System.Xml.Serialization.XmlElementAttribute("GridDeltas", typeof(gridDeltaType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("LineDesign", typeof(lineArcDesignType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("LinearDeltas", typeof(LinearDeltas))]
        [System.Xml.Serialization.XmlElementAttribute("Notes", typeof(Notes))]
        [System.Xml.Serialization.XmlElementAttribute("PointDesign", typeof(PointDesign))]
        [System.Xml.Serialization.XmlElementAttribute("PolarDeltas", typeof(polarType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("RoadDesign", typeof(RoadDesign))]
        [System.Xml.Serialization.XmlElementAttribute("SecondaryRoadDeltas", typeof(SecondaryRoadDeltas))]
        [System.Xml.Serialization.XmlElementAttribute("SlopeDesign", typeof(SlopeDesign))]
        [System.Xml.Serialization.XmlElementAttribute("StakeoutElevationDesign", typeof(StakeoutElevationDesign))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
        
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
        
        public bool ItemsElementNameSpecified {
            get {
                return !object.Equals(this.itemsElementNameField, null);
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AlignmentDesign {
        
        private string nameField;
        
        private string codeField;
        
        private stakeoutMethodType stakeoutMethodField;
        
        private double stationField;
        
        private bool stationFieldSpecified;
        
        private EquatedStation equatedStationField;
        
        private string stationClassField;
        
        private string offsetField;
        
        private string elevationField;
        
        private string originalDesignElevationField;
        
        private constOffsetAppliedType horizontalConstructionOffsetAppliedField;
        
        private constVertOffsetAppliedType verticalConstructionOffsetAppliedField;
        
        private booleanType horizontalConstructionOffsetCalculatedField;
        
        private string horizontalConstructionOffsetField;
        
        private string verticalConstructionOffsetField;
        
        private string stationConstructionOffsetField;
        
        private double sideSlopeGradeField;
        
        private bool sideSlopeGradeFieldSpecified;
        
        private double ditchOffsetField;
        
        private bool ditchOffsetFieldSpecified;
        
        private SideSlopeFromAlignmentHingeDefinition sideSlopeFromAlignmentHingeDefinitionField;
        
        private skewMethodType skewMethodField;
        
        private bool skewMethodFieldSpecified;
        
        private string skewAzimuthField;
        
        private string skewAngleField;
        
        private string selectedElevationField;
        
        private string adjustedElevationField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public stakeoutMethodType StakeoutMethod {
            get {
                return this.stakeoutMethodField;
            }
            set {
                this.stakeoutMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Station {
            get {
                return this.stationField;
            }
            set {
                this.stationField = value;
                this.stationFieldSpecified = true;
            }
        }
        
        public EquatedStation EquatedStation {
            get {
                return this.equatedStationField;
            }
            set {
                this.equatedStationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string StationClass {
            get {
                return this.stationClassField;
            }
            set {
                this.stationClassField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Offset {
            get {
                return this.offsetField;
            }
            set {
                this.offsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Elevation {
            get {
                return this.elevationField;
            }
            set {
                this.elevationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string OriginalDesignElevation {
            get {
                return this.originalDesignElevationField;
            }
            set {
                this.originalDesignElevationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public constOffsetAppliedType HorizontalConstructionOffsetApplied {
            get {
                return this.horizontalConstructionOffsetAppliedField;
            }
            set {
                this.horizontalConstructionOffsetAppliedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public constVertOffsetAppliedType VerticalConstructionOffsetApplied {
            get {
                return this.verticalConstructionOffsetAppliedField;
            }
            set {
                this.verticalConstructionOffsetAppliedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType HorizontalConstructionOffsetCalculated {
            get {
                return this.horizontalConstructionOffsetCalculatedField;
            }
            set {
                this.horizontalConstructionOffsetCalculatedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HorizontalConstructionOffset {
            get {
                return this.horizontalConstructionOffsetField;
            }
            set {
                this.horizontalConstructionOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VerticalConstructionOffset {
            get {
                return this.verticalConstructionOffsetField;
            }
            set {
                this.verticalConstructionOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string StationConstructionOffset {
            get {
                return this.stationConstructionOffsetField;
            }
            set {
                this.stationConstructionOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double SideSlopeGrade {
            get {
                return this.sideSlopeGradeField;
            }
            set {
                this.sideSlopeGradeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SideSlopeGradeSpecified {
            get {
                return this.sideSlopeGradeFieldSpecified;
            }
            set {
                this.sideSlopeGradeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double DitchOffset {
            get {
                return this.ditchOffsetField;
            }
            set {
                this.ditchOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DitchOffsetSpecified {
            get {
                return this.ditchOffsetFieldSpecified;
            }
            set {
                this.ditchOffsetFieldSpecified = value;
            }
        }
        
        public SideSlopeFromAlignmentHingeDefinition SideSlopeFromAlignmentHingeDefinition {
            get {
                return this.sideSlopeFromAlignmentHingeDefinitionField;
            }
            set {
                this.sideSlopeFromAlignmentHingeDefinitionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public skewMethodType SkewMethod {
            get {
                return this.skewMethodField;
            }
            set {
                this.skewMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SkewMethodSpecified {
            get {
                return this.skewMethodFieldSpecified;
            }
            set {
                this.skewMethodFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SkewAzimuth {
            get {
                return this.skewAzimuthField;
            }
            set {
                this.skewAzimuthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SkewAngle {
            get {
                return this.skewAngleField;
            }
            set {
                this.skewAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SelectedElevation {
            get {
                return this.selectedElevationField;
            }
            set {
                this.selectedElevationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AdjustedElevation {
            get {
                return this.adjustedElevationField;
            }
            set {
                this.adjustedElevationField = value;
            }
        }
        
        public bool NameSpecified {
            get {
                return !object.Equals(this.nameField, null);
            }
        }
        
        public bool CodeSpecified {
            get {
                return !object.Equals(this.codeField, null);
            }
        }
        
        public bool StakeoutMethodSpecified {
            get {
                return !object.Equals(this.stakeoutMethodField, null);
            }
        }
        
        public bool StationSpecified {
            get {
                return this.stationFieldSpecified;
            }
        }
        
        public bool EquatedStationSpecified {
            get {
                return !object.Equals(this.equatedStationField, null);
            }
        }
        
        public bool StationClassSpecified {
            get {
                return !object.Equals(this.stationClassField, null);
            }
        }
        
        public bool OffsetSpecified {
            get {
                return !object.Equals(this.offsetField, null);
            }
        }
        
        public bool ElevationSpecified {
            get {
                return !object.Equals(this.elevationField, null);
            }
        }
        
        public bool OriginalDesignElevationSpecified {
            get {
                return !object.Equals(this.originalDesignElevationField, null);
            }
        }
        
        public bool HorizontalConstructionOffsetAppliedSpecified {
            get {
                return !object.Equals(this.horizontalConstructionOffsetAppliedField, null);
            }
        }
        
        public bool VerticalConstructionOffsetAppliedSpecified {
            get {
                return !object.Equals(this.verticalConstructionOffsetAppliedField, null);
            }
        }
        
        public bool HorizontalConstructionOffsetCalculatedSpecified {
            get {
                return !object.Equals(this.horizontalConstructionOffsetCalculatedField, null);
            }
        }
        
        public bool HorizontalConstructionOffsetSpecified {
            get {
                return !object.Equals(this.horizontalConstructionOffsetField, null);
            }
        }
        
        public bool VerticalConstructionOffsetSpecified {
            get {
                return !object.Equals(this.verticalConstructionOffsetField, null);
            }
        }
        
        public bool StationConstructionOffsetSpecified {
            get {
                return !object.Equals(this.stationConstructionOffsetField, null);
            }
        }
        
        public bool SideSlopeFromAlignmentHingeDefinitionSpecified {
            get {
                return !object.Equals(this.sideSlopeFromAlignmentHingeDefinitionField, null);
            }
        }
        
        public bool SkewAzimuthSpecified {
            get {
                return !object.Equals(this.skewAzimuthField, null);
            }
        }
        
        public bool SkewAngleSpecified {
            get {
                return !object.Equals(this.skewAngleField, null);
            }
        }
        
        public bool SelectedElevationSpecified {
            get {
                return !object.Equals(this.selectedElevationField, null);
            }
        }
        
        public bool AdjustedElevationSpecified {
            get {
                return !object.Equals(this.adjustedElevationField, null);
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SideSlopeFromAlignmentHingeDefinition {
        
        private sideSlopeFromAlignMethodType methodField;
        
        private double offsetField;
        
        private double gradeField;
        
        private bool gradeFieldSpecified;
        
        private double verticalDistanceField;
        
        private bool verticalDistanceFieldSpecified;
        
        private double elevationField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public sideSlopeFromAlignMethodType Method {
            get {
                return this.methodField;
            }
            set {
                this.methodField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Grade {
            get {
                return this.gradeField;
            }
            set {
                this.gradeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GradeSpecified {
            get {
                return this.gradeFieldSpecified;
            }
            set {
                this.gradeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double VerticalDistance {
            get {
                return this.verticalDistanceField;
            }
            set {
                this.verticalDistanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VerticalDistanceSpecified {
            get {
                return this.verticalDistanceFieldSpecified;
            }
            set {
                this.verticalDistanceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Elevation {
            get {
                return this.elevationField;
            }
            set {
                this.elevationField = value;
            }
        }
        
        public bool MethodSpecified {
            get {
                return !object.Equals(this.methodField, null);
            }
        }
        
        public bool OffsetSpecified {
            get {
                return !object.Equals(this.offsetField, null);
            }
        }
        
        public bool ElevationSpecified {
            get {
                return !object.Equals(this.elevationField, null);
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class lineArcDesignType {
        
        private string nameField;
        
        private string codeField;
        
        private stakeoutMethodType stakeoutMethodField;
        
        private double stationField;
        
        private string offsetField;
        
        private string elevationField;
        
        private string verticalOffsetField;
        
        private booleanType stakedFromElementStartPointField;
        
        private double elementLengthField;
        
        private string originalDesignElevationField;
        
        private skewMethodType skewMethodField;
        
        private bool skewMethodFieldSpecified;
        
        private string skewAzimuthField;
        
        private string skewAngleField;
        
        private string selectedElevationField;
        
        private string adjustedElevationField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public stakeoutMethodType StakeoutMethod {
            get {
                return this.stakeoutMethodField;
            }
            set {
                this.stakeoutMethodField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Offset {
            get {
                return this.offsetField;
            }
            set {
                this.offsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Elevation {
            get {
                return this.elevationField;
            }
            set {
                this.elevationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VerticalOffset {
            get {
                return this.verticalOffsetField;
            }
            set {
                this.verticalOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType StakedFromElementStartPoint {
            get {
                return this.stakedFromElementStartPointField;
            }
            set {
                this.stakedFromElementStartPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double ElementLength {
            get {
                return this.elementLengthField;
            }
            set {
                this.elementLengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string OriginalDesignElevation {
            get {
                return this.originalDesignElevationField;
            }
            set {
                this.originalDesignElevationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public skewMethodType SkewMethod {
            get {
                return this.skewMethodField;
            }
            set {
                this.skewMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SkewMethodSpecified {
            get {
                return this.skewMethodFieldSpecified;
            }
            set {
                this.skewMethodFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SkewAzimuth {
            get {
                return this.skewAzimuthField;
            }
            set {
                this.skewAzimuthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SkewAngle {
            get {
                return this.skewAngleField;
            }
            set {
                this.skewAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SelectedElevation {
            get {
                return this.selectedElevationField;
            }
            set {
                this.selectedElevationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AdjustedElevation {
            get {
                return this.adjustedElevationField;
            }
            set {
                this.adjustedElevationField = value;
            }
        }
        
        public bool NameSpecified {
            get {
                return !object.Equals(this.nameField, null);
            }
        }
        
        public bool CodeSpecified {
            get {
                return !object.Equals(this.codeField, null);
            }
        }
        
        public bool StakeoutMethodSpecified {
            get {
                return !object.Equals(this.stakeoutMethodField, null);
            }
        }
        
        public bool StationSpecified {
            get {
                return !object.Equals(this.stationField, null);
            }
        }
        
        public bool OffsetSpecified {
            get {
                return !object.Equals(this.offsetField, null);
            }
        }
        
        public bool ElevationSpecified {
            get {
                return !object.Equals(this.elevationField, null);
            }
        }
        
        public bool VerticalOffsetSpecified {
            get {
                return !object.Equals(this.verticalOffsetField, null);
            }
        }
        
        public bool StakedFromElementStartPointSpecified {
            get {
                return !object.Equals(this.stakedFromElementStartPointField, null);
            }
        }
        
        public bool ElementLengthSpecified {
            get {
                return !object.Equals(this.elementLengthField, null);
            }
        }
        
        public bool OriginalDesignElevationSpecified {
            get {
                return !object.Equals(this.originalDesignElevationField, null);
            }
        }
        
        public bool SkewAzimuthSpecified {
            get {
                return !object.Equals(this.skewAzimuthField, null);
            }
        }
        
        public bool SkewAngleSpecified {
            get {
                return !object.Equals(this.skewAngleField, null);
            }
        }
        
        public bool SelectedElevationSpecified {
            get {
                return !object.Equals(this.selectedElevationField, null);
            }
        }
        
        public bool AdjustedElevationSpecified {
            get {
                return !object.Equals(this.adjustedElevationField, null);
            }
        }
    }
}

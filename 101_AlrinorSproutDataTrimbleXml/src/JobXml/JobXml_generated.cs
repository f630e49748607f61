namespace Alrinor.Sprout.Data.TrimbleXml.JobXml {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class RoadDesign {
        
        private string nameField;
        
        private string codeField;
        
        private stakeoutMethodType stakeoutMethodField;
        
        private double stationField;
        
        private EquatedStation equatedStationField;
        
        private string offsetField;
        
        private string elevationField;
        
        private string originalDesignElevationField;
        
        private horizontalOffsetMethodType horizontalOffsetMethodField;
        
        private bool horizontalOffsetMethodFieldSpecified;
        
        private constOffsetAppliedType horizontalConstructionOffsetAppliedField;
        
        private constVertOffsetAppliedType verticalConstructionOffsetAppliedField;
        
        private booleanType horizontalConstructionOffsetCalculatedField;
        
        private string horizontalConstructionOffsetField;
        
        private string verticalConstructionOffsetField;
        
        private string stationConstructionOffsetField;
        
        private string crossSlopeDeltaField;
        
        private double crossSlopeOffsetField;
        
        private bool crossSlopeOffsetFieldSpecified;
        
        private double subgradeDepthField;
        
        private bool subgradeDepthFieldSpecified;
        
        private booleanType stakingSubgradeIntersectionField;

        private bool stakingSubgradeIntersectionFieldSpecified;

        private string stationClassField;
        
        private skewMethodType skewMethodField;
        
        private bool skewMethodFieldSpecified;
        
        private string skewAzimuthField;
        
        private string skewAngleField;
        
        private string selectedElevationField;
        
        private string adjustedElevationField;
        
        private double sideSlopeGradeField;
        
        private bool sideSlopeGradeFieldSpecified;
        
        private double ditchOffsetField;
        
        private bool ditchOffsetFieldSpecified;
        
        private double newOffsetForSideSlopeField;
        
        private bool newOffsetForSideSlopeFieldSpecified;
        
        private SideSlopeFromAlignmentHingeDefinition sideSlopeFromAlignmentHingeDefinitionField;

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
        
        public EquatedStation EquatedStation {
            get {
                return this.equatedStationField;
            }
            set {
                this.equatedStationField = value;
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
        public horizontalOffsetMethodType HorizontalOffsetMethod {
            get {
                return this.horizontalOffsetMethodField;
            }
            set {
                this.horizontalOffsetMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HorizontalOffsetMethodSpecified {
            get {
                return this.horizontalOffsetMethodFieldSpecified;
            }
            set {
                this.horizontalOffsetMethodFieldSpecified = value;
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
        public string CrossSlopeDelta {
            get {
                return this.crossSlopeDeltaField;
            }
            set {
                this.crossSlopeDeltaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double CrossSlopeOffset {
            get {
                return this.crossSlopeOffsetField;
            }
            set {
                this.crossSlopeOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CrossSlopeOffsetSpecified {
            get {
                return this.crossSlopeOffsetFieldSpecified;
            }
            set {
                this.crossSlopeOffsetFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double SubgradeDepth {
            get {
                return this.subgradeDepthField;
            }
            set {
                this.subgradeDepthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SubgradeDepthSpecified {
            get {
                return this.subgradeDepthFieldSpecified;
            }
            set {
                this.subgradeDepthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType StakingSubgradeIntersection {
            get {
                return this.stakingSubgradeIntersectionField;
            }
            set {
                this.stakingSubgradeIntersectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakingSubgradeIntersectionSpecified {
            get {
                return this.stakingSubgradeIntersectionFieldSpecified;
            }
            set {
                this.stakingSubgradeIntersectionFieldSpecified = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double NewOffsetForSideSlope {
            get {
                return this.newOffsetForSideSlopeField;
            }
            set {
                this.newOffsetForSideSlopeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NewOffsetForSideSlopeSpecified {
            get {
                return this.newOffsetForSideSlopeFieldSpecified;
            }
            set {
                this.newOffsetForSideSlopeFieldSpecified = value;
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
        
        public bool EquatedStationSpecified {
            get {
                return !object.Equals(this.equatedStationField, null);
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
        
        public bool CrossSlopeDeltaSpecified {
            get {
                return !object.Equals(this.crossSlopeDeltaField, null);
            }
        }
        
        public bool StationClassSpecified {
            get {
                return !object.Equals(this.stationClassField, null);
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
        
        public bool SideSlopeFromAlignmentHingeDefinitionSpecified {
            get {
                return !object.Equals(this.sideSlopeFromAlignmentHingeDefinitionField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class SecondaryRoadDeltas {
        
        private string roadNameField;
        
        private string codeField;
        
        private double calculatedHorizontalConstructionOffsetField;
        
        private double deltaElevationField;
        
        private double offsetToSecondaryMasterAlignmentField;
        
        private double stationField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RoadName {
            get {
                return this.roadNameField;
            }
            set {
                this.roadNameField = value;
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
        public double CalculatedHorizontalConstructionOffset {
            get {
                return this.calculatedHorizontalConstructionOffsetField;
            }
            set {
                this.calculatedHorizontalConstructionOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double DeltaElevation {
            get {
                return this.deltaElevationField;
            }
            set {
                this.deltaElevationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double OffsetToSecondaryMasterAlignment {
            get {
                return this.offsetToSecondaryMasterAlignmentField;
            }
            set {
                this.offsetToSecondaryMasterAlignmentField = value;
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

        public bool RoadNameSpecified {
            get {
                return !object.Equals(this.roadNameField, null);
            }
        }
        
        public bool CodeSpecified {
            get {
                return !object.Equals(this.codeField, null);
            }
        }
        
        public bool CalculatedHorizontalConstructionOffsetSpecified {
            get {
                return !object.Equals(this.calculatedHorizontalConstructionOffsetField, null);
            }
        }
        
        public bool DeltaElevationSpecified {
            get {
                return !object.Equals(this.deltaElevationField, null);
            }
        }
        
        public bool OffsetToSecondaryMasterAlignmentSpecified {
            get {
                return !object.Equals(this.offsetToSecondaryMasterAlignmentField, null);
            }
        }
        
        public bool StationSpecified {
            get {
                return !object.Equals(this.stationField, null);
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class SlopeDesign {
        
        private leftRightSlopeDesignType slopeLeftField;
        
        private leftRightSlopeDesignType slopeRightField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public leftRightSlopeDesignType SlopeLeft {
            get {
                return this.slopeLeftField;
            }
            set {
                this.slopeLeftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public leftRightSlopeDesignType SlopeRight {
            get {
                return this.slopeRightField;
            }
            set {
                this.slopeRightField = value;
            }
        }

        public bool SlopeLeftSpecified {
            get {
                return !object.Equals(this.slopeLeftField, null);
            }
        }
        
        public bool SlopeRightSpecified {
            get {
                return !object.Equals(this.slopeRightField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class leftRightSlopeDesignType {
        
        private sideSlopeType typeField;
        
        private double horizontalDistanceField;
        
        private double verticalDistanceField;
        
        private double slopeDistanceField;
        
        private double gradeField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public sideSlopeType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double HorizontalDistance {
            get {
                return this.horizontalDistanceField;
            }
            set {
                this.horizontalDistanceField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double SlopeDistance {
            get {
                return this.slopeDistanceField;
            }
            set {
                this.slopeDistanceField = value;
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

        public bool TypeSpecified {
            get {
                return !object.Equals(this.typeField, null);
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class StakeoutElevationDesign {
        
        private string designElevationField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DesignElevation {
            get {
                return this.designElevationField;
            }
            set {
                this.designElevationField = value;
            }
        }

        public bool DesignElevationSpecified {
            get {
                return !object.Equals(this.designElevationField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class PositionInTunnel {
        
        private string deltaField;
        
        private string horizontalOffsetField;
        
        private string verticalOffsetField;
        
        private string stationField;
        
        private EquatedStation equatedStationField;
        
        private string profileDistanceField;
        
        private string tunnelNameField;
        
        private string rotatedHorizontalOffsetField;
        
        private string rotatedVerticalOffsetField;
        
        private string distanceFromVertexField;
        
        private string templateSurfaceField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Delta {
            get {
                return this.deltaField;
            }
            set {
                this.deltaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HorizontalOffset {
            get {
                return this.horizontalOffsetField;
            }
            set {
                this.horizontalOffsetField = value;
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
        public string Station {
            get {
                return this.stationField;
            }
            set {
                this.stationField = value;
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
        public string ProfileDistance {
            get {
                return this.profileDistanceField;
            }
            set {
                this.profileDistanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TunnelName {
            get {
                return this.tunnelNameField;
            }
            set {
                this.tunnelNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RotatedHorizontalOffset {
            get {
                return this.rotatedHorizontalOffsetField;
            }
            set {
                this.rotatedHorizontalOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RotatedVerticalOffset {
            get {
                return this.rotatedVerticalOffsetField;
            }
            set {
                this.rotatedVerticalOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DistanceFromVertex {
            get {
                return this.distanceFromVertexField;
            }
            set {
                this.distanceFromVertexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TemplateSurface {
            get {
                return this.templateSurfaceField;
            }
            set {
                this.templateSurfaceField = value;
            }
        }

        public bool DeltaSpecified {
            get {
                return !object.Equals(this.deltaField, null);
            }
        }

        public bool HorizontalOffsetSpecified {
            get {
                return !object.Equals(this.horizontalOffsetField, null);
            }
        }
        
        public bool VerticalOffsetSpecified {
            get {
                return !object.Equals(this.verticalOffsetField, null);
            }
        }
        
        public bool StationSpecified {
            get {
                return !object.Equals(this.stationField, null);
            }
        }
        
        public bool EquatedStationSpecified {
            get {
                return !object.Equals(this.equatedStationField, null);
            }
        }
        
        public bool ProfileDistanceSpecified {
            get {
                return !object.Equals(this.profileDistanceField, null);
            }
        }
        
        public bool TunnelNameSpecified {
            get {
                return !object.Equals(this.tunnelNameField, null);
            }
        }
        
        public bool RotatedHorizontalOffsetSpecified {
            get {
                return !object.Equals(this.rotatedHorizontalOffsetField, null);
            }
        }
        
        public bool RotatedVerticalOffsetSpecified {
            get {
                return !object.Equals(this.rotatedVerticalOffsetField, null);
            }
        }
        
        public bool DistanceFromVertexSpecified {
            get {
                return !object.Equals(this.distanceFromVertexField, null);
            }
        }
        
        public bool TemplateSurfaceSpecified {
            get {
                return !object.Equals(this.templateSurfaceField, null);
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class deviceAxisOrientationType : deviceAxisOrientationBaseType {
        
        private object[] itemsField;

        private ItemsChoiceType1[] itemsElementNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("Attitude", typeof(deviceAttitudeType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("AttitudeStandardDeviation", typeof(deviceAttitudeType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("BiVector", typeof(biVector3DType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("MagneticDirectionDisturbance", typeof(string), DataType="integer", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("MagneticStengthDisturbance", typeof(string), DataType="integer", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("StandardDeviation", typeof(biVector3DType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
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
        public ItemsChoiceType1[] ItemsElementName {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class deviceAttitudeType {
        
        private string pitchField;
        
        private string rollField;
        
        private string yawField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Pitch {
            get {
                return this.pitchField;
            }
            set {
                this.pitchField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Roll {
            get {
                return this.rollField;
            }
            set {
                this.rollField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Yaw {
            get {
                return this.yawField;
            }
            set {
                this.yawField = value;
            }
        }
        
        public bool PitchSpecified {
            get {
                return !object.Equals(this.pitchField, null);
            }
        }
        
        public bool RollSpecified {
            get {
                return !object.Equals(this.rollField, null);
            }
        }
        
        public bool YawSpecified {
            get {
                return !object.Equals(this.yawField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class biVector3DType {
        
        private string xxField;
        
        private string yyField;
        
        private string zzField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string XX {
            get {
                return this.xxField;
            }
            set {
                this.xxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string YY {
            get {
                return this.yyField;
            }
            set {
                this.yyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ZZ {
            get {
                return this.zzField;
            }
            set {
                this.zzField = value;
            }
        }
    }
}

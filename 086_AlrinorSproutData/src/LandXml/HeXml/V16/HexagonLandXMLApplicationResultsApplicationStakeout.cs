namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLApplicationResultsApplicationStakeout : ApplicationType {
        
        private CoordinateKindType stakeoutCoordinateSystemKindField;
        
        private bool stakeoutCoordinateSystemKindFieldSpecified;
        
        private GeodeticDatumKindType stakeoutDatumKindField;
        
        private bool stakeoutDatumKindFieldSpecified;
        
        private HeightKindType stakeoutHeightKindField;
        
        private bool stakeoutHeightKindFieldSpecified;
        
        private string designPointIDField;
        
        private double designPointEastingField;
        
        private double designPointNorthingField;
        
        private double designPointEllHeightField;
        
        private bool designPointEllHeightFieldSpecified;
        
        private double designPointOrthoHeightField;
        
        private bool designPointOrthoHeightFieldSpecified;
        
        private double designPointHeightOffsetField;
        
        private bool designPointHeightOffsetFieldSpecified;
        
        private string stakedPointIDField;
        
        private double stakedPointAzimuthField;
        
        private bool stakedPointAzimuthFieldSpecified;
        
        private bool stakeoutDTMHeightField;
        
        private bool stakeoutDTMHeightFieldSpecified;
        
        private double stakeout1DCoordDiffField;
        
        private bool stakeout1DCoordDiffFieldSpecified;
        
        private double stakeout2DCoordDiffField;
        
        private bool stakeout2DCoordDiffFieldSpecified;
        
        private double stakeout3DCoordDiffField;
        
        private bool stakeout3DCoordDiffFieldSpecified;
        
        private double stakeoutEastingDiffField;
        
        private bool stakeoutEastingDiffFieldSpecified;
        
        private double stakeoutNorthingDiffField;
        
        private bool stakeoutNorthingDiffFieldSpecified;
        
        private double stakeoutHeightDiffField;
        
        private bool stakeoutHeightDiffFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordinateKindType StakeoutCoordinateSystemKind {
            get {
                return this.stakeoutCoordinateSystemKindField;
            }
            set {
                this.stakeoutCoordinateSystemKindField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutCoordinateSystemKindSpecified {
            get {
                return this.stakeoutCoordinateSystemKindFieldSpecified;
            }
            set {
                this.stakeoutCoordinateSystemKindFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GeodeticDatumKindType StakeoutDatumKind {
            get {
                return this.stakeoutDatumKindField;
            }
            set {
                this.stakeoutDatumKindField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutDatumKindSpecified {
            get {
                return this.stakeoutDatumKindFieldSpecified;
            }
            set {
                this.stakeoutDatumKindFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType StakeoutHeightKind {
            get {
                return this.stakeoutHeightKindField;
            }
            set {
                this.stakeoutHeightKindField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutHeightKindSpecified {
            get {
                return this.stakeoutHeightKindFieldSpecified;
            }
            set {
                this.stakeoutHeightKindFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DesignPointID {
            get {
                return this.designPointIDField;
            }
            set {
                this.designPointIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignPointEasting {
            get {
                return this.designPointEastingField;
            }
            set {
                this.designPointEastingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignPointNorthing {
            get {
                return this.designPointNorthingField;
            }
            set {
                this.designPointNorthingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignPointEllHeight {
            get {
                return this.designPointEllHeightField;
            }
            set {
                this.designPointEllHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DesignPointEllHeightSpecified {
            get {
                return this.designPointEllHeightFieldSpecified;
            }
            set {
                this.designPointEllHeightFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignPointOrthoHeight {
            get {
                return this.designPointOrthoHeightField;
            }
            set {
                this.designPointOrthoHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DesignPointOrthoHeightSpecified {
            get {
                return this.designPointOrthoHeightFieldSpecified;
            }
            set {
                this.designPointOrthoHeightFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignPointHeightOffset {
            get {
                return this.designPointHeightOffsetField;
            }
            set {
                this.designPointHeightOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DesignPointHeightOffsetSpecified {
            get {
                return this.designPointHeightOffsetFieldSpecified;
            }
            set {
                this.designPointHeightOffsetFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string StakedPointID {
            get {
                return this.stakedPointIDField;
            }
            set {
                this.stakedPointIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakedPointAzimuth {
            get {
                return this.stakedPointAzimuthField;
            }
            set {
                this.stakedPointAzimuthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakedPointAzimuthSpecified {
            get {
                return this.stakedPointAzimuthFieldSpecified;
            }
            set {
                this.stakedPointAzimuthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool StakeoutDTMHeight {
            get {
                return this.stakeoutDTMHeightField;
            }
            set {
                this.stakeoutDTMHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutDTMHeightSpecified {
            get {
                return this.stakeoutDTMHeightFieldSpecified;
            }
            set {
                this.stakeoutDTMHeightFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Stakeout1DCoordDiff {
            get {
                return this.stakeout1DCoordDiffField;
            }
            set {
                this.stakeout1DCoordDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Stakeout1DCoordDiffSpecified {
            get {
                return this.stakeout1DCoordDiffFieldSpecified;
            }
            set {
                this.stakeout1DCoordDiffFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Stakeout2DCoordDiff {
            get {
                return this.stakeout2DCoordDiffField;
            }
            set {
                this.stakeout2DCoordDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Stakeout2DCoordDiffSpecified {
            get {
                return this.stakeout2DCoordDiffFieldSpecified;
            }
            set {
                this.stakeout2DCoordDiffFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Stakeout3DCoordDiff {
            get {
                return this.stakeout3DCoordDiffField;
            }
            set {
                this.stakeout3DCoordDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Stakeout3DCoordDiffSpecified {
            get {
                return this.stakeout3DCoordDiffFieldSpecified;
            }
            set {
                this.stakeout3DCoordDiffFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutEastingDiff {
            get {
                return this.stakeoutEastingDiffField;
            }
            set {
                this.stakeoutEastingDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutEastingDiffSpecified {
            get {
                return this.stakeoutEastingDiffFieldSpecified;
            }
            set {
                this.stakeoutEastingDiffFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutNorthingDiff {
            get {
                return this.stakeoutNorthingDiffField;
            }
            set {
                this.stakeoutNorthingDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutNorthingDiffSpecified {
            get {
                return this.stakeoutNorthingDiffFieldSpecified;
            }
            set {
                this.stakeoutNorthingDiffFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutHeightDiff {
            get {
                return this.stakeoutHeightDiffField;
            }
            set {
                this.stakeoutHeightDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutHeightDiffSpecified {
            get {
                return this.stakeoutHeightDiffFieldSpecified;
            }
            set {
                this.stakeoutHeightDiffFieldSpecified = value;
            }
        }

        private string pointNameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PointName {
            get {
                return this.pointNameField;
            }
            set {
                this.pointNameField = value;
            }
        }

        private bool stakeoutCoordSystemSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutCoordSystemSpecified {
            get {
                return this.stakeoutCoordSystemSpecifiedField;
            }
            set {
                this.stakeoutCoordSystemSpecifiedField = value;
            }
        }

        private CoordinateKindType stakeoutCoordSystemField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordinateKindType StakeoutCoordSystem {
            get {
                return this.stakeoutCoordSystemField;
            }
            set {
                this.stakeoutCoordSystemField = value;
            }
        }

        private bool stakeoutGeodeticDatumSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutGeodeticDatumSpecified {
            get {
                return this.stakeoutGeodeticDatumSpecifiedField;
            }
            set {
                this.stakeoutGeodeticDatumSpecifiedField = value;
            }
        }

        private double stakeoutGeodeticDatumField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutGeodeticDatum {
            get {
                return this.stakeoutGeodeticDatumField;
            }
            set {
                this.stakeoutGeodeticDatumField = value;
            }
        }

        private double stakeoutXField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutX {
            get {
                return this.stakeoutXField;
            }
            set {
                this.stakeoutXField = value;
            }
        }

        private double stakeoutYField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutY {
            get {
                return this.stakeoutYField;
            }
            set {
                this.stakeoutYField = value;
            }
        }

        private bool stakeoutElevationSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutElevationSpecified {
            get {
                return this.stakeoutElevationSpecifiedField;
            }
            set {
                this.stakeoutElevationSpecifiedField = value;
            }
        }

        private double stakeoutElevationField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutElevation {
            get {
                return this.stakeoutElevationField;
            }
            set {
                this.stakeoutElevationField = value;
            }
        }

        private bool stakeoutEllipsoidalHeightSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutEllipsoidalHeightSpecified {
            get {
                return this.stakeoutEllipsoidalHeightSpecifiedField;
            }
            set {
                this.stakeoutEllipsoidalHeightSpecifiedField = value;
            }
        }

        private double stakeoutEllipsoidalHeightField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutEllipsoidalHeight {
            get {
                return this.stakeoutEllipsoidalHeightField;
            }
            set {
                this.stakeoutEllipsoidalHeightField = value;
            }
        }

        private bool stakeoutAngleDiffSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutAngleDiffSpecified {
            get {
                return this.stakeoutAngleDiffSpecifiedField;
            }
            set {
                this.stakeoutAngleDiffSpecifiedField = value;
            }
        }

        private double stakeoutAngleDiffField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutAngleDiff {
            get {
                return this.stakeoutAngleDiffField;
            }
            set {
                this.stakeoutAngleDiffField = value;
            }
        }

        private bool stakeoutElevationDiffSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutElevationDiffSpecified {
            get {
                return this.stakeoutElevationDiffSpecifiedField;
            }
            set {
                this.stakeoutElevationDiffSpecifiedField = value;
            }
        }

        private double stakeoutElevationDiffField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutElevationDiff {
            get {
                return this.stakeoutElevationDiffField;
            }
            set {
                this.stakeoutElevationDiffField = value;
            }
        }

        private bool stakeoutCoordDiffSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutCoordDiffSpecified {
            get {
                return this.stakeoutCoordDiffSpecifiedField;
            }
            set {
                this.stakeoutCoordDiffSpecifiedField = value;
            }
        }

        private double stakeoutCoordDiffField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutCoordDiff {
            get {
                return this.stakeoutCoordDiffField;
            }
            set {
                this.stakeoutCoordDiffField = value;
            }
        }

        private bool stakeoutPotentialGlobalDiffSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutPotentialGlobalDiffSpecified {
            get {
                return this.stakeoutPotentialGlobalDiffSpecifiedField;
            }
            set {
                this.stakeoutPotentialGlobalDiffSpecifiedField = value;
            }
        }

        private double stakeoutPotentialGlobalDiffField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutPotentialGlobalDiff {
            get {
                return this.stakeoutPotentialGlobalDiffField;
            }
            set {
                this.stakeoutPotentialGlobalDiffField = value;
            }
        }

        private bool coordinateSystemCoordinateTypeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool CoordinateSystemCoordinateType {
            get {
                return this.coordinateSystemCoordinateTypeField;
            }
            set {
                this.coordinateSystemCoordinateTypeField = value;
            }
        }

        private bool coordinateSystemAngularMeasureField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool CoordinateSystemAngularMeasure {
            get {
                return this.coordinateSystemAngularMeasureField;
            }
            set {
                this.coordinateSystemAngularMeasureField = value;
            }
        }

        private double stakeoutNorthingField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutNorthing {
            get {
                return this.stakeoutNorthingField;
            }
            set {
                this.stakeoutNorthingField = value;
            }
        }

        private double stakeoutEastingField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutEasting {
            get {
                return this.stakeoutEastingField;
            }
            set {
                this.stakeoutEastingField = value;
            }
        }

        private double stakeoutHeightField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutHeight {
            get {
                return this.stakeoutHeightField;
            }
            set {
                this.stakeoutHeightField = value;
            }
        }

        private double designMachineSlopeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignMachineSlope {
            get {
                return this.designMachineSlopeField;
            }
            set {
                this.designMachineSlopeField = value;
            }
        }

        private bool designPointIsSideslipField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool DesignPointIsSideslip {
            get {
                return this.designPointIsSideslipField;
            }
            set {
                this.designPointIsSideslipField = value;
            }
        }

        private bool stakeoutAzimuthSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutAzimuthSpecified {
            get {
                return this.stakeoutAzimuthSpecifiedField;
            }
            set {
                this.stakeoutAzimuthSpecifiedField = value;
            }
        }

        private double stakeoutAzimuthField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutAzimuth {
            get {
                return this.stakeoutAzimuthField;
            }
            set {
                this.stakeoutAzimuthField = value;
            }
        }

        private System.DateTime dateField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime Date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }

        private CoordSysKind coordinateSystemLocationTypeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordSysKind CoordinateSystemLocationType {
            get {
                return this.coordinateSystemLocationTypeField;
            }
            set {
                this.coordinateSystemLocationTypeField = value;
            }
        }

        private GeodeticDatumKind coordinateSystemLongRotationDirectionField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GeodeticDatumKind CoordinateSystemLongRotationDirection {
            get {
                return this.coordinateSystemLongRotationDirectionField;
            }
            set {
                this.coordinateSystemLongRotationDirectionField = value;
            }
        }

        private string originatorIdField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OriginatorId {
            get {
                return this.originatorIdField;
            }
            set {
                this.originatorIdField = value;
            }
        }

        private string taskNameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TaskName {
            get {
                return this.taskNameField;
            }
            set {
                this.taskNameField = value;
            }
        }

        private string uuidField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Uuid {
            get {
                return this.uuidField;
            }
            set {
                this.uuidField = value;
            }
        }
    }
}

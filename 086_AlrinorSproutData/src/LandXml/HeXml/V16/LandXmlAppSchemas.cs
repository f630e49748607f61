namespace Alrinor.Sprout.Data.LandXml.HeXml.V16 {
    using System.Xml.Serialization;
    using System;
    using System.Xml;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    public class HexagonLandXMLApplicationResultsApplicationCOGOInverseArcPtsCurrPos : COGOLineArcSegmentationCommon {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    public class HexagonLandXMLApplicationResultsApplicationLevelStakeout : ApplicationType {
        
        private string levelSetupIDField;
        
        private HeightKindType stakeoutHeightKindField;
        
        private bool stakeoutHeightKindFieldSpecified;
        
        private string designPointIDField;
        
        private double designPointEastingField;
        
        private bool designPointEastingFieldSpecified;
        
        private double designPointNorthingField;
        
        private bool designPointNorthingFieldSpecified;
        
        private double designPointOrthoHeightField;
        
        private double designPointHeightOffsetField;
        
        private bool designPointHeightOffsetFieldSpecified;
        
        private string stakedPointIDField;
        
        private double stakedDeltaHeightDiffField;
        
        private bool stakedDeltaHeightDiffFieldSpecified;
        
        private double stakedDistDiffField;
        
        private bool stakedDistDiffFieldSpecified;
        
        private double stakedHeightDiffField;
        
        private bool stakedHeightDiffFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string levelSetupID {
            get {
                return this.levelSetupIDField;
            }
            set {
                this.levelSetupIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType StakeoutHeightKind {
            get {
                return this.stakeoutHeightKindField;
            }
            set {
                this.stakeoutHeightKindField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutHeightKindSpecified {
            get {
                return this.stakeoutHeightKindFieldSpecified;
            }
            set {
                this.stakeoutHeightKindFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DesignPointID {
            get {
                return this.designPointIDField;
            }
            set {
                this.designPointIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignPointEasting {
            get {
                return this.designPointEastingField;
            }
            set {
                this.designPointEastingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DesignPointEastingSpecified {
            get {
                return this.designPointEastingFieldSpecified;
            }
            set {
                this.designPointEastingFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignPointNorthing {
            get {
                return this.designPointNorthingField;
            }
            set {
                this.designPointNorthingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DesignPointNorthingSpecified {
            get {
                return this.designPointNorthingFieldSpecified;
            }
            set {
                this.designPointNorthingFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignPointOrthoHeight {
            get {
                return this.designPointOrthoHeightField;
            }
            set {
                this.designPointOrthoHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignPointHeightOffset {
            get {
                return this.designPointHeightOffsetField;
            }
            set {
                this.designPointHeightOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DesignPointHeightOffsetSpecified {
            get {
                return this.designPointHeightOffsetFieldSpecified;
            }
            set {
                this.designPointHeightOffsetFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string StakedPointID {
            get {
                return this.stakedPointIDField;
            }
            set {
                this.stakedPointIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakedDeltaHeightDiff {
            get {
                return this.stakedDeltaHeightDiffField;
            }
            set {
                this.stakedDeltaHeightDiffField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakedDeltaHeightDiffSpecified {
            get {
                return this.stakedDeltaHeightDiffFieldSpecified;
            }
            set {
                this.stakedDeltaHeightDiffFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakedDistDiff {
            get {
                return this.stakedDistDiffField;
            }
            set {
                this.stakedDistDiffField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakedDistDiffSpecified {
            get {
                return this.stakedDistDiffFieldSpecified;
            }
            set {
                this.stakedDistDiffFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakedHeightDiff {
            get {
                return this.stakedHeightDiffField;
            }
            set {
                this.stakedHeightDiffField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakedHeightDiffSpecified {
            get {
                return this.stakedHeightDiffFieldSpecified;
            }
            set {
                this.stakedHeightDiffFieldSpecified = value;
            }
        }

        private bool requiredSlopeDistSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RequiredSlopeDistSpecified {
            get {
                return this.requiredSlopeDistSpecifiedField;
            }
            set {
                this.requiredSlopeDistSpecifiedField = value;
            }
        }

        private double requiredSlopeDistField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RequiredSlopeDist {
            get {
                return this.requiredSlopeDistField;
            }
            set {
                this.requiredSlopeDistField = value;
            }
        }
    }
}
namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
    using System.Xml.Serialization;
    using System;
    using System.Xml;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public class HexagonLandXML {
        
        private HexagonLandXMLCoordinateSystem coordinateSystemField;
        
        private HexagonLandXMLPoint[] pointField;
        
        private HexagonLandXMLSurvey[] surveyField;
        
        private HexagonLandXMLPlanFeature[] planFeatureField;
        
        private HexagonLandXMLParcel[] parcelField;
        
        private HexagonLandXMLAlignments[] alignmentsField;
        
        private HexagonLandXMLFreeCode[] freeCodesField;
        
        private HexagonLandXMLCodelist[] codelistField;
        
        private HexagonLandXMLApplicationResults applicationResultsField;
        
        public HexagonLandXML() {
            this.applicationResultsField = new HexagonLandXMLApplicationResults();
            this.coordinateSystemField = new HexagonLandXMLCoordinateSystem();
        }
        
        public HexagonLandXMLCoordinateSystem CoordinateSystem {
            get {
                return this.coordinateSystemField;
            }
            set {
                this.coordinateSystemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Point")]
        public HexagonLandXMLPoint[] Point {
            get {
                return this.pointField;
            }
            set {
                this.pointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Survey")]
        public HexagonLandXMLSurvey[] Survey {
            get {
                return this.surveyField;
            }
            set {
                this.surveyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PlanFeature")]
        public HexagonLandXMLPlanFeature[] PlanFeature {
            get {
                return this.planFeatureField;
            }
            set {
                this.planFeatureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Parcel")]
        public HexagonLandXMLParcel[] Parcel {
            get {
                return this.parcelField;
            }
            set {
                this.parcelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Alignments")]
        public HexagonLandXMLAlignments[] Alignments {
            get {
                return this.alignmentsField;
            }
            set {
                this.alignmentsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("FreeCode", IsNullable=false)]
        public HexagonLandXMLFreeCode[] FreeCodes {
            get {
                return this.freeCodesField;
            }
            set {
                this.freeCodesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Codelist")]
        public HexagonLandXMLCodelist[] Codelist {
            get {
                return this.codelistField;
            }
            set {
                this.codelistField = value;
            }
        }
        
        public HexagonLandXMLApplicationResults ApplicationResults {
            get {
                return this.applicationResultsField;
            }
            set {
                this.applicationResultsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public class HexagonLandXMLCoordinateSystem {
        
        private HexagonLandXMLCoordinateSystemEllipsoid ellipsoidField;
        
        private HexagonLandXMLCoordinateSystemDatumTransformation datumTransformationField;
        
        private HexagonLandXMLCoordinateSystemProjection projectionField;
        
        private HexagonLandXMLCoordinateSystemProjectedTransformation projectedTransformationField;
        
        private HexagonLandXMLCoordinateSystemGeoidModel geoidModelField;
        
        private HexagonLandXMLCoordinateSystemCsCsModel csCsModelField;
        
        private string nameField;
        
        private System.Nullable<CoordinateSystemType> typeField;
        
        private ResidualDistrKindType residualDistributionKindField;
        
        public HexagonLandXMLCoordinateSystem() {
            this.projectionField = new HexagonLandXMLCoordinateSystemProjection();
            this.projectedTransformationField = new HexagonLandXMLCoordinateSystemProjectedTransformation();
            this.geoidModelField = new HexagonLandXMLCoordinateSystemGeoidModel();
            this.csCsModelField = new HexagonLandXMLCoordinateSystemCsCsModel();
            this.datumTransformationField = new HexagonLandXMLCoordinateSystemDatumTransformation();
            this.ellipsoidField = new HexagonLandXMLCoordinateSystemEllipsoid();
            this.residualDistributionKindField = ResidualDistrKindType.nodistribution;
        }
        
        public HexagonLandXMLCoordinateSystemEllipsoid Ellipsoid {
            get {
                return this.ellipsoidField;
            }
            set {
                this.ellipsoidField = value;
            }
        }
        
        public HexagonLandXMLCoordinateSystemDatumTransformation DatumTransformation {
            get {
                return this.datumTransformationField;
            }
            set {
                this.datumTransformationField = value;
            }
        }
        
        public HexagonLandXMLCoordinateSystemProjection Projection {
            get {
                return this.projectionField;
            }
            set {
                this.projectionField = value;
            }
        }
        
        public HexagonLandXMLCoordinateSystemProjectedTransformation ProjectedTransformation {
            get {
                return this.projectedTransformationField;
            }
            set {
                this.projectedTransformationField = value;
            }
        }
        
        public HexagonLandXMLCoordinateSystemGeoidModel GeoidModel {
            get {
                return this.geoidModelField;
            }
            set {
                this.geoidModelField = value;
            }
        }
        
        public HexagonLandXMLCoordinateSystemCsCsModel CsCsModel {
            get {
                return this.csCsModelField;
            }
            set {
                this.csCsModelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordinateSystemType type {
            get {
                if ((this.typeField.HasValue == false)) {
                    return CoordinateSystemType.Item1step;
                }
                return this.typeField.Value;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeSpecified {
            get {
                return this.typeField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.typeField = default(System.Nullable<CoordinateSystemType>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(ResidualDistrKindType.nodistribution)]
        public ResidualDistrKindType residualDistributionKind {
            get {
                return this.residualDistributionKindField;
            }
            set {
                this.residualDistributionKindField = value;
            }
        }
    }
}

namespace Alrinor.Sprout.Data.LandXml.HeXml.V18 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLApplicationResults {
        
        private HexagonLandXMLApplicationResultsApplicationSurvey[] applicationSurveyField;
        
        private HexagonLandXMLApplicationResultsApplicationStakeout[] applicationStakeoutField;
        
        private HexagonLandXMLApplicationResultsApplicationReflineMeasure[] applicationReflineMeasureField;
        
        private HexagonLandXMLApplicationResultsApplicationRefLineStakeout[] applicationRefLineStakeoutField;
        
        private HexagonLandXMLApplicationResultsApplicationCOGOInverse[] applicationCOGOInverseField;
        
        private HexagonLandXMLApplicationResultsApplicationCOGOTraverse[] applicationCOGOTraverseField;
        
        private HexagonLandXMLApplicationResultsApplicationCOGOIntersection[] applicationCOGOIntersectionField;
        
        private HexagonLandXMLApplicationResultsApplicationCOGOLineArc[] applicationCOGOLineArcField;
        
        private HexagonLandXMLApplicationResultsApplicationCOGOShiftRotateScale[] applicationCOGOShiftRotateScaleField;
        
        private HexagonLandXMLApplicationResultsApplicationCOGOArea[] applicationCOGOAreaField;
        
        private HexagonLandXMLApplicationResultsApplicationCOGOShiftRotateScaleMatchPoints[] applicationCOGOShiftRotateScaleMatchPointsField;
        
        private HexagonLandXMLApplicationResultsApplicationCOGOInversePtLine[] applicationCOGOInversePtLineField;
        
        private HexagonLandXMLApplicationResultsApplicationRefPlane[] applicationRefPlaneField;
        
        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad[] applicationRoadRunnerRoadField;
        
        private HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint[] applicationGPSHiddenPointField;
        
        private HexagonLandXMLApplicationResultsApplicationTPSSetupResults[] applicationTPSSetupResultsField;
        
        private HexagonLandXMLApplicationResultsApplicationTraverse[] applicationTraverseField;
        
        private HexagonLandXMLApplicationResultsApplicationSetsOfAngles[] applicationSetsOfAnglesField;
        
        private HexagonLandXMLApplicationResultsApplicationCheckAndAdjust[] applicationCheckAndAdjustField;
        
        private HexagonLandXMLApplicationResultsApplicationRoadRunnerTunnel[] applicationRoadRunnerTunnelField;
        
        private HexagonLandXMLApplicationResultsApplicationHiddenPoint[] applicationHiddenPointField;
        
        private HexagonLandXMLApplicationResultsApplicationCheckRecordedPoint[] applicationCheckRecordedPointField;
        
        private HexagonLandXMLApplicationResultsApplicationSetsOfAnglesList[] applicationSetsOfAnglesListField;
        
        private HexagonLandXMLApplicationResultsApplicationSurfaces[] applicationSurfacesField;
        
        private HexagonLandXMLApplicationResultsApplicationVolumes[] applicationVolumesField;
        
        private HexagonLandXMLApplicationResultsApplicationQuickVolumes[] applicationQuickVolumesField;
        
        private HexagonLandXMLApplicationResultsApplicationQuickSurfaces[] applicationQuickSurfacesField;
        
        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRail[] applicationRoadRunnerRailField;
        
        private HexagonLandXMLApplicationResultsApplicationCOGOInverseArcPtsCurrPos[] applicationCOGOInverseArcPtsCurrPosField;
        
        private HexagonLandXMLApplicationResultsApplicationLevelStakeout[] applicationLevelStakeoutField;
        
        private HexagonLandXMLApplicationResultsApplicationMeasureForesight[] applicationMeasureForesightField;
        
        private HexagonLandXMLApplicationResultsApplicationGeneric[] applicationGenericField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationSurvey")]
        public HexagonLandXMLApplicationResultsApplicationSurvey[] ApplicationSurvey {
            get {
                return this.applicationSurveyField;
            }
            set {
                this.applicationSurveyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationStakeout")]
        public HexagonLandXMLApplicationResultsApplicationStakeout[] ApplicationStakeout {
            get {
                return this.applicationStakeoutField;
            }
            set {
                this.applicationStakeoutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationReflineMeasure")]
        public HexagonLandXMLApplicationResultsApplicationReflineMeasure[] ApplicationReflineMeasure {
            get {
                return this.applicationReflineMeasureField;
            }
            set {
                this.applicationReflineMeasureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationRefLineStakeout")]
        public HexagonLandXMLApplicationResultsApplicationRefLineStakeout[] ApplicationRefLineStakeout {
            get {
                return this.applicationRefLineStakeoutField;
            }
            set {
                this.applicationRefLineStakeoutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationCOGOInverse")]
        public HexagonLandXMLApplicationResultsApplicationCOGOInverse[] ApplicationCOGOInverse {
            get {
                return this.applicationCOGOInverseField;
            }
            set {
                this.applicationCOGOInverseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationCOGOTraverse")]
        public HexagonLandXMLApplicationResultsApplicationCOGOTraverse[] ApplicationCOGOTraverse {
            get {
                return this.applicationCOGOTraverseField;
            }
            set {
                this.applicationCOGOTraverseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationCOGOIntersection")]
        public HexagonLandXMLApplicationResultsApplicationCOGOIntersection[] ApplicationCOGOIntersection {
            get {
                return this.applicationCOGOIntersectionField;
            }
            set {
                this.applicationCOGOIntersectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationCOGOLineArc")]
        public HexagonLandXMLApplicationResultsApplicationCOGOLineArc[] ApplicationCOGOLineArc {
            get {
                return this.applicationCOGOLineArcField;
            }
            set {
                this.applicationCOGOLineArcField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationCOGOShiftRotateScale")]
        public HexagonLandXMLApplicationResultsApplicationCOGOShiftRotateScale[] ApplicationCOGOShiftRotateScale {
            get {
                return this.applicationCOGOShiftRotateScaleField;
            }
            set {
                this.applicationCOGOShiftRotateScaleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationCOGOArea")]
        public HexagonLandXMLApplicationResultsApplicationCOGOArea[] ApplicationCOGOArea {
            get {
                return this.applicationCOGOAreaField;
            }
            set {
                this.applicationCOGOAreaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationCOGOShiftRotateScaleMatchPoints")]
        public HexagonLandXMLApplicationResultsApplicationCOGOShiftRotateScaleMatchPoints[] ApplicationCOGOShiftRotateScaleMatchPoints {
            get {
                return this.applicationCOGOShiftRotateScaleMatchPointsField;
            }
            set {
                this.applicationCOGOShiftRotateScaleMatchPointsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationCOGOInversePtLine")]
        public HexagonLandXMLApplicationResultsApplicationCOGOInversePtLine[] ApplicationCOGOInversePtLine {
            get {
                return this.applicationCOGOInversePtLineField;
            }
            set {
                this.applicationCOGOInversePtLineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationRefPlane")]
        public HexagonLandXMLApplicationResultsApplicationRefPlane[] ApplicationRefPlane {
            get {
                return this.applicationRefPlaneField;
            }
            set {
                this.applicationRefPlaneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationRoadRunnerRoad")]
        public HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad[] ApplicationRoadRunnerRoad {
            get {
                return this.applicationRoadRunnerRoadField;
            }
            set {
                this.applicationRoadRunnerRoadField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationGPSHiddenPoint")]
        public HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint[] ApplicationGPSHiddenPoint {
            get {
                return this.applicationGPSHiddenPointField;
            }
            set {
                this.applicationGPSHiddenPointField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationTPSSetupResults")]
        public HexagonLandXMLApplicationResultsApplicationTPSSetupResults[] ApplicationTPSSetupResults {
            get {
                return this.applicationTPSSetupResultsField;
            }
            set {
                this.applicationTPSSetupResultsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationTraverse")]
        public HexagonLandXMLApplicationResultsApplicationTraverse[] ApplicationTraverse {
            get {
                return this.applicationTraverseField;
            }
            set {
                this.applicationTraverseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationSetsOfAngles")]
        public HexagonLandXMLApplicationResultsApplicationSetsOfAngles[] ApplicationSetsOfAngles {
            get {
                return this.applicationSetsOfAnglesField;
            }
            set {
                this.applicationSetsOfAnglesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationCheckAndAdjust")]
        public HexagonLandXMLApplicationResultsApplicationCheckAndAdjust[] ApplicationCheckAndAdjust {
            get {
                return this.applicationCheckAndAdjustField;
            }
            set {
                this.applicationCheckAndAdjustField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationRoadRunnerTunnel")]
        public HexagonLandXMLApplicationResultsApplicationRoadRunnerTunnel[] ApplicationRoadRunnerTunnel {
            get {
                return this.applicationRoadRunnerTunnelField;
            }
            set {
                this.applicationRoadRunnerTunnelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationHiddenPoint")]
        public HexagonLandXMLApplicationResultsApplicationHiddenPoint[] ApplicationHiddenPoint {
            get {
                return this.applicationHiddenPointField;
            }
            set {
                this.applicationHiddenPointField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationCheckRecordedPoint")]
        public HexagonLandXMLApplicationResultsApplicationCheckRecordedPoint[] ApplicationCheckRecordedPoint {
            get {
                return this.applicationCheckRecordedPointField;
            }
            set {
                this.applicationCheckRecordedPointField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationSetsOfAnglesList")]
        public HexagonLandXMLApplicationResultsApplicationSetsOfAnglesList[] ApplicationSetsOfAnglesList {
            get {
                return this.applicationSetsOfAnglesListField;
            }
            set {
                this.applicationSetsOfAnglesListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationSurfaces")]
        public HexagonLandXMLApplicationResultsApplicationSurfaces[] ApplicationSurfaces {
            get {
                return this.applicationSurfacesField;
            }
            set {
                this.applicationSurfacesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationVolumes")]
        public HexagonLandXMLApplicationResultsApplicationVolumes[] ApplicationVolumes {
            get {
                return this.applicationVolumesField;
            }
            set {
                this.applicationVolumesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationQuickVolumes")]
        public HexagonLandXMLApplicationResultsApplicationQuickVolumes[] ApplicationQuickVolumes {
            get {
                return this.applicationQuickVolumesField;
            }
            set {
                this.applicationQuickVolumesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationQuickSurfaces")]
        public HexagonLandXMLApplicationResultsApplicationQuickSurfaces[] ApplicationQuickSurfaces {
            get {
                return this.applicationQuickSurfacesField;
            }
            set {
                this.applicationQuickSurfacesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationRoadRunnerRail")]
        public HexagonLandXMLApplicationResultsApplicationRoadRunnerRail[] ApplicationRoadRunnerRail {
            get {
                return this.applicationRoadRunnerRailField;
            }
            set {
                this.applicationRoadRunnerRailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationCOGOInverseArcPtsCurrPos")]
        public HexagonLandXMLApplicationResultsApplicationCOGOInverseArcPtsCurrPos[] ApplicationCOGOInverseArcPtsCurrPos {
            get {
                return this.applicationCOGOInverseArcPtsCurrPosField;
            }
            set {
                this.applicationCOGOInverseArcPtsCurrPosField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationLevelStakeout")]
        public HexagonLandXMLApplicationResultsApplicationLevelStakeout[] ApplicationLevelStakeout {
            get {
                return this.applicationLevelStakeoutField;
            }
            set {
                this.applicationLevelStakeoutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationMeasureForesight")]
        public HexagonLandXMLApplicationResultsApplicationMeasureForesight[] ApplicationMeasureForesight {
            get {
                return this.applicationMeasureForesightField;
            }
            set {
                this.applicationMeasureForesightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationGeneric")]
        public HexagonLandXMLApplicationResultsApplicationGeneric[] ApplicationGeneric {
            get {
                return this.applicationGenericField;
            }
            set {
                this.applicationGenericField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("Item")]
        public HexagonLandXMLApplicationResultsApplicationTraverse Item { get; set; }
    }
}

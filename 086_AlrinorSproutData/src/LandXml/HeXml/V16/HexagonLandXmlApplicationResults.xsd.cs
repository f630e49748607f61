using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V16 {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationSurvey", Order=0)]
        public HexagonLandXMLApplicationResultsApplicationSurvey[] ApplicationSurvey {
            get {
                return this.applicationSurveyField;
            }
            set {
                this.applicationSurveyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationStakeout", Order=1)]
        public HexagonLandXMLApplicationResultsApplicationStakeout[] ApplicationStakeout {
            get {
                return this.applicationStakeoutField;
            }
            set {
                this.applicationStakeoutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationReflineMeasure", Order=2)]
        public HexagonLandXMLApplicationResultsApplicationReflineMeasure[] ApplicationReflineMeasure {
            get {
                return this.applicationReflineMeasureField;
            }
            set {
                this.applicationReflineMeasureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationRefLineStakeout", Order=3)]
        public HexagonLandXMLApplicationResultsApplicationRefLineStakeout[] ApplicationRefLineStakeout {
            get {
                return this.applicationRefLineStakeoutField;
            }
            set {
                this.applicationRefLineStakeoutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationCOGOInverse", Order=4)]
        public HexagonLandXMLApplicationResultsApplicationCOGOInverse[] ApplicationCOGOInverse {
            get {
                return this.applicationCOGOInverseField;
            }
            set {
                this.applicationCOGOInverseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationCOGOTraverse", Order=5)]
        public HexagonLandXMLApplicationResultsApplicationCOGOTraverse[] ApplicationCOGOTraverse {
            get {
                return this.applicationCOGOTraverseField;
            }
            set {
                this.applicationCOGOTraverseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationCOGOIntersection", Order=6)]
        public HexagonLandXMLApplicationResultsApplicationCOGOIntersection[] ApplicationCOGOIntersection {
            get {
                return this.applicationCOGOIntersectionField;
            }
            set {
                this.applicationCOGOIntersectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationCOGOLineArc", Order=7)]
        public HexagonLandXMLApplicationResultsApplicationCOGOLineArc[] ApplicationCOGOLineArc {
            get {
                return this.applicationCOGOLineArcField;
            }
            set {
                this.applicationCOGOLineArcField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationCOGOShiftRotateScale", Order=8)]
        public HexagonLandXMLApplicationResultsApplicationCOGOShiftRotateScale[] ApplicationCOGOShiftRotateScale {
            get {
                return this.applicationCOGOShiftRotateScaleField;
            }
            set {
                this.applicationCOGOShiftRotateScaleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationCOGOArea", Order=9)]
        public HexagonLandXMLApplicationResultsApplicationCOGOArea[] ApplicationCOGOArea {
            get {
                return this.applicationCOGOAreaField;
            }
            set {
                this.applicationCOGOAreaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationCOGOShiftRotateScaleMatchPoints", Order=10)]
        public HexagonLandXMLApplicationResultsApplicationCOGOShiftRotateScaleMatchPoints[] ApplicationCOGOShiftRotateScaleMatchPoints {
            get {
                return this.applicationCOGOShiftRotateScaleMatchPointsField;
            }
            set {
                this.applicationCOGOShiftRotateScaleMatchPointsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationCOGOInversePtLine", Order=11)]
        public HexagonLandXMLApplicationResultsApplicationCOGOInversePtLine[] ApplicationCOGOInversePtLine {
            get {
                return this.applicationCOGOInversePtLineField;
            }
            set {
                this.applicationCOGOInversePtLineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationRefPlane", Order=12)]
        public HexagonLandXMLApplicationResultsApplicationRefPlane[] ApplicationRefPlane {
            get {
                return this.applicationRefPlaneField;
            }
            set {
                this.applicationRefPlaneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationRoadRunnerRoad", Order=13)]
        public HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad[] ApplicationRoadRunnerRoad {
            get {
                return this.applicationRoadRunnerRoadField;
            }
            set {
                this.applicationRoadRunnerRoadField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationGPSHiddenPoint", Order=14)]
        public HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint[] ApplicationGPSHiddenPoint {
            get {
                return this.applicationGPSHiddenPointField;
            }
            set {
                this.applicationGPSHiddenPointField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationTPSSetupResults", Order=15)]
        public HexagonLandXMLApplicationResultsApplicationTPSSetupResults[] ApplicationTPSSetupResults {
            get {
                return this.applicationTPSSetupResultsField;
            }
            set {
                this.applicationTPSSetupResultsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationTraverse", Order=16)]
        public HexagonLandXMLApplicationResultsApplicationTraverse[] ApplicationTraverse {
            get {
                return this.applicationTraverseField;
            }
            set {
                this.applicationTraverseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationSetsOfAngles", Order=17)]
        public HexagonLandXMLApplicationResultsApplicationSetsOfAngles[] ApplicationSetsOfAngles {
            get {
                return this.applicationSetsOfAnglesField;
            }
            set {
                this.applicationSetsOfAnglesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationCheckAndAdjust", Order=18)]
        public HexagonLandXMLApplicationResultsApplicationCheckAndAdjust[] ApplicationCheckAndAdjust {
            get {
                return this.applicationCheckAndAdjustField;
            }
            set {
                this.applicationCheckAndAdjustField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationRoadRunnerTunnel", Order=19)]
        public HexagonLandXMLApplicationResultsApplicationRoadRunnerTunnel[] ApplicationRoadRunnerTunnel {
            get {
                return this.applicationRoadRunnerTunnelField;
            }
            set {
                this.applicationRoadRunnerTunnelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationHiddenPoint", Order=20)]
        public HexagonLandXMLApplicationResultsApplicationHiddenPoint[] ApplicationHiddenPoint {
            get {
                return this.applicationHiddenPointField;
            }
            set {
                this.applicationHiddenPointField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationCheckRecordedPoint", Order=21)]
        public HexagonLandXMLApplicationResultsApplicationCheckRecordedPoint[] ApplicationCheckRecordedPoint {
            get {
                return this.applicationCheckRecordedPointField;
            }
            set {
                this.applicationCheckRecordedPointField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationSetsOfAnglesList", Order=22)]
        public HexagonLandXMLApplicationResultsApplicationSetsOfAnglesList[] ApplicationSetsOfAnglesList {
            get {
                return this.applicationSetsOfAnglesListField;
            }
            set {
                this.applicationSetsOfAnglesListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationSurfaces", Order=23)]
        public HexagonLandXMLApplicationResultsApplicationSurfaces[] ApplicationSurfaces {
            get {
                return this.applicationSurfacesField;
            }
            set {
                this.applicationSurfacesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationVolumes", Order=24)]
        public HexagonLandXMLApplicationResultsApplicationVolumes[] ApplicationVolumes {
            get {
                return this.applicationVolumesField;
            }
            set {
                this.applicationVolumesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationQuickVolumes", Order=25)]
        public HexagonLandXMLApplicationResultsApplicationQuickVolumes[] ApplicationQuickVolumes {
            get {
                return this.applicationQuickVolumesField;
            }
            set {
                this.applicationQuickVolumesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationQuickSurfaces", Order=26)]
        public HexagonLandXMLApplicationResultsApplicationQuickSurfaces[] ApplicationQuickSurfaces {
            get {
                return this.applicationQuickSurfacesField;
            }
            set {
                this.applicationQuickSurfacesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationRoadRunnerRail", Order=27)]
        public HexagonLandXMLApplicationResultsApplicationRoadRunnerRail[] ApplicationRoadRunnerRail {
            get {
                return this.applicationRoadRunnerRailField;
            }
            set {
                this.applicationRoadRunnerRailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationCOGOInverseArcPtsCurrPos", Order=28)]
        public HexagonLandXMLApplicationResultsApplicationCOGOInverseArcPtsCurrPos[] ApplicationCOGOInverseArcPtsCurrPos {
            get {
                return this.applicationCOGOInverseArcPtsCurrPosField;
            }
            set {
                this.applicationCOGOInverseArcPtsCurrPosField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ApplicationLevelStakeout", Order=29)]
        public HexagonLandXMLApplicationResultsApplicationLevelStakeout[] ApplicationLevelStakeout {
            get {
                return this.applicationLevelStakeoutField;
            }
            set {
                this.applicationLevelStakeoutField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    public class HexagonLandXMLApplicationResultsApplicationSurvey : ApplicationType {
    }
}

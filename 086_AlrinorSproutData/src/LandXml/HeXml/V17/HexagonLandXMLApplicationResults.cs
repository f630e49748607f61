namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.ComponentModel;

    [GeneratedCode("System.Xml", "4.0.30319.18408")]
    [Serializable()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.7")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = false)]
    public class HexagonLandXMLApplicationResults
    {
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

        [XmlElement("ApplicationSurvey", Order = 0)]
        public HexagonLandXMLApplicationResultsApplicationSurvey[] ApplicationSurvey
        {
            get
            {
                return this.applicationSurveyField;
            }
            set
            {
                this.applicationSurveyField = value;
            }
        }

        [XmlElement("ApplicationStakeout", Order = 1)]
        public HexagonLandXMLApplicationResultsApplicationStakeout[] ApplicationStakeout
        {
            get
            {
                return this.applicationStakeoutField;
            }
            set
            {
                this.applicationStakeoutField = value;
            }
        }

        [XmlElement("ApplicationReflineMeasure", Order = 2)]
        public HexagonLandXMLApplicationResultsApplicationReflineMeasure[] ApplicationReflineMeasure
        {
            get
            {
                return this.applicationReflineMeasureField;
            }
            set
            {
                this.applicationReflineMeasureField = value;
            }
        }

        [XmlElement("ApplicationRefLineStakeout", Order = 3)]
        public HexagonLandXMLApplicationResultsApplicationRefLineStakeout[] ApplicationRefLineStakeout
        {
            get
            {
                return this.applicationRefLineStakeoutField;
            }
            set
            {
                this.applicationRefLineStakeoutField = value;
            }
        }

        [XmlElement("ApplicationCOGOInverse", Order = 4)]
        public HexagonLandXMLApplicationResultsApplicationCOGOInverse[] ApplicationCOGOInverse
        {
            get
            {
                return this.applicationCOGOInverseField;
            }
            set
            {
                this.applicationCOGOInverseField = value;
            }
        }

        [XmlElement("ApplicationCOGOTraverse", Order = 5)]
        public HexagonLandXMLApplicationResultsApplicationCOGOTraverse[] ApplicationCOGOTraverse
        {
            get
            {
                return this.applicationCOGOTraverseField;
            }
            set
            {
                this.applicationCOGOTraverseField = value;
            }
        }

        [XmlElement("ApplicationCOGOIntersection", Order = 6)]
        public HexagonLandXMLApplicationResultsApplicationCOGOIntersection[] ApplicationCOGOIntersection
        {
            get
            {
                return this.applicationCOGOIntersectionField;
            }
            set
            {
                this.applicationCOGOIntersectionField = value;
            }
        }

        [XmlElement("ApplicationCOGOLineArc", Order = 7)]
        public HexagonLandXMLApplicationResultsApplicationCOGOLineArc[] ApplicationCOGOLineArc
        {
            get
            {
                return this.applicationCOGOLineArcField;
            }
            set
            {
                this.applicationCOGOLineArcField = value;
            }
        }

        [XmlElement("ApplicationCOGOShiftRotateScale", Order = 8)]
        public HexagonLandXMLApplicationResultsApplicationCOGOShiftRotateScale[] ApplicationCOGOShiftRotateScale
        {
            get
            {
                return this.applicationCOGOShiftRotateScaleField;
            }
            set
            {
                this.applicationCOGOShiftRotateScaleField = value;
            }
        }

        [XmlElement("ApplicationCOGOArea", Order = 9)]
        public HexagonLandXMLApplicationResultsApplicationCOGOArea[] ApplicationCOGOArea
        {
            get
            {
                return this.applicationCOGOAreaField;
            }
            set
            {
                this.applicationCOGOAreaField = value;
            }
        }

        [XmlElement("ApplicationCOGOShiftRotateScaleMatchPoints", Order = 10)]
        public HexagonLandXMLApplicationResultsApplicationCOGOShiftRotateScaleMatchPoints[] ApplicationCOGOShiftRotateScaleMatchPoints
        {
            get
            {
                return this.applicationCOGOShiftRotateScaleMatchPointsField;
            }
            set
            {
                this.applicationCOGOShiftRotateScaleMatchPointsField = value;
            }
        }

        [XmlElement("ApplicationCOGOInversePtLine", Order = 11)]
        public HexagonLandXMLApplicationResultsApplicationCOGOInversePtLine[] ApplicationCOGOInversePtLine
        {
            get
            {
                return this.applicationCOGOInversePtLineField;
            }
            set
            {
                this.applicationCOGOInversePtLineField = value;
            }
        }

        [XmlElement("ApplicationRefPlane", Order = 12)]
        public HexagonLandXMLApplicationResultsApplicationRefPlane[] ApplicationRefPlane
        {
            get
            {
                return this.applicationRefPlaneField;
            }
            set
            {
                this.applicationRefPlaneField = value;
            }
        }

        [XmlElement("ApplicationRoadRunnerRoad", Order = 13)]
        public HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad[] ApplicationRoadRunnerRoad
        {
            get
            {
                return this.applicationRoadRunnerRoadField;
            }
            set
            {
                this.applicationRoadRunnerRoadField = value;
            }
        }

        [XmlElement("ApplicationGPSHiddenPoint", Order = 14)]
        public HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint[] ApplicationGPSHiddenPoint
        {
            get
            {
                return this.applicationGPSHiddenPointField;
            }
            set
            {
                this.applicationGPSHiddenPointField = value;
            }
        }

        [XmlElement("ApplicationTPSSetupResults", Order = 15)]
        public HexagonLandXMLApplicationResultsApplicationTPSSetupResults[] ApplicationTPSSetupResults
        {
            get
            {
                return this.applicationTPSSetupResultsField;
            }
            set
            {
                this.applicationTPSSetupResultsField = value;
            }
        }

        [XmlElement("ApplicationTraverse", Order = 16)]
        public HexagonLandXMLApplicationResultsApplicationTraverse[] ApplicationTraverse
        {
            get
            {
                return this.applicationTraverseField;
            }
            set
            {
                this.applicationTraverseField = value;
            }
        }

        [XmlElement("ApplicationSetsOfAngles", Order = 17)]
        public HexagonLandXMLApplicationResultsApplicationSetsOfAngles[] ApplicationSetsOfAngles
        {
            get
            {
                return this.applicationSetsOfAnglesField;
            }
            set
            {
                this.applicationSetsOfAnglesField = value;
            }
        }

        [XmlElement("ApplicationCheckAndAdjust", Order = 18)]
        public HexagonLandXMLApplicationResultsApplicationCheckAndAdjust[] ApplicationCheckAndAdjust
        {
            get
            {
                return this.applicationCheckAndAdjustField;
            }
            set
            {
                this.applicationCheckAndAdjustField = value;
            }
        }

        [XmlElement("ApplicationRoadRunnerTunnel", Order = 19)]
        public HexagonLandXMLApplicationResultsApplicationRoadRunnerTunnel[] ApplicationRoadRunnerTunnel
        {
            get
            {
                return this.applicationRoadRunnerTunnelField;
            }
            set
            {
                this.applicationRoadRunnerTunnelField = value;
            }
        }

        [XmlElement("ApplicationHiddenPoint", Order = 20)]
        public HexagonLandXMLApplicationResultsApplicationHiddenPoint[] ApplicationHiddenPoint
        {
            get
            {
                return this.applicationHiddenPointField;
            }
            set
            {
                this.applicationHiddenPointField = value;
            }
        }

        [XmlElement("ApplicationCheckRecordedPoint", Order = 21)]
        public HexagonLandXMLApplicationResultsApplicationCheckRecordedPoint[] ApplicationCheckRecordedPoint
        {
            get
            {
                return this.applicationCheckRecordedPointField;
            }
            set
            {
                this.applicationCheckRecordedPointField = value;
            }
        }

        [XmlElement("ApplicationSetsOfAnglesList", Order = 22)]
        public HexagonLandXMLApplicationResultsApplicationSetsOfAnglesList[] ApplicationSetsOfAnglesList
        {
            get
            {
                return this.applicationSetsOfAnglesListField;
            }
            set
            {
                this.applicationSetsOfAnglesListField = value;
            }
        }

        [XmlElement("ApplicationSurfaces", Order = 23)]
        public HexagonLandXMLApplicationResultsApplicationSurfaces[] ApplicationSurfaces
        {
            get
            {
                return this.applicationSurfacesField;
            }
            set
            {
                this.applicationSurfacesField = value;
            }
        }

        [XmlElement("ApplicationVolumes", Order = 24)]
        public HexagonLandXMLApplicationResultsApplicationVolumes[] ApplicationVolumes
        {
            get
            {
                return this.applicationVolumesField;
            }
            set
            {
                this.applicationVolumesField = value;
            }
        }

        [XmlElement("ApplicationQuickVolumes", Order = 25)]
        public HexagonLandXMLApplicationResultsApplicationQuickVolumes[] ApplicationQuickVolumes
        {
            get
            {
                return this.applicationQuickVolumesField;
            }
            set
            {
                this.applicationQuickVolumesField = value;
            }
        }

        [XmlElement("ApplicationQuickSurfaces", Order = 26)]
        public HexagonLandXMLApplicationResultsApplicationQuickSurfaces[] ApplicationQuickSurfaces
        {
            get
            {
                return this.applicationQuickSurfacesField;
            }
            set
            {
                this.applicationQuickSurfacesField = value;
            }
        }

        [XmlElement("ApplicationRoadRunnerRail", Order = 27)]
        public HexagonLandXMLApplicationResultsApplicationRoadRunnerRail[] ApplicationRoadRunnerRail
        {
            get
            {
                return this.applicationRoadRunnerRailField;
            }
            set
            {
                this.applicationRoadRunnerRailField = value;
            }
        }

        [XmlElement("ApplicationCOGOInverseArcPtsCurrPos", Order = 28)]
        public HexagonLandXMLApplicationResultsApplicationCOGOInverseArcPtsCurrPos[] ApplicationCOGOInverseArcPtsCurrPos
        {
            get
            {
                return this.applicationCOGOInverseArcPtsCurrPosField;
            }
            set
            {
                this.applicationCOGOInverseArcPtsCurrPosField = value;
            }
        }

        [XmlElement("ApplicationLevelStakeout", Order = 29)]
        public HexagonLandXMLApplicationResultsApplicationLevelStakeout[] ApplicationLevelStakeout
        {
            get
            {
                return this.applicationLevelStakeoutField;
            }
            set
            {
                this.applicationLevelStakeoutField = value;
            }
        }

        [XmlElement("ApplicationMeasureForesight", Order = 30)]
        public HexagonLandXMLApplicationResultsApplicationMeasureForesight[] ApplicationMeasureForesight
        {
            get
            {
                return this.applicationMeasureForesightField;
            }
            set
            {
                this.applicationMeasureForesightField = value;
            }
        }
    }
}

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.LandXml.HeXml.V13
{
    [DesignerCategory("code")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.3", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.0.30319.450")]
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.3")]
    public class HexagonLandXMLAlignmentsAlignmentTunnelProfilesRRTunnelRotationTable
    {
        private HexagonLandXMLAlignmentsAlignmentTunnelProfilesRRTunnelRotationTableRRTunnelRotation[] rRTunnelRotationField;

        private string nameField;

        [XmlElement("RRTunnelRotation")]
        public HexagonLandXMLAlignmentsAlignmentTunnelProfilesRRTunnelRotationTableRRTunnelRotation[] RRTunnelRotation
        {
            get
            {
                return this.rRTunnelRotationField;
            }
            set
            {
                this.rRTunnelRotationField = value;
            }
        }

        [XmlAttribute]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
    }

    [DesignerCategory("code")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.3", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.0.30319.450")]
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.3")]
    public class HexagonLandXMLAlignmentsAlignmentTunnelProfilesRRTunnelRotationTableRRTunnelRotation
    {
        private double staStartField;
        private double rotationField;
        private double rotateOffsetVtField;
        private double rotateOffsetHzField;

        [XmlAttribute]
        public double staStart
        {
            get
            {
                return this.staStartField;
            }
            set
            {
                this.staStartField = value;
            }
        }

        [XmlAttribute]
        public double Rotation
        {
            get
            {
                return this.rotationField;
            }
            set
            {
                this.rotationField = value;
            }
        }

        [XmlAttribute]
        public double RotateOffsetVt
        {
            get
            {
                return this.rotateOffsetVtField;
            }
            set
            {
                this.rotateOffsetVtField = value;
            }
        }

        [XmlAttribute]
        public double RotateOffsetHz
        {
            get
            {
                return this.rotateOffsetHzField;
            }
            set
            {
                this.rotateOffsetHzField = value;
            }
        }
    }

    [DesignerCategory("code")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.3", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.0.30319.450")]
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.3")]
    public partial class HexagonLandXMLAlignmentsRRStringLineLayer
    {
        private string nameField;

        private string inclStringlinesField;

        private string centreLineField;

        private string excludedField;

        private bool? sortedField;

        private string valueField;

        [XmlAttribute]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [XmlAttribute]
        public string inclStringlines
        {
            get
            {
                return this.inclStringlinesField;
            }
            set
            {
                this.inclStringlinesField = value;
            }
        }

        [XmlAttribute]
        public string centreLine
        {
            get
            {
                return this.centreLineField;
            }
            set
            {
                this.centreLineField = value;
            }
        }

        [XmlAttribute]
        public string excluded
        {
            get
            {
                return this.excludedField;
            }
            set
            {
                this.excludedField = value;
            }
        }

        [XmlAttribute]
        public bool sorted
        {
            get
            {
                if (!this.sortedField.HasValue)
                {
                    return false;
                }
                return this.sortedField.Value;
            }
            set
            {
                this.sortedField = value;
            }
        }

        [XmlIgnore]
        public bool sortedSpecified
        {
            get
            {
                return this.sortedField.HasValue;
            }
            set
            {
                if (!value)
                {
                    this.sortedField = default(bool?);
                }
            }
        }

        [XmlText]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    [DesignerCategory("code")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.3", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.0.30319.450")]
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.3")]
    public class HexagonLandXMLFreeCode
    {
        private AttributeType[] attributeField;

        private DateTime timeStampField;

        private string codeField;

        private string codeDescField;

        private string codeGroupField;

        [XmlElement("Attribute")]
        public AttributeType[] Attribute
        {
            get
            {
                return this.attributeField;
            }
            set
            {
                this.attributeField = value;
            }
        }

        [XmlAttribute]
        public DateTime timeStamp
        {
            get
            {
                return this.timeStampField;
            }
            set
            {
                this.timeStampField = value;
            }
        }

        [XmlAttribute]
        public string code
        {
            get
            {
                return this.codeField;
            }
            set
            {
                this.codeField = value;
            }
        }

        [XmlAttribute]
        public string codeDesc
        {
            get
            {
                return this.codeDescField;
            }
            set
            {
                this.codeDescField = value;
            }
        }

        [XmlAttribute]
        public string codeGroup
        {
            get
            {
                return this.codeGroupField;
            }
            set
            {
                this.codeGroupField = value;
            }
        }
    }


    [DesignerCategory("code")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.3", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.0.30319.450")]
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.3")]
    public class HexagonLandXMLApplicationResults
    {

        private HexagonLandXMLApplicationResultsApplicationStakeout[] applicationStakeoutField;

        private HexagonLandXMLApplicationResultsApplicationReflineMeasure[] applicationReflineMeasureField;

        private HexagonLandXMLApplicationResultsApplicationRefLineStakeout[] applicationRefLineStakeoutField;

        private HexagonLandXMLApplicationResultsApplicationTPSSetupResults[] applicationTPSSetupResultsField;

        private HexagonLandXMLApplicationResultsApplicationTraverse[] applicationTraverseField;

        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad[] applicationRoadRunnerRoadField;

        private HexagonLandXMLApplicationResultsApplicationRoadRunnerTunnel[] applicationRoadRunnerTunnelField;

        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRail[] applicationRoadRunnerRailField;

        private HexagonLandXMLApplicationResultsApplicationSetsOfAngles[] applicationSetsOfAnglesField;

        private HexagonLandXMLApplicationResultsApplicationRefPlane[] applicationRefPlaneField;

        private HexagonLandXMLApplicationResultsApplicationCheckAndAdjust[] applicationCheckAndAdjustField;

        private HexagonLandXMLApplicationResultsApplicationHiddenPoint[] applicationHiddenPointField;

        private HexagonLandXMLApplicationResultsApplicationCheckRecordedPoint[] applicationCheckRecordedPointField;

        private HexagonLandXMLApplicationResultsApplicationSurfacesVolumes[] applicationSurfacesVolumesField;

        private HexagonLandXMLApplicationResultsApplicationCOGO[] applicationCOGOField;


        [XmlElement("ApplicationStakeout")]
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

        [XmlElement("ApplicationReflineMeasure")]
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

        [XmlElement("ApplicationRefLineStakeout")]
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

        [XmlElement("ApplicationTPSSetupResults")]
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

        [XmlElement("ApplicationTraverse")]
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

        [XmlElement("ApplicationRoadRunnerRoad")]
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

        [XmlElement("ApplicationRoadRunnerTunnel")]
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

        [XmlElement("ApplicationRoadRunnerRail")]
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

        [XmlElement("ApplicationSetsOfAngles")]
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

        [XmlElement("ApplicationRefPlane")]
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

        [XmlElement("ApplicationCheckAndAdjust")]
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

        [XmlElement("ApplicationHiddenPoint")]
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

        [XmlElement("ApplicationCheckRecordedPoint")]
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

        [XmlElement("ApplicationSurfacesVolumes")]
        public HexagonLandXMLApplicationResultsApplicationSurfacesVolumes[] ApplicationSurfacesVolumes
        {
            get
            {
                return this.applicationSurfacesVolumesField;
            }
            set
            {
                this.applicationSurfacesVolumesField = value;
            }
        }

        [XmlElement("ApplicationCOGO")]
        public HexagonLandXMLApplicationResultsApplicationCOGO[] ApplicationCOGO
        {
            get
            {
                return this.applicationCOGOField;
            }
            set
            {
                this.applicationCOGOField = value;
            }
        }
    }
}

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

#pragma warning disable 1591

namespace Alrinor.Sprout.Data.LandXml.HeXml.V12
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.2")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.2", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.0.30319.450")]
    public partial class HexagonLandXMLAlignments
    {
        private HexagonLandXMLAlignmentsAlignment[] alignmentField;

        private HexagonLandXMLAlignmentsRRStringLineLayer[] rRStringLineLayersField;

        private string nameField;

        public HexagonLandXMLAlignments()
        {
        }

        [XmlElement("Alignment")]
        public HexagonLandXMLAlignmentsAlignment[] Alignment
        {
            get
            {
                return this.alignmentField;
            }
            set
            {
                this.alignmentField = value;
            }
        }

        [XmlArrayItem("RRStringLineLayer", IsNullable = false)]
        public HexagonLandXMLAlignmentsRRStringLineLayer[] RRStringLineLayers
        {
            get
            {
                return this.rRStringLineLayersField;
            }
            set
            {
                this.rRStringLineLayersField = value;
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

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.2")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.2", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.0.30319.450")]
    public partial class HexagonLandXMLAlignmentsAlignment
    {
        private HexagonLandXMLAlignmentsAlignmentDisplayAttributes displayAttributesField;

        private HexagonLandXMLAlignmentsAlignmentCrossSect[] crossSectField;

        private HexagonLandXMLAlignmentsAlignmentTunnelProfiles tunnelProfilesField;

        private string nameField;

        public HexagonLandXMLAlignmentsAlignment()
        {
            this.displayAttributesField = new HexagonLandXMLAlignmentsAlignmentDisplayAttributes();
            this.tunnelProfilesField = new HexagonLandXMLAlignmentsAlignmentTunnelProfiles();
        }

        public HexagonLandXMLAlignmentsAlignmentDisplayAttributes DisplayAttributes
        {
            get
            {
                return this.displayAttributesField;
            }
            set
            {
                this.displayAttributesField = value;
            }
        }

        [XmlElement("CrossSect")]
        public HexagonLandXMLAlignmentsAlignmentCrossSect[] CrossSect
        {
            get
            {
                return this.crossSectField;
            }
            set
            {
                this.crossSectField = value;
            }
        }

        public HexagonLandXMLAlignmentsAlignmentTunnelProfiles TunnelProfiles
        {
            get
            {
                return this.tunnelProfilesField;
            }
            set
            {
                this.tunnelProfilesField = value;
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

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.2")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.2", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.0.30319.450")]
    public class HexagonLandXMLAlignmentsAlignmentDisplayAttributes
    {
        private string lineNameField;

        private string lineColorField;

        private string lineWidthField;

        private LineStyleType lineStyleField;

        public HexagonLandXMLAlignmentsAlignmentDisplayAttributes()
        {
        }

        [XmlAttribute]
        public string lineName
        {
            get
            {
                return this.lineNameField;
            }
            set
            {
                this.lineNameField = value;
            }
        }

        [XmlAttribute]
        public string lineColor
        {
            get
            {
                return this.lineColorField;
            }
            set
            {
                this.lineColorField = value;
            }
        }

        [XmlAttribute(DataType = "integer")]
        public string lineWidth
        {
            get
            {
                return this.lineWidthField;
            }
            set
            {
                this.lineWidthField = value;
            }
        }

        [XmlAttribute]
        public LineStyleType lineStyle
        {
            get
            {
                return this.lineStyleField;
            }
            set
            {
                this.lineStyleField = value;
            }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.2")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.2", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.0.30319.450")]
    public partial class HexagonLandXMLAlignmentsAlignmentCrossSect
    {
        private HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf[] crossSectSurfField;

        private double staField;

        public HexagonLandXMLAlignmentsAlignmentCrossSect()
        {
        }

        [XmlElement("CrossSectSurf")]
        public HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf[] CrossSectSurf
        {
            get
            {
                return this.crossSectSurfField;
            }
            set
            {
                this.crossSectSurfField = value;
            }
        }

        [XmlAttribute]
        public double sta
        {
            get
            {
                return this.staField;
            }
            set
            {
                this.staField = value;
            }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.2")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.2", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.0.30319.450")]
    public partial class HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf
    {
        private string rRVertexNameField;

        private HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections rRVertexConnectionsField;

        private string nameField;

        public HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf()
        {
            this.rRVertexConnectionsField = new HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections();
        }

        public string RRVertexName
        {
            get
            {
                return this.rRVertexNameField;
            }
            set
            {
                this.rRVertexNameField = value;
            }
        }

        public HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections RRVertexConnections
        {
            get
            {
                return this.rRVertexConnectionsField;
            }
            set
            {
                this.rRVertexConnectionsField = value;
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

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.2")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.2", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.0.30319.450")]
    public partial class HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections
    {
        private string rRVertexInterpolateField;

        private string rRVertexLinkField;

        private string rRVertexContinueField;

        public HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections()
        {
        }

        public string RRVertexInterpolate
        {
            get
            {
                return this.rRVertexInterpolateField;
            }
            set
            {
                this.rRVertexInterpolateField = value;
            }
        }

        public string RRVertexLink
        {
            get
            {
                return this.rRVertexLinkField;
            }
            set
            {
                this.rRVertexLinkField = value;
            }
        }

        public string RRVertexContinue
        {
            get
            {
                return this.rRVertexContinueField;
            }
            set
            {
                this.rRVertexContinueField = value;
            }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.2")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.2", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.0.30319.450")]
    public class HexagonLandXMLAlignmentsAlignmentTunnelProfiles
    {
        private HexagonLandXMLAlignmentsAlignmentTunnelProfilesTunnelProfile[] tunnelProfileField;

        private HexagonLandXMLAlignmentsAlignmentTunnelProfilesRRTunnelLayer[] rRTunnelLayersField;

        private HexagonLandXMLAlignmentsAlignmentTunnelProfilesRRTunnelProfile[] rRTunnelProfilesField;

        private HexagonLandXMLAlignmentsAlignmentTunnelProfilesRRTunnelRotationTable[] rRTunnelRotationsField;

        private string nameField;

        private string descField;

        public HexagonLandXMLAlignmentsAlignmentTunnelProfiles()
        {
        }

        [XmlElement("TunnelProfile")]
        public HexagonLandXMLAlignmentsAlignmentTunnelProfilesTunnelProfile[] TunnelProfile
        {
            get
            {
                return this.tunnelProfileField;
            }
            set
            {
                this.tunnelProfileField = value;
            }
        }

        [XmlArrayItem("RRTunnelLayer", IsNullable = false)]
        public HexagonLandXMLAlignmentsAlignmentTunnelProfilesRRTunnelLayer[] RRTunnelLayers
        {
            get
            {
                return this.rRTunnelLayersField;
            }
            set
            {
                this.rRTunnelLayersField = value;
            }
        }

        [XmlArrayItem("RRTunnelProfile", IsNullable = false)]
        public HexagonLandXMLAlignmentsAlignmentTunnelProfilesRRTunnelProfile[] RRTunnelProfiles
        {
            get
            {
                return this.rRTunnelProfilesField;
            }
            set
            {
                this.rRTunnelProfilesField = value;
            }
        }

        [XmlArrayItem("RRTunnelRotationTable", IsNullable = false)]
        public HexagonLandXMLAlignmentsAlignmentTunnelProfilesRRTunnelRotationTable[] RRTunnelRotations
        {
            get
            {
                return this.rRTunnelRotationsField;
            }
            set
            {
                this.rRTunnelRotationsField = value;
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

        [XmlAttribute]
        public string desc
        {
            get
            {
                return this.descField;
            }
            set
            {
                this.descField = value;
            }
        }
    }
}

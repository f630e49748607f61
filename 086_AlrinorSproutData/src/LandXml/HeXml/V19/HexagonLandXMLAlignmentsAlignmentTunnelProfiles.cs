using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [Serializable]
    public class HexagonLandXMLAlignmentsAlignmentTunnelProfiles
    {
        private HexagonLandXMLAlignmentsAlignmentTunnelProfilesTunnelProfile[] tunnelProfileField;

        private HexagonLandXMLAlignmentsAlignmentTunnelProfilesRRTunnelLayer[] rRTunnelLayersField;

        private HexagonLandXMLAlignmentsAlignmentTunnelProfilesRRTunnelProfile[] rRTunnelProfilesField;

        private HexagonLandXMLAlignmentsAlignmentTunnelProfilesRRTunnelRotationTable[] rRTunnelRotationsField;

        private string nameField;

        private string descField;

        [XmlElement("TunnelProfile", Order = 0)]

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
        [XmlArray(Order = 1)]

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

        [XmlArray(Order = 2)]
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

        [XmlArray(Order = 3)]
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

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DesignerCategory("code")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = false)]
    public class HexagonLandXMLAlignmentsAlignmentTunnelProfilesTunnelProfile
    {
        private HexagonLandXMLAlignmentsAlignmentTunnelProfilesTunnelProfileTunnelProfileLayer[] tunnelProfileLayerField;

        private double staField;

        [XmlElement("TunnelProfileLayer", Order = 0)]

        public HexagonLandXMLAlignmentsAlignmentTunnelProfilesTunnelProfileTunnelProfileLayer[] TunnelProfileLayer
        {
            get
            {
                return this.tunnelProfileLayerField;
            }
            set
            {
                this.tunnelProfileLayerField = value;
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
}

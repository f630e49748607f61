using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = false)]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DesignerCategory("code")]
    [Serializable]
    public class HexagonLandXMLAlignmentsAlignmentTunnelProfilesTunnelProfileTunnelProfileLayer
    {
        private HexagonLandXMLAlignmentsAlignmentTunnelProfilesTunnelProfileTunnelProfileLayerTunnelCoordGeom tunnelCoordGeomField;

        private string nameField;

        private string descField;

        private Alrinor.Sprout.Data.LandXml.V12.stateType stateField;

        private bool stateFieldSpecified;

        [XmlElement(Order = 0)]

        public HexagonLandXMLAlignmentsAlignmentTunnelProfilesTunnelProfileTunnelProfileLayerTunnelCoordGeom TunnelCoordGeom
        {
            get
            {
                return this.tunnelCoordGeomField;
            }
            set
            {
                this.tunnelCoordGeomField = value;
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

        [XmlAttribute]

        public Alrinor.Sprout.Data.LandXml.V12.stateType state
        {
            get
            {
                return this.stateField;
            }
            set
            {
                this.stateField = value;
            }
        }

        [XmlIgnore]

        public bool stateSpecified
        {
            get
            {
                return this.stateFieldSpecified;
            }
            set
            {
                this.stateFieldSpecified = value;
            }
        }
    }
}

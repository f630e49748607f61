using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = false)]
    [Serializable]
    public class HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf
    {
        private string rRVertexNameField;

        private HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections rRVertexConnectionsField;

        private string nameField;

        [XmlElement(Order = 0)]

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

        [XmlElement(Order = 1)]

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
}

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = false)]
    public class HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections
    {
        private string rRVertexInterpolateField;

        private string rRVertexLinkField;

        private string rRVertexContinueField;

        [XmlElement(Order = 0)]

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

        [XmlElement(Order = 1)]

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

        [XmlElement(Order = 2)]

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
}

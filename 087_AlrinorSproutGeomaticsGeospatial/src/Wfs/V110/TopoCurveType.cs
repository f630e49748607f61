using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V110
{
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class TopoCurveType : AbstractTopologyType
    {
        private DirectedEdgePropertyType[] directedEdgeField;

        [XmlElement("directedEdge", Order = 0)]
        public DirectedEdgePropertyType[] directedEdge
        {
            get
            {
                return directedEdgeField;
            }
            set
            {
                directedEdgeField = value;
            }
        }

        public bool directedEdgeSpecified
        {
            get
            {
                return !object.Equals(directedEdgeField, null);
            }
        }
    }
}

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
    public class TopoPointType : AbstractTopologyType
    {
        private DirectedNodePropertyType directedNodeField;

        public TopoPointType()
        {
            directedNodeField = new DirectedNodePropertyType();
        }

        [XmlElement(Order = 0)]
        public DirectedNodePropertyType directedNode
        {
            get
            {
                return directedNodeField;
            }
            set
            {
                directedNodeField = value;
            }
        }

        public bool directedNodeSpecified
        {
            get
            {
                return !object.Equals(directedNodeField, null);
            }
        }
    }
}

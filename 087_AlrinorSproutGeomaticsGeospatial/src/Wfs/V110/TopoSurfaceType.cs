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
    public class TopoSurfaceType: AbstractTopologyType
    {
        private DirectedFacePropertyType[] directedFaceField;

        [XmlElement("directedFace", Order = 0)]
        public DirectedFacePropertyType[] directedFace
        {
            get
            {
                return directedFaceField;
            }
            set
            {
                directedFaceField = value;
            }
        }

        public bool directedFaceSpecified
        {
            get
            {
                return !object.Equals(directedFaceField, null);
            }
        }
    }
}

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
    public class TopoVolumeType : AbstractTopologyType
    {
        private DirectedTopoSolidPropertyType[] directedTopoSolidField;

        [XmlElement("directedTopoSolid", Order = 0)]
        public DirectedTopoSolidPropertyType[] directedTopoSolid
        {
            get
            {
                return directedTopoSolidField;
            }
            set
            {
                directedTopoSolidField = value;
            }
        }

        public bool directedTopoSolidSpecified
        {
            get
            {
                return !object.Equals(directedTopoSolidField, null);
            }
        }
    }
}

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V311
{
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    [XmlRoot("polygonPatches", Namespace = "http://www.opengis.net/gml", IsNullable = false)]
    [Serializable]
    public class PolygonPatchArrayPropertyType : SurfacePatchArrayPropertyType
    {

        public PolygonPatchArrayPropertyType()
        {

        }
    }
}

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V100
{
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/ogc")]
    public class Spatial_CapabilitiesType
    {
        private object[] spatial_OperatorsField;

        [XmlArrayItem("BBOX", typeof(BBOX), IsNullable = false)]
        [XmlArrayItem("Beyond", typeof(Beyond), IsNullable = false)]
        [XmlArrayItem("Contains", typeof(Contains), IsNullable = false)]
        [XmlArrayItem("Crosses", typeof(Crosses), IsNullable = false)]
        [XmlArrayItem("Disjoint", typeof(Disjoint), IsNullable = false)]
        [XmlArrayItem("DWithin", typeof(DWithin), IsNullable = false)]
        [XmlArrayItem("Equals", typeof(Equals), IsNullable = false)]
        [XmlArrayItem("Intersect", typeof(Intersect), IsNullable = false)]
        [XmlArrayItem("Overlaps", typeof(Overlaps), IsNullable = false)]
        [XmlArrayItem("Touches", typeof(Touches), IsNullable = false)]
        [XmlArrayItem("Within", typeof(Within), IsNullable = false)]
        [XmlArray(Order = 0)]
        public object[] Spatial_Operators { get => spatial_OperatorsField; set => spatial_OperatorsField = value; }

        [XmlIgnore]
        public bool Spatial_OperatorsSpecified => !object.Equals(spatial_OperatorsField, null);
    }
}

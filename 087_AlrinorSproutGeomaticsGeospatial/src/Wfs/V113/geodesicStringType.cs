using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlInclude(typeof(GeodesicType))]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class GeodesicStringType : AbstractCurveSegmentType
    {
        private object itemField;

        private CurveInterpolationType interpolationField;

        private bool interpolationFieldSpecified;

        public GeodesicStringType() => this.interpolationField = CurveInterpolationType.geodesic;

        [XmlElement("pointProperty", typeof(PointPropertyType), Order = 0)]
        [XmlElement("pos", typeof(DirectPositionType), Order = 0)]
        [XmlElement("posList", typeof(DirectPositionListType), Order = 0)]
        public object Item
        {
            get => this.itemField;
            set => this.itemField = value;
        }

        [XmlAttribute]
        public CurveInterpolationType interpolation
        {
            get => this.interpolationField;
            set => this.interpolationField = value;
        }

        [XmlIgnore]
        public bool interpolationSpecified
        {
            get => this.interpolationFieldSpecified;
            set => this.interpolationFieldSpecified = value;
        }

        public bool ItemSpecified => this.itemField != null;
    }
}

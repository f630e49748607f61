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
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class CubicSplineType : AbstractCurveSegmentType
    {
        private object[] itemsField;

        private ItemsChoiceType5[] itemsElementNameField;

        private VectorType vectorAtStartField;

        private VectorType vectorAtEndField;

        private CurveInterpolationType interpolationField;

        private bool interpolationFieldSpecified;

        private string degreeField;

        public CubicSplineType()
        {
            this.vectorAtEndField = new VectorType();
            this.vectorAtStartField = new VectorType();
            this.interpolationField = CurveInterpolationType.cubicSpline;
            this.degreeField = "3";
        }

        [XmlChoiceIdentifier("ItemsElementName")]
        [XmlElement("coordinates", typeof(CoordinatesType), Order = 0)]
        [XmlElement("posList", typeof(DirectPositionListType), Order = 0)]
        [XmlElement("pointRep", typeof(PointPropertyType), Order = 0)]
        [XmlElement("pointProperty", typeof(PointPropertyType), Order = 0)]
        [XmlElement("pos", typeof(DirectPositionType), Order = 0)]
        public object[] Items
        {
            get => this.itemsField;
            set => this.itemsField = value;
        }

        [XmlElement("ItemsElementName", Order = 1)]
        [XmlIgnore]
        public ItemsChoiceType5[] ItemsElementName
        {
            get => this.itemsElementNameField;
            set => this.itemsElementNameField = value;
        }

        [XmlElement(Order = 2)]
        public VectorType vectorAtStart
        {
            get => this.vectorAtStartField;
            set => this.vectorAtStartField = value;
        }

        [XmlElement(Order = 3)]
        public VectorType vectorAtEnd
        {
            get => this.vectorAtEndField;
            set => this.vectorAtEndField = value;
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

        [XmlAttribute(DataType = "integer")]
        public string degree
        {
            get => this.degreeField;
            set => this.degreeField = value;
        }

        public bool ItemsSpecified => this.itemsField != null;

        public bool ItemsElementNameSpecified => this.itemsElementNameField != null;

        public bool vectorAtStartSpecified => this.vectorAtStartField != null;

        public bool vectorAtEndSpecified => this.vectorAtEndField != null;

        public bool degreeSpecified => this.degreeField != null;
    }
}

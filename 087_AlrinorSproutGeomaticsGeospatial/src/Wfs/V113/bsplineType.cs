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
    [XmlInclude(typeof(BezierType))]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class BSplineType : AbstractCurveSegmentType
    {
        private object[] itemsField;

        private ItemsChoiceType6[] itemsElementNameField;

        private string degreeField;

        private KnotPropertyType[] knotField;

        private CurveInterpolationType interpolationField;

        private bool isPolynomialField;

        private bool isPolynomialFieldSpecified;

        private KnotTypesType knotTypeField;

        private bool knotTypeFieldSpecified;

        public BSplineType() => this.interpolationField = CurveInterpolationType.polynomialSpline;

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
        public ItemsChoiceType6[] ItemsElementName
        {
            get => this.itemsElementNameField;
            set => this.itemsElementNameField = value;
        }

        [XmlElement(DataType = "nonNegativeInteger", Order = 2)]
        public string degree
        {
            get => this.degreeField;
            set => this.degreeField = value;
        }

        [XmlElement("knot", Order = 3)]
        public KnotPropertyType[] knot
        {
            get => this.knotField;
            set => this.knotField = value;
        }

        [XmlAttribute]
        [DefaultValue(CurveInterpolationType.polynomialSpline)]
        public CurveInterpolationType interpolation
        {
            get => this.interpolationField;
            set => this.interpolationField = value;
        }

        [XmlAttribute]
        public bool isPolynomial
        {
            get => this.isPolynomialField;
            set => this.isPolynomialField = value;
        }

        [XmlIgnore]
        public bool isPolynomialSpecified
        {
            get => this.isPolynomialFieldSpecified;
            set => this.isPolynomialFieldSpecified = value;
        }

        [XmlAttribute]
        public KnotTypesType knotType
        {
            get => this.knotTypeField;
            set => this.knotTypeField = value;
        }

        [XmlIgnore]
        public bool knotTypeSpecified
        {
            get => this.knotTypeFieldSpecified;
            set => this.knotTypeFieldSpecified = value;
        }

        public bool ItemsSpecified => this.itemsField != null;

        public bool ItemsElementNameSpecified => this.itemsElementNameField != null;

        public bool degreeSpecified => this.degreeField != null;

        public bool knotSpecified => this.knotField != null;

        public bool interpolationSpecified => !object.Equals(this.interpolationField, null);
    }
}

/*
 * Models a B-spline curve segment: control points in Items, an optional degree element, knot
 * elements, and attributes for interpolation, polynomial form and knot type. Items and
 * ItemsElementName work as a pair: each entry of the second names the XML element used for the
 * entry of the first at the same index. Optional attributes follow two patterns. isPolynomial and
 * knotType have settable Specified flags that the caller must raise, while the other Specified
 * properties are read-only and follow from the field being non-null. Bezier derives from this type
 * and adds no members.
 */
namespace Alrinor.Sprout.Data.Gml.V311
{
    using System.Xml.Serialization;

    [XmlTypeAttribute(Namespace = "http://www.opengis.net/gml")]
    [XmlIncludeAttribute(typeof(BezierType))]
    [XmlRootAttribute("BSpline", Namespace = "http://www.opengis.net/gml", IsNullable = false)]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BSplineType : AbstractCurveSegmentType
    {
        /// <summary>
        /// Each entry is one of the five element kinds listed on Items, and the array may mix them.
        /// At element Order 0, all of them are written before degree and knot.
        /// </summary>
        private object[] itemsField;

        /// <summary>
        /// Needed because pointProperty and pointRep both map to PointPropertyType, so the object's
        /// type alone cannot tell which element name to write. It must hold one entry per Items
        /// entry, at the same index.
        /// </summary>
        private ItemsChoiceType6[] itemsElementNameField;

        private string degreeField;

        private KnotPropertyType[] knotField;

        private CurveInterpolationType interpolationField = CurveInterpolationType.polynomialSpline;

        private bool isPolynomialField;

        /// <summary>
        /// Plain flag, false by default. Setting isPolynomial to true still leaves the attribute
        /// out until this flag is also set to true, and the serializer sets it when it reads the
        /// attribute.
        /// </summary>
        private bool isPolynomialFieldSpecified;

        private KnotTypesType knotTypeField;

        /// <summary>
        /// Works like the isPolynomial flag: knotType is written only while this flag is true.
        /// </summary>
        private bool knotTypeFieldSpecified;

        [XmlElementAttribute("coordinates", typeof(CoordinatesType), Order = 0)]
        [XmlElementAttribute("pointProperty", typeof(PointPropertyType), Order = 0)]
        [XmlElementAttribute("pointRep", typeof(PointPropertyType), Order = 0)]
        [XmlElementAttribute("pos", typeof(DirectPositionType), Order = 0)]
        [XmlElementAttribute("posList", typeof(DirectPositionListType), Order = 0)]
        [XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        [XmlElementAttribute("ItemsElementName", Order = 1)]
        [XmlIgnoreAttribute()]
        public ItemsChoiceType6[] ItemsElementName
        {
            get
            {
                return this.itemsElementNameField;
            }
            set
            {
                this.itemsElementNameField = value;
            }
        }

        /// <summary>
        /// Written as an element at Order 2, after the control points, and omitted while null
        /// through degreeSpecified.
        /// </summary>
        [XmlElementAttribute(DataType = "nonNegativeInteger", Order = 2)]
        public string degree
        {
            get
            {
                return this.degreeField;
            }
            set
            {
                this.degreeField = value;
            }
        }

        /// <summary>
        /// Each KnotPropertyType becomes one knot element after degree; a null array writes none,
        /// through knotSpecified.
        /// </summary>
        [XmlElementAttribute("knot", Order = 3)]
        public KnotPropertyType[] knot
        {
            get
            {
                return this.knotField;
            }
            set
            {
                this.knotField = value;
            }
        }

        /// <summary>
        /// When interpolation equals polynomialSpline, the DefaultValue keeps the attribute from
        /// being written. The field starts at polynomialSpline, so a new instance only writes it
        /// after it is changed.
        /// </summary>
        [XmlAttributeAttribute()]
        [global::System.ComponentModel.DefaultValueAttribute(CurveInterpolationType.polynomialSpline)]
        public CurveInterpolationType interpolation
        {
            get
            {
                return this.interpolationField;
            }
            set
            {
                this.interpolationField = value;
            }
        }

        [XmlAttributeAttribute()]
        public bool isPolynomial
        {
            get
            {
                return this.isPolynomialField;
            }
            set
            {
                this.isPolynomialField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool isPolynomialSpecified
        {
            get
            {
                return this.isPolynomialFieldSpecified;
            }
            set
            {
                this.isPolynomialFieldSpecified = value;
            }
        }

        [XmlAttributeAttribute()]
        public KnotTypesType knotType
        {
            get
            {
                return this.knotTypeField;
            }
            set
            {
                this.knotTypeField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool knotTypeSpecified
        {
            get
            {
                return this.knotTypeFieldSpecified;
            }
            set
            {
                this.knotTypeFieldSpecified = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool ItemsSpecified
        {
            get
            {
                return !object.Equals(this.itemsField, null);
            }
        }

        [XmlIgnoreAttribute()]
        public bool ItemsElementNameSpecified
        {
            get
            {
                return !object.Equals(this.itemsElementNameField, null);
            }
        }

        [XmlIgnoreAttribute()]
        public bool degreeSpecified
        {
            get
            {
                return !object.Equals(this.degreeField, null);
            }
        }

        [XmlIgnoreAttribute()]
        public bool knotSpecified
        {
            get
            {
                return !object.Equals(this.knotField, null);
            }
        }

        /// <summary>
        /// An enum field boxed into object.Equals is never null, so this is always true.
        /// </summary>
        [XmlIgnoreAttribute()]
        public bool interpolationSpecified
        {
            get
            {
                return !object.Equals(this.interpolationField, null);
            }
        }
    }
}

/*
 * Serves as the shared XML base for curve segment elements in the GML namespace, carrying the
 * three derivative-count attributes that every shown segment type inherits. XmlInclude registers
 * the listed derived types so that the serializer can read and write any of them where this
 * abstract type is declared, marking the concrete type with xsi:type. Each count is held as a
 * string and starts at "0" from the constructor. Each count also has a read-only Specified
 * property that the serializer checks before writing the attribute.
 */
namespace Alrinor.Sprout.Data.Gml.V311
{
    using System.Xml.Serialization;

    [XmlTypeAttribute(Namespace = "http://www.opengis.net/gml")]
    [XmlIncludeAttribute(typeof(ArcStringByBulgeType))]
    [XmlIncludeAttribute(typeof(BSplineType))]
    [XmlIncludeAttribute(typeof(CircleType))]
    [XmlIncludeAttribute(typeof(ArcType))]
    [XmlIncludeAttribute(typeof(ArcStringType))]
    [XmlIncludeAttribute(typeof(ArcByBulgeType))]
    [XmlIncludeAttribute(typeof(LineStringSegmentType))]
    [XmlIncludeAttribute(typeof(CircleByCenterPointType))]
    [XmlIncludeAttribute(typeof(ClothoidType))]
    [XmlIncludeAttribute(typeof(GeodesicType))]
    [XmlIncludeAttribute(typeof(GeodesicStringType))]
    [XmlIncludeAttribute(typeof(OffsetCurveType))]
    [XmlIncludeAttribute(typeof(BezierType))]
    [XmlIncludeAttribute(typeof(CubicSplineType))]
    [XmlIncludeAttribute(typeof(ArcByCenterPointType))]
    [XmlRootAttribute("_CurveSegment", Namespace = "http://www.opengis.net/gml", IsNullable = false)]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public abstract class AbstractCurveSegmentType
    {

        /// <summary>
        /// Held as text, so the xs:integer value is not bounded by any CLR integer type; the two
        /// fields below are held the same way.
        /// </summary>
        private string numDerivativesAtStartField;

        private string numDerivativesAtEndField;

        private string numDerivativeInteriorField;

        /// <summary>
        /// Starting all three counts at "0" matches their DefaultValue, so a fresh instance writes
        /// none of these attributes until a count is changed. Setting a count to null also
        /// suppresses it, through the Specified properties.
        /// </summary>
        public AbstractCurveSegmentType()
        {
            this.numDerivativesAtStartField = "0";
            this.numDerivativesAtEndField = "0";
            this.numDerivativeInteriorField = "0";
        }

        [XmlAttributeAttribute(DataType = "integer")]
        [global::System.ComponentModel.DefaultValueAttribute("0")]
        public string numDerivativesAtStart
        {
            get
            {
                return this.numDerivativesAtStartField;
            }
            set
            {
                this.numDerivativesAtStartField = value;
            }
        }

        [XmlAttributeAttribute(DataType = "integer")]
        [global::System.ComponentModel.DefaultValueAttribute("0")]
        public string numDerivativesAtEnd
        {
            get
            {
                return this.numDerivativesAtEndField;
            }
            set
            {
                this.numDerivativesAtEndField = value;
            }
        }

        [XmlAttributeAttribute(DataType = "integer")]
        [global::System.ComponentModel.DefaultValueAttribute("0")]
        public string numDerivativeInterior
        {
            get
            {
                return this.numDerivativeInteriorField;
            }
            set
            {
                this.numDerivativeInteriorField = value;
            }
        }

        /// <summary>
        /// Has no setter, so reading XML cannot set it. It is true whenever the field is non-null,
        /// for example after the constructor runs or after the attribute is parsed. The two
        /// properties below work the same way.
        /// </summary>
        [XmlIgnoreAttribute()]
        public bool numDerivativesAtStartSpecified
        {
            get
            {
                return !object.Equals(this.numDerivativesAtStartField, null);
            }
        }

        [XmlIgnoreAttribute()]
        public bool numDerivativesAtEndSpecified
        {
            get
            {
                return !object.Equals(this.numDerivativesAtEndField, null);
            }
        }

        [XmlIgnoreAttribute()]
        public bool numDerivativeInteriorSpecified
        {
            get
            {
                return !object.Equals(this.numDerivativeInteriorField, null);
            }
        }
    }
}

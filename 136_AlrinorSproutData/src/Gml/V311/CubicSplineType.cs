/*
 * Models a cubic spline curve segment with control points in Items, tangent vectors at both ends,
 * and interpolation and degree attributes. The constructor fills the two vectors, sets
 * interpolation to cubicSpline and sets degree to "3", so a fresh instance already carries values
 * for both ends. Items and ItemsElementName pair up as in BSplineType, but with ItemsChoiceType5
 * as the name enum. Unlike in BSplineType, degree here is an integer attribute rather than an
 * element.
 */
namespace Alrinor.Sprout.Data.Gml.V311
{
    using System.Xml.Serialization;

    [XmlTypeAttribute(Namespace = "http://www.opengis.net/gml")]
    [XmlRootAttribute("CubicSpline", Namespace = "http://www.opengis.net/gml", IsNullable = false)]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CubicSplineType : AbstractCurveSegmentType
    {

        /// <summary>
        /// Mixes any of the five element kinds listed on Items. As Order 0, they are written before
        /// vectorAtStart and vectorAtEnd.
        /// </summary>
        private object[] itemsField;

        /// <summary>
        /// Must hold one entry per Items entry at the same index, telling pointRep from
        /// pointProperty since both carry PointPropertyType.
        /// </summary>
        private ItemsChoiceType5[] itemsElementNameField;

        private VectorType vectorAtStartField;

        private VectorType vectorAtEndField;

        private CurveInterpolationType interpolationField;

        /// <summary>
        /// Starts false, so the cubicSpline value set by the constructor is not written until this
        /// flag is set to true. Reading the attribute sets it.
        /// </summary>
        private bool interpolationFieldSpecified;

        private string degreeField;

        /// <summary>
        /// Because both vectors are created here, vectorAtStartSpecified and vectorAtEndSpecified
        /// are true from the start, and both elements are written even if the vectors are never
        /// filled in. Setting one to null drops its element.
        /// </summary>
        public CubicSplineType()
        {
            this.vectorAtStartField = new VectorType();
            this.vectorAtEndField = new VectorType();
            this.interpolationField = CurveInterpolationType.cubicSpline;
            // degree defaults to "3", the degree of a cubic spline.
            this.degreeField = "3";
        }

        [XmlElementAttribute("pointRep", typeof(PointPropertyType), Order = 0)]
        [XmlElementAttribute("pointProperty", typeof(PointPropertyType), Order = 0)]
        [XmlElementAttribute("pos", typeof(DirectPositionType), Order = 0)]
        [XmlElementAttribute("posList", typeof(DirectPositionListType), Order = 0)]
        [XmlElementAttribute("coordinates", typeof(CoordinatesType), Order = 0)]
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
        public ItemsChoiceType5[] ItemsElementName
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
        /// Together with vectorAtEnd at Order 3, this makes the start tangent come before the end
        /// tangent, both after the control points.
        /// </summary>
        [XmlElementAttribute(Order = 2)]
        public VectorType vectorAtStart
        {
            get
            {
                return this.vectorAtStartField;
            }
            set
            {
                this.vectorAtStartField = value;
            }
        }

        [XmlElementAttribute(Order = 3)]
        public VectorType vectorAtEnd
        {
            get
            {
                return this.vectorAtEndField;
            }
            set
            {
                this.vectorAtEndField = value;
            }
        }

        /// <summary>
        /// Has no DefaultValue, so whenever interpolationSpecified is true the attribute is
        /// written, including when the value is cubicSpline.
        /// </summary>
        [XmlAttributeAttribute()]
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

        [XmlIgnoreAttribute()]
        public bool interpolationSpecified
        {
            get
            {
                return this.interpolationFieldSpecified;
            }
            set
            {
                this.interpolationFieldSpecified = value;
            }
        }

        /// <summary>
        /// Held as a string, so a value such as "3" is written as text without any parsing or range
        /// check here.
        /// </summary>
        [XmlAttributeAttribute(DataType = "integer")]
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
        public bool vectorAtStartSpecified
        {
            get
            {
                return !object.Equals(this.vectorAtStartField, null);
            }
        }

        [XmlIgnoreAttribute()]
        public bool vectorAtEndSpecified
        {
            get
            {
                return !object.Equals(this.vectorAtEndField, null);
            }
        }

        /// <summary>
        /// True whenever degree is not null. With the constructor default of "3", the attribute is
        /// always written unless degree is set to null.
        /// </summary>
        [XmlIgnoreAttribute()]
        public bool degreeSpecified
        {
            get
            {
                return !object.Equals(this.degreeField, null);
            }
        }
    }
}

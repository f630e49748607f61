/*
 * Stores the parts of a twostep transformation for XmlSerializer as child elements in Order 1 to
 * 7. These are a height transformation, a 2D Helmert position transformation, the original
 * projection name and the projection, the original datum transformation name and a 3D Helmert
 * datum transformation, and an ellipsoid. HeightKind is written as an attribute. The class only
 * holds these values; nothing here combines or applies them.
 */
namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// A twostep transformation
    /// </summary>
    public sealed class TwostepTransformation
    {

        /// <summary>
        /// Backs HeighTransformation. The XML tag is HeightTransformation, so the property name and
        /// the tag differ, and only the tag string decides which element is read.
        /// </summary>
        private Approx1DTransformation heighTransformationField;

        private Helmert2DTransformation positionTransformationField;

        private Alrinor.Sprout.Dom.CoordinateSystems.Projections.NeutralProjectionName originalProjectionNameField;

        private Alrinor.Sprout.Dom.CoordinateSystems.Projections.TransverseMercatorProjection projectionField;

        private NeutralTransformationName originalDatumTransformationNameField;

        private Helmert3DTransformation datumTransformationField;

        private PredefinedEllipsoid ellipsoidField;

        private HeightKind heightKindField;

        /// <summary>
        /// The type argument equals the property type, so this element always maps to
        /// Approx1DTransformation. Order 1 makes it the first child written.
        /// </summary>
        [XmlElement("HeightTransformation", typeof(Approx1DTransformation), Order=1)]
        public Approx1DTransformation HeighTransformation
        {
            get
            {
                return this.heighTransformationField;
            }
            set
            {
                this.heighTransformationField = value;
            }
        }

        /// <summary>
        /// Written second, after the height transformation.
        /// </summary>
        [XmlElement("PositionTransformation", typeof(Helmert2DTransformation), Order=2)]
        public Helmert2DTransformation PositionTransformation
        {
            get
            {
                return this.positionTransformationField;
            }
            set
            {
                this.positionTransformationField = value;
            }
        }

        /// <summary>
        /// Written just before Projection and kept alongside it, so the projection's original name
        /// travels with its parameters.
        /// </summary>
        [XmlElement("OriginalProjectionName", Order=3)]
        public Alrinor.Sprout.Dom.CoordinateSystems.Projections.NeutralProjectionName OriginalProjectionName
        {
            get
            {
                return this.originalProjectionNameField;
            }
            set
            {
                this.originalProjectionNameField = value;
            }
        }

        /// <summary>
        /// Holds a TransverseMercatorProjection specifically, not a general projection type.
        /// </summary>
        [XmlElement("Projection", Order=4)]
        public Alrinor.Sprout.Dom.CoordinateSystems.Projections.TransverseMercatorProjection Projection
        {
            get
            {
                return this.projectionField;
            }
            set
            {
                this.projectionField = value;
            }
        }

        /// <summary>
        /// Written just before DatumTransformation and paired with it the same way
        /// OriginalProjectionName is paired with Projection.
        /// </summary>
        [XmlElement("OriginalDatumTransformationName", Order=5)]
        public NeutralTransformationName OriginalDatumTransformationName
        {
            get
            {
                return this.originalDatumTransformationNameField;
            }
            set
            {
                this.originalDatumTransformationNameField = value;
            }
        }

        /// <summary>
        /// Written sixth, before the ellipsoid, which closes the element order.
        /// </summary>
        [XmlElement("DatumTransformation", Order=6)]
        public Helmert3DTransformation DatumTransformation
        {
            get
            {
                return this.datumTransformationField;
            }
            set
            {
                this.datumTransformationField = value;
            }
        }

        [XmlElement("Ellipsoid", Order=7)]
        public PredefinedEllipsoid Ellipsoid
        {
            get
            {
                return this.ellipsoidField;
            }
            set
            {
                this.ellipsoidField = value;
            }
        }

        /// <summary>
        /// Written as an attribute rather than a child element, so its type must map to a simple
        /// XML value.
        /// </summary>
        [XmlAttribute("HeightKind")]
        public HeightKind HeightKind
        {
            get
            {
                return this.heightKindField;
            }
            set
            {
                this.heightKindField = value;
            }
        }
    }
}

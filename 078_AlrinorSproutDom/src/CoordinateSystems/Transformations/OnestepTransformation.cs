/*
 * Bundles a height transformation, a 2D Helmert position transformation, an original projection
 * name and a transverse Mercator projection as child elements in Order 1 to 4, plus a HeightKind
 * attribute.
 */
using System.Xml.Serialization;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    public sealed class OnestepTransformation
    {
        [XmlElement("HeightTransformation", typeof(Approx1DTransformation), Order = 1)]
        public Approx1DTransformation HeighTransformation { get; set; }

        [XmlElement("PositionTransformation", typeof(Helmert2DTransformation), Order = 2)]
        public Helmert2DTransformation PositionTransformation { get; set; }

        /// <summary>
        /// Every element here keeps an Order value, since XmlSerializer rejects a type that mixes
        /// ordered and unordered elements.
        /// </summary>
        [XmlElement("OriginalProjectionName", Order = 3)]
        public CoordinateSystems.Projections.NeutralProjectionName OriginalProjectionName { get; set; }

        [XmlElement("Projection", Order = 4)]
        public CoordinateSystems.Projections.TransverseMercatorProjection Projection { get; set; }

        [XmlAttribute("HeightKind")]
        public HeightKind HeightKind { get; set; }
    }
}

/*
 * Pairs a one-dimensional transformation with a two-dimensional Helmert transformation;
 * XmlSerializer writes them as elements in Order 1 then 2 and leaves out whichever is null.
 */
using System.Xml.Serialization;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    public sealed class Hybrid3DTransformation
    {
        [XmlElement("approx1DTransformation", typeof(Approx1DTransformation), Order = 1)]
        public Approx1DTransformation Approx1DTransformation { get; set; }

        [XmlElement("helmert2DTransformation", typeof(Helmert2DTransformation), Order = 2)]
        public Helmert2DTransformation Helmert2DTransformation { get; set; }

        [XmlAttribute("HeightKind")]
        public HeightKind HeightKind { get; set; }
    }
}

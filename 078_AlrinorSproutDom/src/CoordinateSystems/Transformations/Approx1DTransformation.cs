/*
 * Holds the parameters of a one-dimensional transformation as XML attributes A, B, C, X0, Y0 and
 * HeightKind, written by XmlSerializer in culture-invariant number form.
 */
using System.Xml.Serialization;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    public sealed class Approx1DTransformation
    {
        [XmlAttribute("A")]
        public double A { get; set; }

        [XmlAttribute("B")]
        public double B { get; set; }

        [XmlAttribute("C")]
        public double C { get; set; }

        [XmlAttribute("X0")]
        public double X0 { get; set; }

        [XmlAttribute("Y0")]
        public double Y0 { get; set; }

        [XmlAttribute("HeightKind")]
        public HeightKind HeightKind { get; set; }
    }
}

/*
 * Carries a three-dimensional Helmert transformation's three rotations, rotation origin, shifts
 * along X, Y and Z, scale, model kind and height kind as XML attributes; it holds data only and
 * computes nothing.
 */
using System.Xml.Serialization;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    public sealed class Helmert3DTransformation
    {
        [XmlAttribute("RotationX")]
        public double RotationX { get; set; }

        [XmlAttribute("RotationY")]
        public double RotationY { get; set; }

        [XmlAttribute("RotationZ")]
        public double RotationZ { get; set; }

        [XmlAttribute("RotationOriginX")]
        public double RotationOriginX { get; set; }

        [XmlAttribute("RotationOriginY")]
        public double RotationOriginY { get; set; }

        [XmlAttribute("RotationOriginZ")]
        public double RotationOriginZ { get; set; }

        [XmlAttribute("ShiftX")]
        public double ShiftX { get; set; }

        [XmlAttribute("ShiftY")]
        public double ShiftY { get; set; }

        [XmlAttribute("ShiftZ")]
        public double ShiftZ { get; set; }

        [XmlAttribute("Scale")]
        public double Scale { get; set; }

        /// <summary>
        /// ModelKind and HeightKind are written as enum member names, and attribute text matching
        /// no member makes deserialization fail.
        /// </summary>
        [XmlAttribute("ModelKind")]
        public TransformationModelKind ModelKind { get; set; }

        [XmlAttribute("HeightKind")]
        public HeightKind HeightKind { get; set; }
    }
}

/*
 * Carries a two-dimensional Helmert transformation's rotation, rotation origin, shifts and scale
 * as XML attributes; it holds data only and applies nothing itself.
 */
using System.Xml.Serialization;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    public sealed class Helmert2DTransformation
    {
        [XmlAttribute("Rotation")]
        public double Rotation { get; set; }

        [XmlAttribute("RotationOriginX")]
        public double RotationOriginX { get; set; }

        [XmlAttribute("RotationOriginY")]
        public double RotationOriginY { get; set; }

        [XmlAttribute("ShiftX")]
        public double ShiftX { get; set; }

        [XmlAttribute("ShiftY")]
        public double ShiftY { get; set; }

        [XmlAttribute("Scale")]
        public double Scale { get; set; }

        /// <summary>
        /// Serialized by enum member name, so renaming a TransformationModelKind member changes the
        /// stored text.
        /// </summary>
        [XmlAttribute("ModelKind")]
        public TransformationModelKind ModelKind { get; set; }
    }
}

/*
 * Holds seven settings that XmlSerializer reads from and writes to XML attributes of the same
 * names: six doubles and one AngleKind. Each property only reads or writes its backing field.
 * Nothing here checks, converts or relates the values, so their meaning and valid ranges are left
 * to the code that consumes the object.
 */
using System;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    public sealed class ObliqueMercatorProjection
    {
        // Properties:
        [XmlAttribute("FalseE")]
        public Double FalseE
        {
            // XmlSerializer handles double attributes in invariant form, so the decimal separator
            // in the XML never depends on the current culture.
            get => falseE;
            set => falseE = value;
        }

        [XmlAttribute("FalseN")]
        public Double FalseN
        {
            get => falseN;
            set => falseN = value;
        }

        [XmlAttribute("Lambda0")]
        public Double Lambda0
        {
            get => lambda0;
            set => lambda0 = value;
        }

        [XmlAttribute("Phi0")]
        public Double Phi0
        {
            get => phi0;
            set => phi0 = value;
        }

        [XmlAttribute("Scale")]
        public Double Scale
        {
            get => scale;
            set => scale = value;
        }

        [XmlAttribute("Angle")]
        public Double Angle
        {
            get => angle;
            set => angle = value;
        }

        /// <summary>
        /// For XmlSerializer to accept AngleKind as an attribute, the type must map to a simple
        /// text value.
        /// </summary>
        [XmlAttribute("AngleKind")]
        public AngleKind AngleKind
        {
            get => angleKind;
            set => angleKind = value;
        }

        // Fields:
        private Double falseE;
        /// <summary>
        /// Fields start at their type defaults, so an attribute missing from the XML leaves 0 (or
        /// the default AngleKind) in place after deserialization.
        /// </summary>
        private Double falseN;
        private Double lambda0;
        private Double phi0;
        private Double scale;
        private Double angle;
        private AngleKind angleKind;

        // Constructors:
        public ObliqueMercatorProjection() { }
    }
}

/*
 * Holds five double settings that XmlSerializer binds one-to-one to XML attributes: FalseE,
 * FalseN, Lambda0, Phi0 and Scale. Each property only passes its value to its backing field, so
 * nothing here checks ranges or relations between values.
 */
using System;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    public sealed class PolarStereographicProjection
    {
        // Properties:
        [XmlAttribute("FalseE")]
        public Double FalseE
        {
            // Value-type attributes without a default marker are written on every serialization,
            // and an attribute absent on reading leaves the field at 0.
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

        // Fields:
        private Double falseE;
        private Double falseN;
        private Double lambda0;
        private Double phi0;
        private Double scale;

        // Constructors:
        public PolarStereographicProjection() { }
    }
}

/*
 * Holds six double settings that XmlSerializer binds to XML attributes of the same names: FalseE,
 * FalseN, Lambda0, Phi0, Scale and ZoneWidth. The properties only store values, so range checks or
 * any link between ZoneWidth and the other settings must come from the code that consumes the
 * object.
 */
using System;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    public sealed class TransverseMercatorProjection
    {
        // Properties:
        [XmlAttribute("FalseE")]
        public Double FalseE
        {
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

        /// <summary>
        /// Like the other doubles, this is written on every serialization and stays 0 when the
        /// attribute is missing.
        /// </summary>
        [XmlAttribute("ZoneWidth")]
        public Double ZoneWidth
        {
            get => zoneWidth;
            set => zoneWidth = value;
        }

        // Fields:
        private Double falseE;
        private Double falseN;
        private Double lambda0;
        private Double phi0;
        private Double scale;
        private Double zoneWidth;

        // Constructors:
        public TransverseMercatorProjection() { }
    }
}

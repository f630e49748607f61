/*
 * Holds eight settings that XmlSerializer binds to XML attributes of the same names: six doubles,
 * an AngleKind and a Rectify flag. Each property only reads or writes its backing field. No value
 * is checked here, and no setting is derived from another, so consumers must apply any rules that
 * link them.
 */
using System;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    public sealed class RectifiedSkewedOrthometricProjection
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

        [XmlAttribute("Angle")]
        public Double Angle
        {
            get => angle;
            set => angle = value;
        }

        [XmlAttribute("AngleKind")]
        public AngleKind AngleKind
        {
            get => angleKind;
            set => angleKind = value;
        }

        /// <summary>
        /// Written as "true" or "false". On reading, the xs:boolean forms "1" and "0" are accepted
        /// too; an absent attribute leaves false.
        /// </summary>
        [XmlAttribute("Rectify")]
        public Boolean Rectify
        {
            get => rectify;
            set => rectify = value;
        }

        // Fields:
        private Double falseE;
        private Double falseN;
        private Double lambda0;
        private Double phi0;
        private Double scale;
        private Double angle;
        private AngleKind angleKind;
        private Boolean rectify;

        // Constructors:
        public RectifiedSkewedOrthometricProjection() { }
    }
}

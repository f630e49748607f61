using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// The satellite id of a GNSS satellite. 
    /// </summary>
    [TypeConverter(typeof(GNSSSatelliteIdTypeConverter))]
    [Serializable]
    public struct GNSSSatelliteId : IEquatable<GNSSSatelliteId>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSSatelliteId" /> structure.
        /// </summary>
        /// <param name="system">The satellite system of the <see cref="GNSSSatelliteId" /> to initialize.</param>
        /// <param name="satelliteNumber">The satellite number of the <see cref="GNSSSatelliteId" /> to initialize.</param>
        public GNSSSatelliteId(SatelliteSystem system, byte satelliteNumber)
        {
            System = system;
            SatelliteNumber = satelliteNumber;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSSatelliteId" /> structure.
        /// </summary>
        /// <param name="satelliteId">The abbreviated satellite id of the <see cref="GNSSSatelliteId" /> to initialize.</param>
        /// <exception cref="ArgumentNullException"><paramref name="satelliteId"/> is null or empty.</exception>
        public GNSSSatelliteId(string satelliteId)
        {
            // A null or empty text is rejected here, so the index and Substring below always have
            // at least one character.
            if (string.IsNullOrEmpty(satelliteId))
                throw new ArgumentNullException(Properties.Resources.Exception_ArgumentMustBeSpecified);

            // Only the first character selects the system, matched against the first character of
            // each resource abbreviation in this order; an unmatched letter gives Unknown rather
            // than an error.
            if (satelliteId[0] == Properties.Resources.Abbreviation_SatelliteSystem_GPS[0])
                System = SatelliteSystem.GPS;
            else if (satelliteId[0] == Properties.Resources.Abbreviation_SatelliteSystem_Glonass[0])
                System = SatelliteSystem.Glonass;
            else if (satelliteId[0] == Properties.Resources.Abbreviation_SatelliteSystem_Galileo[0])
                System = SatelliteSystem.Galileo;
            else if (satelliteId[0] == Properties.Resources.Abbreviation_SatelliteSystem_Beidou[0])
                System = SatelliteSystem.Beidou;
            else if (satelliteId[0] == Properties.Resources.Abbreviation_SatelliteSystem_QZSS[0])
                System = SatelliteSystem.QZSS;
            else if (satelliteId[0] == Properties.Resources.Abbreviation_SatelliteSystem_SBAS[0])
                System = SatelliteSystem.SBAS;
            else
                System = SatelliteSystem.Unknown;

            // Whatever follows the first character is parsed as a byte; text that is not a number
            // from 0 to 255, or is missing, gives satellite number 0 instead of throwing. For
            // example "x07" gives 7.
            SatelliteNumber = byte.TryParse(satelliteId.Substring(1), out byte result) ? result : (byte)0;
        }

        /// <summary>
        /// Gets the number of the satellite.
        /// </summary>
        [DataMember(Name = "n")]
        public readonly byte SatelliteNumber;

        /// <summary>
        /// Gets the satellite system the satellite belongs to.
        /// </summary>
        [DataMember(Name = "s")]
        public readonly SatelliteSystem System;

        /// <inheritdoc />
        public bool Equals(GNSSSatelliteId other) => System == other.System && SatelliteNumber == other.SatelliteNumber;

        /// <inheritdoc />
        public override bool Equals(object obj) => obj is GNSSSatelliteId && Equals((GNSSSatelliteId)obj);

        /// <inheritdoc />
        public override int GetHashCode() => System.GetHashCode() + 17 * SatelliteNumber.GetHashCode();

        /// <inheritdoc />
        public override string ToString()
        {
            // Falls back to the enum name when the system has no abbreviation, so an Unknown
            // system still prints a readable name.
            string systemAbbreviation = System.Abbreviation();
            string systemName = string.IsNullOrEmpty(systemAbbreviation) ? Enum<SatelliteSystem>.ToString(System) : systemAbbreviation;
            // Pads numbers to at least two digits, so satellite 5 prints as "05" after the
            // abbreviation; numbers of 100 or more keep all three digits.
            return systemName + SatelliteNumber.ToString().PadLeft(2, '0');
        }
    }
}

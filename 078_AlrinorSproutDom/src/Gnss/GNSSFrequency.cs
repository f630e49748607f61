namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.Runtime.Serialization;
    using System.ComponentModel;

    /// <summary>
    /// Globally Navigation Satellite System Frequency.
    /// A GNSS frequency describes the Satellite System and the frequency band measured at an epoch with a GNSS-SV.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(GNSSFrequencyTypeConverter))]
    public partial struct GNSSFrequency : IEquatable<GNSSFrequency>
    {
        /// <summary>
        /// The <see cref="FrequencyBand"/> of the <see cref="GNSSFrequency"/>.
        /// </summary>
        [DataMember(Name = "f")]
        public readonly FrequencyBand FrequencyBand;

        /// <summary>
        /// The <see cref="SatelliteSystem"/> of the <see cref="GNSSFrequency"/>.
        /// </summary>
        [DataMember(Name = "s")]
        public readonly SatelliteSystem System;

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSFrequency"/> struct
        /// from a string.
        /// </summary>
        /// <param name="gnssFrequency">A string representation of the GNSS </param>
        public GNSSFrequency(string gnssFrequency)
        {
            // Null and empty both raise ArgumentNullException, even though empty text is not null.
            if (string.IsNullOrEmpty(gnssFrequency))
            {
                throw new ArgumentNullException("gnssFrequency");
            }
            
            // The text is expected as "System/Band". Tokens past the second are ignored, so
            // "A/B/C" reads the same as "A/B".
            var tokens = gnssFrequency.Split(new char[] { '/' });

            SatelliteSystem system;
            // An unparsable or missing system token silently becomes the default value instead of
            // throwing. Enum.TryParse here is case-sensitive and also accepts numeric text.
            this.System = tokens.Length > 0 && Enum.TryParse(tokens[0], out system) ? system : default(SatelliteSystem);

            FrequencyBand frequencyBand;
            // With no slash there is only one token, so the band stays at its default. Check
            // IsValid to detect input that only half parsed.
            this.FrequencyBand = tokens.Length > 1 && Enum.TryParse(tokens[1], out frequencyBand) ? frequencyBand : default(FrequencyBand);
        }

        /// <summary>
        /// Gets a value indicating whether this GNSS Frequency is valid.
        /// </summary>
        public bool IsValid
        {
            get
            {
                // Valid only when both parts differ from None. A value built from bad text can
                // still exist; it just reports false here.
                return this.FrequencyBand != FrequencyBand.Unknown && this.System != SatelliteSystem.None;
            }
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">
        /// An object to compare with this object.
        /// </param>
        /// <returns>
        /// True if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        public bool Equals(GNSSFrequency other)
        {
            // Both fields must match. This agrees with GetHashCode, which combines the same two
            // fields.
            return this.System == other.System && this.FrequencyBand == other.FrequencyBand;
        }

        /// <summary>
        /// Determines whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="obj">Another object to compare to.</param>
        /// <returns>true if obj is an instance of System.Object and equals the value of the current instance; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            return obj is GNSSFrequency && this.Equals((GNSSFrequency)obj);
        }

        /// <summary>
        /// Returns the hashcode of this object.
        /// </summary>
        /// <returns>A hash code for the current <see cref="GNSSFrequency"/>.</returns>
        public override int GetHashCode()
        {
            // Enum hash codes are their underlying values, so for example system 2 and band 1 give
            // 2 + 17 * 1 = 19. Distinct pairs can still collide, for instance system 17 with band
            // 0 against system 0 with band 1.
            return this.System.GetHashCode() + 17 * this.FrequencyBand.GetHashCode();
        }

        /// <summary>
        /// Returns the string representation of this object.
        /// </summary>
        /// <returns>String representation.</returns>
        public override string ToString()
        {
            // This output is the form the string constructor reads back, with the system first, so
            // text round-trips when both names parse as enum members.
            return Utility.Enum<SatelliteSystem>.ToString(this.System) + "/" + Utility.Enum<FrequencyBand>.ToString(this.FrequencyBand);
        }
    }
}

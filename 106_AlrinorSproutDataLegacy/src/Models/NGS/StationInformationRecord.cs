using System;

namespace Alrinor.Sprout.Data.Legacy.Models.NGS
{
    /// <summary>
    /// Station Information record (RecordId: 320).
    /// </summary>
    internal sealed class StationInformationRecord
    {
        /// <summary>
        /// Backing field of <see cref="Comments"/> property.
        /// </summary>
        private string comments;

        /// <summary>
        /// Backing field of <see cref="FourCharacterIdentifier"/> property.
        /// </summary>
        private string fourCharacterIdentifier;

        /// <summary>
        /// Backing field of <see cref="StationSerialNumber"/> property.
        /// </summary>
        private int stationSerialNumber;

        /// <summary>
        /// Backing field of <see cref="ExternalFrequencyStandardCode"/> property.
        /// </summary>
        private ExternalFrequencyStandardCode externalFrequencyStandardCode;

        /// <summary>
        /// Backing field of <see cref="VectorIonosphereUseCode"/> property.
        /// </summary>
        private SolutionIonosphereUseCode vectorIonosphereUseCode;

        /// <summary>
        /// Backing field of <see cref="VectorMeteorologicalUseCode"/> property.
        /// </summary>
        private SolutionMeteorologicalUseCode vectorMeteorologicalUseCode;

        /// <summary>
        /// Backing field of <see cref="VectorNominalAccuracyCode"/> property.
        /// </summary>
        private VectorNominalAccuracyCode vectorNominalAccuracyCode;

        /// <summary>
        /// Backing field of <see cref="VectorSolutionType"/> property.
        /// </summary>
        private string vectorSolutionType;

        /// <summary>
        /// Backing field of <see cref="VectorTimeParameterUseCode"/> property.
        /// </summary>
        private SolutionTimeParameterUseCode vectorTimeParameterUseCode;

        /// <summary>
        /// Initializes a new instance of the <see cref="StationInformationRecord"/> class.
        /// </summary>
        public StationInformationRecord()
        {
            this.externalFrequencyStandardCode = ExternalFrequencyStandardCode.None;
            this.vectorIonosphereUseCode = SolutionIonosphereUseCode.None;
            this.vectorMeteorologicalUseCode = SolutionMeteorologicalUseCode.Default;
            this.vectorNominalAccuracyCode = VectorNominalAccuracyCode.OrderB;
            this.vectorTimeParameterUseCode = SolutionTimeParameterUseCode.TimeParametersSolved;
        }

        /// <summary>
        /// Gets or sets attachment name, ground-point identifier, reason for change, etc.
        /// </summary>
        public string Comments
        {
            get
            {
                return this.comments;
            }

            set
            {
                // Cut to 55 characters to match the -55 comment field in ToString; shorter or null
                // comments are padded there.
                this.comments = value == null || value.Length < 55 ? value : value.Substring(0, 55);
            }
        }

        /// <summary>
        /// Gets or sets the frequency standard used by the receiver.
        /// </summary>
        public ExternalFrequencyStandardCode ExternalFrequencyStandardCode
        {
            get
            {
                return this.externalFrequencyStandardCode;
            }

            set
            {
                this.externalFrequencyStandardCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the 4-character alpha-numeric station identifier assigned or accepted by the responsible agency.
        /// </summary>
        public string FourCharacterIdentifier
        {
            get
            {
                return this.fourCharacterIdentifier;
            }

            set
            {
                // A length of exactly 4 is required, not just a non-empty value, because ToString
                // writes this value without padding and its columns follow right after.
                if (string.IsNullOrEmpty(value) || value.Length != 4)
                {
                    throw new NotSupportedException($"{nameof(this.FourCharacterIdentifier)} should never be empty, while {value} is provided.");
                }

                this.fourCharacterIdentifier = value;
            }
        }

        /// <summary>
        /// Gets the vector processing session identifier.
        /// </summary>
        public string Identifier => $"{this.FourCharacterIdentifier.PadRight(4)}-{this.StationSerialNumber}";

        /// <summary>
        /// Gets or sets the serial number (0000-9999) of the receiver's appearance within the session.
        /// </summary>
        /// <remarks>
        /// For the first receiver which appear in the session, this number must be 0001.
        /// Number 0000 cannot be used for any station (e.g., always use 0001-0004 for dual-receivers).
        /// </remarks>
        public int StationSerialNumber
        {
            get
            {
                return this.stationSerialNumber;
            }

            set
            {
                // The range 0 through 9999 keeps the :0000 format in ToString at exactly four
                // digits. Example: 42 is written as "0042".
                if (value < 0)
                {
                    throw new NotSupportedException($"{nameof(this.StationSerialNumber)} cannot be negative, while {value} is provided.");
                }
                else if (value > 9999)
                {
                    throw new NotSupportedException($"{nameof(this.StationSerialNumber)} cannot be more than 9999, while {value} is provided.");
                }

                this.stationSerialNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the ionospheric correction model applied to stations other than the first station of the occupation session.
        /// </summary>
        public SolutionIonosphereUseCode VectorIonosphereUseCode
        {
            get
            {
                return this.vectorIonosphereUseCode;
            }

            set
            {
                this.vectorIonosphereUseCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the meteorological corrections applied to stations other than the first station of the occupation session.
        /// </summary>
        public SolutionMeteorologicalUseCode VectorMeteorologicalUseCode
        {
            get
            {
                return this.vectorMeteorologicalUseCode;
            }

            set
            {
                this.vectorMeteorologicalUseCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the nominally achievable relative accuracy of horizontal components of vectors between stations other than the first station (Base Line Station).
        /// </summary>
        public VectorNominalAccuracyCode VectorNominalAccuracyCode
        {
            get
            {
                return this.vectorNominalAccuracyCode;
            }

            set
            {
                this.vectorNominalAccuracyCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the solution type as applied to the receiver.
        /// </summary>
        public string VectorSolutionType
        {
            get
            {
                return this.vectorSolutionType;
            }

            set
            {
                this.vectorSolutionType = value;
            }
        }

        /// <summary>
        /// Gets or sets the treatment of the receiver clock parameters for stations other than the first, or base station.
        /// </summary>
        public SolutionTimeParameterUseCode VectorTimeParameterUseCode
        {
            get
            {
                return this.vectorTimeParameterUseCode;
            }

            set
            {
                this.vectorTimeParameterUseCode = value;
            }
        }

        /// <summary>
        /// Gets the reserved 'blank'.
        /// </summary>
        private static string Reserved => " ";

        /// <summary>
        /// Converts the <see cref="StationInformationRecord"/> instance to its equivalent string representation.
        /// </summary>
        /// <returns>A String that represents the Station Information record.</returns>
        public override string ToString()
        {
            // The frequency standard code is written by its enum name, unlike the other codes,
            // which are cast to int. VectorSolutionType is right-aligned in 9 columns, so a null
            // value becomes 9 spaces, while values longer than 9 characters are not cut and push
            // later columns right.
            return FormattableString.Invariant($"{this.Identifier}{this.StationSerialNumber:0000}{this.FourCharacterIdentifier}         {this.ExternalFrequencyStandardCode}{(int)this.VectorMeteorologicalUseCode}{(int)this.VectorIonosphereUseCode}{(int)this.VectorTimeParameterUseCode}{(int)this.VectorNominalAccuracyCode}{this.VectorSolutionType,9} {this.Comments,-55} {Reserved}");
        }
    }
}

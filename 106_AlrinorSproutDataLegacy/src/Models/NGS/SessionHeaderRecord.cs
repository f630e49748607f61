using System;

using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Data.Legacy.Models.NGS
{
    /// <summary>
    /// Session Header record (RecordId: 400).
    /// </summary>
    internal sealed class SessionHeaderRecord
    {
        /// <summary>
        /// Backing field of <see cref="EphemerisKind"/> property.
        /// </summary>
        private EphemerisKind ephemerisKind;

        /// <summary>
        /// Backing field of <see cref="FirstActualMeasurement"/> property.
        /// </summary>
        private DateTime firstActualMeasurement;

        /// <summary>
        /// Backing field of <see cref="LastActualMeasurement"/> property.
        /// </summary>
        private DateTime lastActualMeasurement;

        /// <summary>
        /// Backing field of <see cref="ProcessingAgencyCode"/> property.
        /// </summary>
        private string processingAgencyCode;

        /// <summary>
        /// Backing field of <see cref="ProcessingDateTime"/> property.
        /// </summary>
        private DateTime processingDateTime;

        /// <summary>
        /// Backing field of <see cref="ProjectId"/> property.
        /// </summary>
        private string projectId;

        /// <summary>
        /// Backing field of <see cref="SoftwareNameAndVersion"/> property.
        /// </summary>
        private string softwareNameAndVersion;

        /// <summary>
        /// Backing field of <see cref="NumberOfVectorsInTheSession"/> property.
        /// </summary>
        private int numberOfVectorsInTheSession;

        /// <summary>
        /// Backing field of <see cref="SolutionCoordinateReferenceSystemCode"/> property.
        /// </summary>
        private string solutionCoordinateReferenceSystemCode;

        /// <summary>
        /// Backing field of <see cref="SolutionIonosphereUseCode"/> property.
        /// </summary>
        private SolutionIonosphereUseCode solutionIonosphereUseCode;

        /// <summary>
        /// Backing field of <see cref="SolutionMeteorologicalUseCode"/> property.
        /// </summary>
        private SolutionMeteorologicalUseCode solutionMeteorologicalUseCode;

        /// <summary>
        /// Backing field of <see cref="SolutionTimeParameterUseCode"/> property.
        /// </summary>
        private SolutionTimeParameterUseCode solutionTimeParameterUseCode;

        /// <summary>
        /// Backing field of <see cref="SolutionType"/> property.
        /// </summary>
        private string solutionType;

        /// <summary>
        /// Backing field of <see cref="VectorNominalAccuracyCode"/> property.
        /// </summary>
        private VectorNominalAccuracyCode vectorNominalAccuracyCode;

        /// <summary>
        /// Initializes a new instance of the <see cref="SessionHeaderRecord"/> class.
        /// </summary>
        public SessionHeaderRecord()
        {
            // The setter rejects Unknown, so this default is only replaced, never assigned back;
            // OrbitSource and OrbitAccuracyEstimate treat it like Precise until a setter call.
            this.ephemerisKind = EphemerisKind.Unknown;
            // These defaults go straight into the record text, so a header that never sets them
            // still writes WGS84 and the STANDARD solution type.
            this.solutionCoordinateReferenceSystemCode = "WGS84";
            this.solutionIonosphereUseCode = SolutionIonosphereUseCode.None;
            this.solutionMeteorologicalUseCode = SolutionMeteorologicalUseCode.Default;
            this.solutionTimeParameterUseCode = SolutionTimeParameterUseCode.TimeParametersSolved;
            // Identifier takes the first three characters of SolutionType, so this value needs at
            // least three characters or Identifier throws.
            this.solutionType = "STANDARD";
            this.vectorNominalAccuracyCode = VectorNominalAccuracyCode.OrderB;
        }

        /// <summary>
        /// Gets or sets the ephemeris type of the data block.
        /// </summary>
        public EphemerisKind EphemerisKind
        {
            get
            {
                return this.ephemerisKind;
            }

            set
            {
                // Only Broadcast and Precise pass, because the two derived orbit fields have just
                // two outcomes and map everything else to the precise values.
                if (value != EphemerisKind.Broadcast && value != EphemerisKind.Precise)
                {
                    throw new NotSupportedException($"{nameof(this.EphemerisKind)} should either be {nameof(EphemerisKind.Broadcast)} or {nameof(EphemerisKind.Precise)}, while {value} is provided.");
                }

                this.ephemerisKind = value;
            }
        }

        /// <summary>
        /// Gets or sets the UTC date and time of the first measurement ever made by the receiver.
        /// </summary>
        public DateTime FirstActualMeasurement
        {
            get
            {
                return this.firstActualMeasurement;
            }

            set
            {
                // DateTime.MinValue marks a time that was never set; rejecting it here means a set
                // time can never look like an unset one.
                if (value == DateTime.MinValue)
                {
                    throw new NotSupportedException($"{nameof(this.FirstActualMeasurement)} cannot have the default value (i.e., {DateTime.MinValue}), while {value} is provided.");
                }

                this.firstActualMeasurement = value;
            }
        }

        /// <summary>
        /// Gets the vector processing session identifier.
        /// </summary>
        public string Identifier => $"{this.ProcessingAgencyCode.PadRight(6)}-{this.ProcessingDateTime:MMdd}-{this.ProcessingDateTime:HHmm}-{this.SolutionType.Substring(0, 3)}";

        /// <summary>
        /// Gets or sets the UTC date and time of the last measurement made by the receiver.
        /// </summary>
        public DateTime LastActualMeasurement
        {
            get
            {
                return this.lastActualMeasurement;
            }

            set
            {
                if (value == DateTime.MinValue)
                {
                    throw new NotSupportedException($"{nameof(this.LastActualMeasurement)} cannot have the default value (i.e., {DateTime.MinValue}), while {value} is provided.");
                }

                this.lastActualMeasurement = value;
            }
        }

        /// <summary>
        /// Gets or sets the total number of vectors within the processing session.
        /// </summary>
        /// <remarks>
        /// This is same as the number of 440/441 record-pairs.
        /// </remarks>
        public int NumberOfVectorsInTheSession
        {
            get
            {
                return this.numberOfVectorsInTheSession;
            }

            set
            {
                this.numberOfVectorsInTheSession = value;
            }
        }

        /// <summary>
        /// Gets the estimated satellite orbit accuracy level.
        /// </summary>
        public string OrbitAccuracyEstimate
        {
            get
            {
                // Any kind other than Broadcast, including the initial Unknown, reports a precise
                // orbit estimate.
                if (this.ephemerisKind == EphemerisKind.Broadcast)
                {
                    return "UNKWN";
                }
                else
                {
                    return "PRECS";
                }
            }
        }

        /// <summary>
        /// Gets the satellite orbit source.
        /// </summary>
        public string OrbitSource
        {
            get
            {
                // Mirrors OrbitAccuracyEstimate, so the orbit source and orbit accuracy fields
                // always agree on broadcast versus non-broadcast.
                if (this.ephemerisKind == EphemerisKind.Broadcast)
                {
                    return "BROADCAST";
                }
                else
                {
                    return "IGS";
                }
            }
        }

        /// <summary>
        /// Gets or sets the 6-character alpha-numeric agency code identifying
        /// the agency performing the processing of this survey session.
        /// </summary>
        public string ProcessingAgencyCode
        {
            get
            {
                return this.processingAgencyCode;
            }

            set
            {
                // Null and empty are both rejected because Identifier pads this value and calling
                // PadRight on null throws.
                if (string.IsNullOrEmpty(value))
                {
                    throw new NotSupportedException($"{nameof(this.ProcessingAgencyCode)} should never be empty, while {value} is provided.");
                }

                // Longer codes are cut to the 6-character field; shorter ones stay as given and
                // get padded at output time.
                this.processingAgencyCode = value.Length < 6 ? value : value.Substring(0, 6);
            }
        }

        /// <summary>
        /// Gets or sets the UTC date and time of the session processing.
        /// </summary>
        public DateTime ProcessingDateTime
        {
            get
            {
                return this.processingDateTime;
            }

            set
            {
                if (value == DateTime.MinValue)
                {
                    throw new NotSupportedException($"{nameof(this.ProcessingDateTime)} cannot have the default value (i.e., {DateTime.MinValue}), while {value} is provided.");
                }

                this.processingDateTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the project id.
        /// </summary>
        public string ProjectId
        {
            get
            {
                return this.projectId;
            }

            set
            {
                // Cut to 14 characters; null passes through and writes nothing, which shortens the
                // record.
                this.projectId = value == null || value.Length < 14 ? value : value.Substring(0, 14);
            }
        }

        /// <summary>
        /// Gets or sets the user-defined software identification.
        /// </summary>
        public string SoftwareNameAndVersion
        {
            get
            {
                return this.softwareNameAndVersion;
            }

            set
            {
                // The null-conditional comparison is false for null, so a null value reaches
                // Substring. Values of exactly 14 characters are kept as they are, while the
                // output pads to at least 14.
                this.softwareNameAndVersion = value?.Length < 15 ? value : value.Substring(0, 15);
            }
        }

        /// <summary>
        /// Gets or sets the coordinate reference system of the computed coordinates.
        /// </summary>
        public string SolutionCoordinateReferenceSystemCode
        {
            get
            {
                return this.solutionCoordinateReferenceSystemCode;
            }

            set
            {
                this.solutionCoordinateReferenceSystemCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the ionospheric correction model applied.
        /// </summary>
        public SolutionIonosphereUseCode SolutionIonosphereUseCode
        {
            get
            {
                return this.solutionIonosphereUseCode;
            }

            set
            {
                this.solutionIonosphereUseCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the meteorological corrections applied.
        /// </summary>
        public SolutionMeteorologicalUseCode SolutionMeteorologicalUseCode
        {
            get
            {
                return this.solutionMeteorologicalUseCode;
            }

            set
            {
                this.solutionMeteorologicalUseCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the treatment of the receiver clock parameters.
        /// </summary>
        public SolutionTimeParameterUseCode SolutionTimeParameterUseCode
        {
            get
            {
                return this.solutionTimeParameterUseCode;
            }

            set
            {
                this.solutionTimeParameterUseCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the technique or combination of techniques used in obtaining the vector solution.
        /// </summary>
        public string SolutionType
        {
            get
            {
                return this.solutionType;
            }

            set
            {
                this.solutionType = value;
            }
        }

        /// <summary>
        /// Gets or sets the nominally achievable relative accuracy of horizontal coordinates.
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
        /// Gets the blank <see cref="string"/>.
        /// </summary>
        private static string Blank => " ";

        /// <summary>
        /// Converts the <see cref="SessionHeaderRecord"/> instance to its equivalent string representation.
        /// </summary>
        /// <returns>A String that represents the Session Header record.</returns>
        public override string ToString()
        {
            // The count field holds two digits, so 99 and above are written as "99". Example: 7
            // gives "07" through the zero-padded alignment, and 120 gives "99".
            var nov = this.NumberOfVectorsInTheSession < 99
                ? FormattableString.Invariant($"{this.NumberOfVectorsInTheSession,02}")
                : "99";

            // Field order here is the record layout. The string is built with the invariant
            // culture so dates and numbers don't change with the machine locale. Enum fields are
            // written as their integer values. Times without a format specifier are written in
            // full invariant form before their MMdd/HHmm parts, so the record width depends on
            // that output.
            return FormattableString.Invariant($"{this.Identifier}{this.FirstActualMeasurement}{this.FirstActualMeasurement:MMdd}{this.FirstActualMeasurement:HHmm}{this.FirstActualMeasurement:ffff}{this.LastActualMeasurement}{this.LastActualMeasurement:MMdd}{this.LastActualMeasurement:HHmm}{this.LastActualMeasurement:ffff}{nov}{this.SoftwareNameAndVersion,-14}x{this.OrbitSource,-10}{this.OrbitAccuracyEstimate}{this.SolutionCoordinateReferenceSystemCode}{(int)this.SolutionMeteorologicalUseCode}{(int)this.SolutionIonosphereUseCode}{(int)this.SolutionTimeParameterUseCode}{(int)this.VectorNominalAccuracyCode}{this.ProcessingAgencyCode,-6}{this.ProcessingDateTime}{this.ProcessingDateTime:MMdd}{this.ProcessingDateTime:HHmm}{this.SolutionType}{Blank}{this.ProjectId}");
        }
    }
}

/*
 * Holds the DC job record of a fixed-column text format: a derivation code, a job name, a point
 * name size and five one-character settings stored as enums. Parse reads each field from its
 * column through the Conversion helpers. ToString writes the fields back in the same order and
 * widths, so a written line puts each value where Parse looks for it. A field that cannot be read
 * leaves its property at its initial value: null for the strings and the zero value for the enums.
 * RecordId holds the line number passed to Parse.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records
{
    using System;
    using Enums;
    using Alrinor.Sprout.Data.Legacy.Base;
    using Conversion = Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Conversion;

    /// <summary>
    /// A DC Job Code
    /// </summary>
    internal sealed class JobRecord : IDcRecord
    {
        /// <summary>
        /// Written into columns 0 and 1. TypeCode returns the same two characters as a literal, so
        /// the two must stay equal for ToString to start a line that carries this keyword.
        /// </summary>
        internal const string Keyword = "DC";

        /// <summary>
        /// The enum backing fields start at their zero value. ToString writes that zero for any
        /// setting Parse could not read.
        /// </summary>
        AtmosCorrection _atmosCorrection;
        CurvatureAndRefractionCorrection _curvatureAndRefractionCorrection;
        string _derivationCode;
        IncludeElevation _includeElevation;
        string _jobName;
        /// <summary>
        /// Point name size is kept as the raw one-character text, not as a number.
        /// </summary>
        string _pointNameSize;
        long _recordId;
        RefractionConstant _refractionConstant;
        SeaLevelReductions _seaLevelReductions;

        /// <summary>
        /// Gets or sets the atmos correction.
        /// </summary>
        /// <value>The atmos correction.</value>
        public AtmosCorrection AtmosCorrection
        {
            get
            {
                return this._atmosCorrection;
            }

            set
            {
                this._atmosCorrection = value;
            }
        }

        /// <summary>
        /// Gets or sets the curvature and refraction correction.
        /// </summary>
        /// <value>The curvature and refraction correction.</value>
        public CurvatureAndRefractionCorrection CurvatureAndRefractionCorrection
        {
            get
            {
                return this._curvatureAndRefractionCorrection;
            }

            set
            {
                this._curvatureAndRefractionCorrection = value;
            }
        }

        /// <summary>
        /// Gets or sets the derivation code.
        /// </summary>
        /// <value>The derivation code.</value>
        public string DerivationCode
        {
            get
            {
                return this._derivationCode;
            }

            set
            {
                this._derivationCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the include elevation.
        /// </summary>
        /// <value>The include elevation.</value>
        public IncludeElevation IncludeElevation
        {
            get
            {
                return this._includeElevation;
            }

            set
            {
                this._includeElevation = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the job.
        /// </summary>
        /// <value>The name of the job.</value>
        public string JobName
        {
            get
            {
                return this._jobName;
            }

            set
            {
                this._jobName = value;
            }
        }

        /// <summary>
        /// Gets or sets the point name size.
        /// </summary>
        /// <value>The point name size.</value>
        public string PointNameSize
        {
            get
            {
                return this._pointNameSize;
            }

            set
            {
                this._pointNameSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the record id.
        /// </summary>
        /// <value>The record id.</value>
        public long RecordId
        {
            get
            {
                return this._recordId;
            }

            set
            {
                this._recordId = value;
            }
        }

        public RefractionConstant RefractionConstant
        {
            get
            {
                return this._refractionConstant;
            }

            set
            {
                this._refractionConstant = value;
            }
        }

        public SeaLevelReductions SeaLevelReductions
        {
            get
            {
                return this._seaLevelReductions;
            }

            set
            {
                this._seaLevelReductions = value;
            }
        }

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>The type.</value>
        public string TypeCode
        {
            get
            {
                return "DC";
            }
        }

        /// <summary>
        /// Returns null only for a null or empty line. Otherwise it returns a record even when no
        /// field could be read. Each field is read by its own Try call, so a field the helpers
        /// reject leaves only that property unchanged. For example, a line of 22 characters has
        /// nothing from column 22 on, so at most the fields before atmos correction can be filled.
        /// </summary>
        public static JobRecord Parse(string value, int currentLineNumber)
        {
            // Offsets are zero-based. The derivation code takes 2 and 3 and the job name takes 4
            // to 19. Then columns 20 to 25 hold, one each, point name size, include elevation,
            // atmos correction, curvature and refraction, refraction constant and sea level
            // reductions, which makes a 26-character line.
            const int Col_DerivationCode = 2;
            const int Col_DerivationCodeLen = 2;
            const int Col_JobName = 4;
            const int Col_JobNameLen = 16;
            const int Col_PointNameSize = 20;
            const int Col_PointNameSizeLen = 1;
            const int Col_IncludeElevation = 21;
            const int Col_IncludeElevationLen = 1;
            const int Col_AtmosCorrection = 22;
            const int Col_AtmosCorrectionLen = 1;
            const int Col_CurvatureAndRefractionCorrection = 23;
            const int Col_CurvatureAndRefractionCorrectionLen = 1;
            const int Col_RefractionConstant = 24;
            const int Col_RefractionConstantLen = 1;
            const int Col_SeaLevelReductions = 25;
            const int Col_SeaLevelReductionsLen = 1;
            JobRecord record = null;

            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            record = new JobRecord();
            // The int line number is widened to long and stored, so the record can be traced to
            // the line it came from.
            record.RecordId = currentLineNumber;

            string derivationCode;
            if (Conversion.TryGetFieldValue(value, Col_DerivationCode, Col_DerivationCodeLen, out derivationCode))
            {
                record.DerivationCode = derivationCode;
            }

            string jobName;
            if (Conversion.TryGetFieldValue(value, Col_JobName, Col_JobNameLen, out jobName))
            {
                // The job name is kept as the helper returns it from its 16 columns. Whether the
                // padding that ToString adds is trimmed depends on TryGetFieldValue.
                record.JobName = jobName;
            }

            string pointNameSize;
            if (Conversion.TryGetFieldValue(value, Col_PointNameSize, Col_PointNameSizeLen, out pointNameSize))
            {
                record.PointNameSize = pointNameSize;
            }

            IncludeElevation includeElevation;
            // Each setting is read with the enum as the type argument, so the helper turns the
            // single character into an enum member. On failure the property keeps its zero value.
            if (Conversion.TryGetFieldEnumValue<IncludeElevation>(value, Col_IncludeElevation, Col_IncludeElevationLen, out includeElevation))
            {
                record.IncludeElevation = includeElevation;
            }

            AtmosCorrection atmosCorrection;
            if (Conversion.TryGetFieldEnumValue<AtmosCorrection>(value, Col_AtmosCorrection, Col_AtmosCorrectionLen, out atmosCorrection))
            {
                record.AtmosCorrection = atmosCorrection;
            }

            CurvatureAndRefractionCorrection curvatureAndRefractionCorrection;
            if (Conversion.TryGetFieldEnumValue<CurvatureAndRefractionCorrection>(value, Col_CurvatureAndRefractionCorrection, Col_CurvatureAndRefractionCorrectionLen, out curvatureAndRefractionCorrection))
            {
                record.CurvatureAndRefractionCorrection = curvatureAndRefractionCorrection;
            }

            RefractionConstant refractionConstant;
            if (Conversion.TryGetFieldEnumValue<RefractionConstant>(value, Col_RefractionConstant, Col_RefractionConstantLen, out refractionConstant))
            {
                record.RefractionConstant = refractionConstant;
            }

            SeaLevelReductions seaLevelReductions;
            if (Conversion.TryGetFieldEnumValue<SeaLevelReductions>(value, Col_SeaLevelReductions, Col_SeaLevelReductionsLen, out seaLevelReductions))
            {
                record.SeaLevelReductions = seaLevelReductions;
            }

            return record;
        }

        /// <summary>
        /// Rebuilds the line in Parse's column order, starting with the two-character keyword.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(this.TypeCode.PadRight(2));
            // A null derivation code becomes two blanks, which keeps the job name starting at
            // column 4.
            sb.Append((this.DerivationCode ?? string.Empty).PadRight(2));
            // The job name is cut to its first 16 characters and padded to 16. A 20-character name
            // writes only its first 16, so point name size still lands at column 20. A null name
            // writes 16 blanks.
            sb.Append(((this.JobName == null ? null : this.JobName.Substring(0, Math.Min(this.JobName.Length, 16))) ?? string.Empty).PadRight(16));
            // Columns 20 and 21 hold point name size and include elevation, where Parse reads
            // them. Point name size is cut to 1 character and padded to 1. Include elevation No
            // stays blank, which Parse reads back as No, so a record that sets neither writes the
            // same two blanks as before.
            sb.Append(((this.PointNameSize == null ? null : this.PointNameSize.Substring(0, Math.Min(this.PointNameSize.Length, 1))) ?? string.Empty).PadRight(1));
            sb.Append(this.IncludeElevation == IncludeElevation.No ? " " : ((int)this.IncludeElevation).ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Each remaining setting is written as its integer value in invariant culture, so no
            // culture can change the digits. Each field holds one column, so Parse finds it at its
            // position only while the value is a single digit from 0 to 9. Unlike include
            // elevation, a setting left at zero writes 0 rather than a blank.
            sb.Append(((int)this.AtmosCorrection).ToString(System.Globalization.CultureInfo.InvariantCulture));
            sb.Append(((int)this.CurvatureAndRefractionCorrection).ToString(System.Globalization.CultureInfo.InvariantCulture));
            sb.Append(((int)this.RefractionConstant).ToString(System.Globalization.CultureInfo.InvariantCulture));
            sb.Append(((int)this.SeaLevelReductions).ToString(System.Globalization.CultureInfo.InvariantCulture));

            return sb.ToString();
        }
    }
}

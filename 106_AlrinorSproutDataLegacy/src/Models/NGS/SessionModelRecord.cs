using System;

namespace Alrinor.Sprout.Data.Legacy.Models.NGS
{
    /// <summary>
    /// Session Model record (RecordId: 418).
    /// </summary>
    internal sealed class SessionModelRecord
    {
        /// <summary>
        /// Backing field of <see cref="AgencySourceAntennaPatternFile"/> property.
        /// </summary>
        private string agencySourceAntennaPatternFile;

        /// <summary>
        /// Backing field of <see cref="NameAntennaPatternFile"/> property.
        /// </summary>
        private string nameAntennaPatternFile;

        /// <summary>
        /// Backing field of <see cref="VersionAntennaPatternFile"/> property.
        /// </summary>
        private DateTime versionAntennaPatternFile;

        /// <summary>
        /// Gets or sets the agency source for the antenna pattern file.
        /// </summary>
        public string AgencySourceAntennaPatternFile
        {
            get
            {
                return this.agencySourceAntennaPatternFile;
            }

            set
            {
                // Cut to the 20-character field; null passes through and becomes 20 spaces through
                // the -20 alignment at output.
                this.agencySourceAntennaPatternFile = value == null || value.Length < 20 ? value : value.Substring(0, 20);
            }
        }

        /// <summary>
        /// Gets the model data identifier.
        /// </summary>
        public string Identifier => $"AP MODEL       {this.NameAntennaPatternFile,-6}";

        /// <summary>
        /// Gets or sets the name of file containing antenna phase pattern information.
        /// </summary>
        public string NameAntennaPatternFile
        {
            get
            {
                return this.nameAntennaPatternFile;
            }

            set
            {
                // Six characters is the field width used in both Identifier and ToString, so
                // cutting here keeps both fixed-width.
                this.nameAntennaPatternFile = value == null || value.Length < 6 ? value : value.Substring(0, 6);
            }
        }

        /// <summary>
        /// Gets or sets the version of antenna file containing antenna phase pattern information.
        /// </summary>
        public DateTime VersionAntennaPatternFile
        {
            get
            {
                return this.versionAntennaPatternFile;
            }

            set
            {
                this.versionAntennaPatternFile = value;
            }
        }

        /// <summary>
        /// Converts the <see cref="SessionModelRecord"/> instance to its equivalent string representation.
        /// </summary>
        /// <returns>A String that represents the Session model data record.</returns>
        public override string ToString()
        {
            // Left alignment pads short or null fields with spaces so the following fields keep
            // their columns. Example: name "ABC" is written as "ABC   ".
            return FormattableString.Invariant($"{this.Identifier}{this.NameAntennaPatternFile,-6}{this.AgencySourceAntennaPatternFile,-20}{this.VersionAntennaPatternFile:MMddyy}");
        }
    }
}

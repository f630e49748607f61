/*
 * Holds one EPSG version history entry as a sealed, partial set of settable properties over
 * private fields. Each getter returns its field and each setter overwrites it with no check, so
 * the entry carries exactly what a caller assigned.
 */
using System;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    /// <summary>
    /// Represents the version history object
    /// </summary>

    public sealed partial class EpsgVersionHistory
    {
        /// <summary>
        /// Links to neighbouring versions are kept as strings rather than codes, so nothing here
        /// verifies that a referenced version exists. Both are null until set.
        /// </summary>
        private string supercededBy_;
        private string supercedes_;
        private System.DateTime versionDate_;
        private int versionHistoryCode_;
        private string versionNumber_;
        private string versionRemarks_;
        /// <summary>
        /// Version Superceded by
        /// </summary>
        public string SupercededBy
        {
            get
            {
                return supercededBy_;
            }
            set
            {
                supercededBy_ = value;
            }
        }

        /// <summary>
        /// Supercedes
        /// </summary>
        public string Supercedes
        {
            get
            {
                return supercedes_;
            }
            set
            {
                supercedes_ = value;
            }
        }

        /// <summary>
        /// Version history date
        /// </summary>
        public DateTime VersionDate
        {
            // DateTime is a value type and cannot be null, so an unset entry returns
            // DateTime.MinValue.
            get
            {
                return versionDate_;
            }
            set
            {
                versionDate_ = value;
            }
        }

        /// <summary>
        /// Version history code
        /// </summary>
        public int VersionHistoryCode
        {
            // Starts at 0 when not assigned, and any int is accepted.
            get
            {
                return versionHistoryCode_;
            }
            set
            {
                versionHistoryCode_ = value;
            }
        }

        /// <summary>
        /// Version number
        /// </summary>
        public string VersionNumber
        {
            // The version number is text, so no numeric form is parsed or validated when it is
            // assigned.
            get
            {
                return versionNumber_;
            }
            set
            {
                versionNumber_ = value;
            }
        }

        /// <summary>
        /// Version remarks
        /// </summary>
        public string VersionRemarks
        {
            get
            {
                return versionRemarks_;
            }
            set
            {
                versionRemarks_ = value;
            }
        }
    }
}

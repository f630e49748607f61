/*
 * Holds one coordinate axis name record as mutable properties: the name and its description, keyed
 * by CoordAxisNameCode, alongside source, remarks, change and revision fields. Each property reads
 * and writes one private field directly, with no validation or behaviour.
 */
using System;
using System.Linq.Expressions;

using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    public sealed class EpsgCoordinateAxisName
    {
        private string m_changeId;

        private string m_coordAxisName;

        private int m_coordAxisNameCode;

        private string m_dataSource;

        /// <summary>
        /// False until set, so an object that was never given a value reads as not deprecated.
        /// </summary>
        private bool m_deprecated;

        private string m_description;

        private string m_informationSource;

        private string m_remarks;

        /// <summary>
        /// DateTime is a value type, so until set this holds DateTime.MinValue. Telling an unset
        /// date from a stored one means comparing against that value.
        /// </summary>
        private System.DateTime m_revisionDate;

        public string ChangeId
        {
            get
            {
                return this.m_changeId;
            }
            set
            {
                this.m_changeId = value;
            }
        }

        /// <summary>
        /// The string properties accept null and empty strings alike; nothing trims them or checks
        /// their length.
        /// </summary>
        public string CoordAxisName
        {
            get
            {
                return this.m_coordAxisName;
            }
            set
            {
                this.m_coordAxisName = value;
            }
        }

        /// <summary>
        /// Setting this again overwrites the old code, and nothing here stops two objects from
        /// carrying the same code.
        /// </summary>
        public int CoordAxisNameCode
        {
            get
            {
                return this.m_coordAxisNameCode;
            }
            set
            {
                this.m_coordAxisNameCode = value;
            }
        }

        public string DataSource
        {
            get
            {
                return this.m_dataSource;
            }
            set
            {
                this.m_dataSource = value;
            }
        }

        public bool Deprecated
        {
            get
            {
                return this.m_deprecated;
            }
            set
            {
                this.m_deprecated = value;
            }
        }

        public string Description
        {
            get
            {
                return this.m_description;
            }
            set
            {
                this.m_description = value;
            }
        }

        public string InformationSource
        {
            get
            {
                return this.m_informationSource;
            }
            set
            {
                this.m_informationSource = value;
            }
        }

        public string Remarks
        {
            get
            {
                return this.m_remarks;
            }
            set
            {
                this.m_remarks = value;
            }
        }

        public System.DateTime RevisionDate
        {
            get
            {
                return this.m_revisionDate;
            }
            set
            {
                this.m_revisionDate = value;
            }
        }

        /// <summary>
        /// Leaves every field at its default: CoordAxisNameCode is 0, the strings are null and
        /// Deprecated is false.
        /// </summary>
        public EpsgCoordinateAxisName()
        {
        }
    }
}

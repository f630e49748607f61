/*
 * Holds one coordinate reference system record as mutable properties. It carries its name and
 * kind, links to other records held as int codes, scope and remarks, and revision fields. Each
 * property reads and writes one private field directly, with no validation, no derived values and
 * no lookup of the codes it holds. Every int code defaults to 0 and cannot hold null, so an absent
 * reference and a stored 0 look the same to callers.
 */
using System;
using System.Linq.Expressions;

using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    public sealed class EpsgCoordinateReferenceSystem
    {
        private int m_areaOfUseCode;

        private string m_changeId;

        /// <summary>
        /// CmpdHorizcrsCode and CmpdVertcrsCode are independent ints. The class does not require
        /// them to be set together, or only when CoordRefSysKind has a particular value.
        /// </summary>
        private int m_cmpdHorizcrsCode;

        private int m_cmpdVertcrsCode;

        private int m_coordRefSysCode;

        /// <summary>
        /// This is free text. No other property changes meaning or is checked against it.
        /// </summary>
        private string m_coordRefSysKind;

        private string m_coordRefSysName;

        private int m_coordSysCode;

        private string m_crsScope;

        private string m_dataSource;

        private int m_datumCode;

        private bool m_deprecated;

        private string m_informationSource;

        /// <summary>
        /// ProjectionConvCode and SourceGeogcrsCode are stored regardless of each other or of the
        /// kind. A 0 in either reads the same as a value that was never set.
        /// </summary>
        private int m_projectionConvCode;

        private string m_remarks;

        private System.DateTime m_revisionDate;

        /// <summary>
        /// Defaults to false, so a record built without setting it reads as not shown; nothing in
        /// this class consults it.
        /// </summary>
        private bool m_showCrs;

        private int m_sourceGeogcrsCode;

        public int AreaOfUseCode
        {
            get
            {
                return this.m_areaOfUseCode;
            }
            set
            {
                this.m_areaOfUseCode = value;
            }
        }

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

        public int CmpdHorizcrsCode
        {
            get
            {
                return this.m_cmpdHorizcrsCode;
            }
            set
            {
                this.m_cmpdHorizcrsCode = value;
            }
        }

        public int CmpdVertcrsCode
        {
            get
            {
                return this.m_cmpdVertcrsCode;
            }
            set
            {
                this.m_cmpdVertcrsCode = value;
            }
        }

        /// <summary>
        /// Setting this twice keeps only the last value, and nothing here stops two objects from
        /// carrying the same code.
        /// </summary>
        public int CoordRefSysCode
        {
            get
            {
                return this.m_coordRefSysCode;
            }
            set
            {
                this.m_coordRefSysCode = value;
            }
        }

        public string CoordRefSysKind
        {
            get
            {
                return this.m_coordRefSysKind;
            }
            set
            {
                this.m_coordRefSysKind = value;
            }
        }

        public string CoordRefSysName
        {
            get
            {
                return this.m_coordRefSysName;
            }
            set
            {
                this.m_coordRefSysName = value;
            }
        }

        public int CoordSysCode
        {
            get
            {
                return this.m_coordSysCode;
            }
            set
            {
                this.m_coordSysCode = value;
            }
        }

        public string CrsScope
        {
            get
            {
                return this.m_crsScope;
            }
            set
            {
                this.m_crsScope = value;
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

        /// <summary>
        /// DatumCode and CoordSysCode are kept as plain ints; no datum or coordinate system object
        /// is fetched or checked here.
        /// </summary>
        public int DatumCode
        {
            get
            {
                return this.m_datumCode;
            }
            set
            {
                this.m_datumCode = value;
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

        public int ProjectionConvCode
        {
            get
            {
                return this.m_projectionConvCode;
            }
            set
            {
                this.m_projectionConvCode = value;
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

        /// <summary>
        /// DateTime is a value type, so this reads DateTime.MinValue until it is assigned.
        /// </summary>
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

        public bool ShowCrs
        {
            get
            {
                return this.m_showCrs;
            }
            set
            {
                this.m_showCrs = value;
            }
        }

        public int SourceGeogcrsCode
        {
            get
            {
                return this.m_sourceGeogcrsCode;
            }
            set
            {
                this.m_sourceGeogcrsCode = value;
            }
        }

        /// <summary>
        /// Sets nothing: until assigned, the ints read 0, the strings null, the bools false and
        /// RevisionDate DateTime.MinValue.
        /// </summary>
        public EpsgCoordinateReferenceSystem()
        {
        }
    }
}

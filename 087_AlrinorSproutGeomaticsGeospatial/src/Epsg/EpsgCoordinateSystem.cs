/*
 * Holds one coordinate-system record as a sealed, mutable set of fields behind read-write
 * properties that store and return values without validation. Unlike the two operation classes, it
 * is not declared partial. An unassigned instance reads null strings, zero codes and dimension, a
 * false Deprecated flag and DateTime.MinValue for RevisionDate.
 */
namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    public sealed class EpsgCoordinateSystem
    {
        private string changeId;
        private int coordSysCode;
        private string coordSysName;
        /// <summary>
        /// A free string, not an enum, so any text, including null or an empty string, is accepted.
        /// </summary>
        private string coordSysType;
        private string dataSource;
        private bool deprecated;
        /// <summary>
        /// Any int is accepted here, including zero or a negative number. Nothing ties it to
        /// coordSysType or checks the two against each other.
        /// </summary>
        private int dimension;
        private string informationSource;
        private string remarks;
        private System.DateTime revisionDate;

        public string ChangeId
        {
            get
            {
                return this.changeId;
            }
            set
            {
                this.changeId = value;
            }
        }

        /// <summary>
        /// No uniqueness check or lookup is done: several instances may hold the same code.
        /// </summary>
        public int CoordSysCode
        {
            get
            {
                return this.coordSysCode;
            }
            set
            {
                this.coordSysCode = value;
            }
        }

        public string CoordSysName
        {
            get
            {
                return this.coordSysName;
            }
            set
            {
                this.coordSysName = value;
            }
        }

        public string CoordSysType
        {
            get
            {
                return this.coordSysType;
            }
            set
            {
                this.coordSysType = value;
            }
        }

        public string DataSource
        {
            get
            {
                return this.dataSource;
            }
            set
            {
                this.dataSource = value;
            }
        }

        /// <summary>
        /// An independent flag: setting it changes no other field and does not stop the object from
        /// being used.
        /// </summary>
        public bool Deprecated
        {
            get
            {
                return this.deprecated;
            }
            set
            {
                this.deprecated = value;
            }
        }

        public int Dimension
        {
            get
            {
                return this.dimension;
            }
            set
            {
                this.dimension = value;
            }
        }

        public string InformationSource
        {
            get
            {
                return this.informationSource;
            }
            set
            {
                this.informationSource = value;
            }
        }

        public string Remarks
        {
            get
            {
                return this.remarks;
            }
            set
            {
                this.remarks = value;
            }
        }

        /// <summary>
        /// Because DateTime cannot be null, callers can recognise an unset date only by comparing
        /// it with DateTime.MinValue.
        /// </summary>
        public System.DateTime RevisionDate
        {
            get
            {
                return this.revisionDate;
            }
            set
            {
                this.revisionDate = value;
            }
        }
    }
}

/*
 * Holds one coordinate-operation-method record as a sealed, mutable set of fields behind
 * read-write properties that store and return values without any validation. Its CoordOpMethodCode
 * is the integer that EpsgCoordOperation objects carry in their own CoordOpMethodCode property.
 * Matching the two is left to callers. Unset fields read null for strings, zero for the code,
 * false for the flags and DateTime.MinValue for the date.
 */
namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    public sealed partial class EpsgCoordOperationMethod
    {
        private string changeId;
        private int coordOpMethodCode;
        private string coordOpMethodName;
        private string dataSource;
        private bool deprecated;
        /// <summary>
        /// Example and formula are free-form strings kept verbatim. Nothing in this class parses or
        /// evaluates them, so null or empty text is stored just as given.
        /// </summary>
        private string example;
        private string formula;
        private string informationSource;
        private string remarks;
        /// <summary>
        /// Only a flag: setting it neither builds nor stores any reversed operation.
        /// </summary>
        private bool reverseOp;
        /// <summary>
        /// A value type, so a missing date reads DateTime.MinValue rather than null.
        /// </summary>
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
        /// No uniqueness check is made: two instances can carry the same code, and zero or negative
        /// codes are accepted.
        /// </summary>
        public int CoordOpMethodCode
        {
            get
            {
                return this.coordOpMethodCode;
            }
            set
            {
                this.coordOpMethodCode = value;
            }
        }

        public string CoordOpMethodName
        {
            get
            {
                return this.coordOpMethodName;
            }
            set
            {
                this.coordOpMethodName = value;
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

        public string Example
        {
            get
            {
                return this.example;
            }
            set
            {
                this.example = value;
            }
        }

        public string Formula
        {
            get
            {
                return this.formula;
            }
            set
            {
                this.formula = value;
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

        public bool ReverseOp
        {
            get
            {
                return this.reverseOp;
            }
            set
            {
                this.reverseOp = value;
            }
        }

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

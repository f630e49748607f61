/*
 * Holds one coordinate-operation record as a sealed, mutable set of fields, each behind a
 * read-write property that stores and returns the value unchanged. Nothing here validates,
 * converts or cross-checks anything. A setter accepts null or empty strings, zero or negative
 * codes, and NaN or infinite doubles alike. The integer code properties are plain numbers that no
 * member looks up. CoordOpMethodCode has the same name and type as the key property of
 * EpsgCoordOperationMethod, so callers can pair the two objects themselves. Until a field is
 * assigned, the ints and the double read zero, the strings null, the bools false and RevisionDate
 * DateTime.MinValue.
 */
namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    public sealed partial class EpsgCoordOperation
    {
        private int areaOfUseCode;
        private string changeId;
        /// <summary>
        /// Unlike the integer fields, this can hold fractional values as well as NaN. An unassigned
        /// instance also reports zero here, so a zero alone does not show whether a value was ever
        /// set.
        /// </summary>
        private double coordOpAccuracy;
        private int coordOpCode;
        private int coordOpMethodCode;
        private string coordOpName;
        private string coordOpScope;
        private string coordOpType;
        private int coordOpVariant;
        private string coordTfmVersion;
        private string dataSource;
        /// <summary>
        /// Plain two-state flags with no "unknown" value: a record built without setting them reads
        /// false for both.
        /// </summary>
        private bool deprecated;
        private string informationSource;
        private string remarks;
        /// <summary>
        /// A value type that is never null: an unset instance reports DateTime.MinValue, so a
        /// caller checking for a missing date has to compare against that value.
        /// </summary>
        private System.DateTime revisionDate;
        private bool showOperation;
        /// <summary>
        /// Source and target are independent ints. Nothing requires them to differ from each other
        /// or to be nonzero.
        /// </summary>
        private int sourceCrsCode;
        private int targetCrsCode;
        /// <summary>
        /// Two separate codes with no link between them: setting one never fills in the other.
        /// </summary>
        private int uomCodeSourceCoordDiff;
        private int uomCodeTargetCoordDiff;

        public int AreaOfUseCode
        {
            get
            {
                return this.areaOfUseCode;
            }
            set
            {
                this.areaOfUseCode = value;
            }
        }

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
        /// Returns the stored double exactly as given, with no rounding, unit conversion or range
        /// check.
        /// </summary>
        public double CoordOpAccuracy
        {
            get
            {
                return this.coordOpAccuracy;
            }
            set
            {
                this.coordOpAccuracy = value;
            }
        }

        public int CoordOpCode
        {
            get
            {
                return this.coordOpCode;
            }
            set
            {
                this.coordOpCode = value;
            }
        }

        /// <summary>
        /// No check is made that any method object with this code exists.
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

        public string CoordOpName
        {
            get
            {
                return this.coordOpName;
            }
            set
            {
                this.coordOpName = value;
            }
        }

        public string CoordOpScope
        {
            get
            {
                return this.coordOpScope;
            }
            set
            {
                this.coordOpScope = value;
            }
        }

        public string CoordOpType
        {
            get
            {
                return this.coordOpType;
            }
            set
            {
                this.coordOpType = value;
            }
        }

        public int CoordOpVariant
        {
            get
            {
                return this.coordOpVariant;
            }
            set
            {
                this.coordOpVariant = value;
            }
        }

        public string CoordTfmVersion
        {
            get
            {
                return this.coordTfmVersion;
            }
            set
            {
                this.coordTfmVersion = value;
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
        /// Setting this flag leaves ShowOperation and every other field untouched, because each
        /// property writes only its own field.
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

        public bool ShowOperation
        {
            get
            {
                return this.showOperation;
            }
            set
            {
                this.showOperation = value;
            }
        }

        /// <summary>
        /// Reversing the direction of an operation means setting both SourceCrsCode and
        /// TargetCrsCode. No member here swaps or inverts them.
        /// </summary>
        public int SourceCrsCode
        {
            get
            {
                return this.sourceCrsCode;
            }
            set
            {
                this.sourceCrsCode = value;
            }
        }

        public int TargetCrsCode
        {
            get
            {
                return this.targetCrsCode;
            }
            set
            {
                this.targetCrsCode = value;
            }
        }

        public int UomCodeSourceCoordDiff
        {
            get
            {
                return this.uomCodeSourceCoordDiff;
            }
            set
            {
                this.uomCodeSourceCoordDiff = value;
            }
        }

        public int UomCodeTargetCoordDiff
        {
            get
            {
                return this.uomCodeTargetCoordDiff;
            }
            set
            {
                this.uomCodeTargetCoordDiff = value;
            }
        }
    }
}

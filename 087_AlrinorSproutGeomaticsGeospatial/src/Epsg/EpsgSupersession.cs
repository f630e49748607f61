/*
 * Holds one supersession record from the EPSG dataset as plain settable properties, with no
 * validation, derived values or behaviour between them. Each property reads and writes its own
 * backing field directly, so values read back exactly as assigned. Integer members start at 0 and
 * strings at null until a caller sets them. The class is partial, so further members may be
 * declared elsewhere.
 */
using System;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    /// <summary>
    /// Represents the EPSG supersession object
    /// </summary>

    public partial class EpsgSupersession
    {
        /// <summary>
        /// Each field is independent, and setting one property leaves every other field unchanged,
        /// so a caller filling a record must set each value it needs.
        /// </summary>
        private int objectCode_;
        private string objectTableName_;
        private string remarks_;
        /// <summary>
        /// Stored as an int like ObjectCode, so 0 is the value read back when nothing has been
        /// assigned.
        /// </summary>
        private int supersededBy_;
        private int supersessionId_;
        private string supersessionType_;
        private int supersessionYear_;
        /// <summary>
        /// Object code
        /// </summary>
        public int ObjectCode
        {
            get => objectCode_;
            set
            {
                objectCode_ = value;
            }
        }

        /// <summary>
        /// Object table name
        /// </summary>
        public string ObjectTableName
        {
            get
            {
                return objectTableName_;
            }
            set
            {
                objectTableName_ = value;
            }
        }

        /// <summary>
        /// Remarks
        /// </summary>
        public string Remarks
        {
            get
            {
                return remarks_;
            }
            set
            {
                remarks_ = value;
            }
        }

        /// <summary>
        /// Superseded by
        /// </summary>
        public int SupersededBy
        {
            get
            {
                return supersededBy_;
            }
            set
            {
                supersededBy_ = value;
            }
        }

        /// <summary>
        /// Supersession Id
        /// </summary>
        public int SupersessionId
        {
            get
            {
                return supersessionId_;
            }
            set
            {
                supersessionId_ = value;
            }
        }

        /// <summary>
        /// Supersession type
        /// </summary>
        public string SupersessionType
        {
            get
            {
                return supersessionType_;
            }
            set
            {
                supersessionType_ = value;
            }
        }

        /// <summary>
        /// Year the supersession occured
        /// </summary>
        public int SupersessionYear
        {
            get
            {
                return supersessionYear_;
            }
            // Accepts any int without a range check, so 0 or a negative year is stored as given.
            set
            {
                supersessionYear_ = value;
            }
        }
    }
}

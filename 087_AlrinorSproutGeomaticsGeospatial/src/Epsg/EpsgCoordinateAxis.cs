/*
 * Holds one coordinate axis record as mutable properties, each reading and writing one private
 * field, with no validation, derived values or behaviour.
 */
using System.Linq.Expressions;

using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    public sealed class EpsgCoordinateAxis
    {
        private string m_coordAxisAbbreviation;

        private int m_coordAxisCode;

        /// <summary>
        /// This is a plain int; nothing in this class resolves it to an EpsgCoordinateAxisName, so
        /// a code with no matching name object is stored without complaint.
        /// </summary>
        private int m_coordAxisNameCode;

        /// <summary>
        /// Stored as given. Nothing checks that axes sharing a CoordSysCode have distinct orders or
        /// that the order starts at any particular number.
        /// </summary>
        private int m_coordAxisOrder;

        private string m_coordAxisOrientation;

        private int m_coordSysCode;

        /// <summary>
        /// Like the other codes, this is not checked against any unit record.
        /// </summary>
        private int m_uomCode;

        public string CoordAxisAbbreviation
        {
            get
            {
                return this.m_coordAxisAbbreviation;
            }
            set
            {
                this.m_coordAxisAbbreviation = value;
            }
        }

        public int CoordAxisCode
        {
            get
            {
                return this.m_coordAxisCode;
            }
            set
            {
                this.m_coordAxisCode = value;
            }
        }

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

        public int CoordAxisOrder
        {
            get
            {
                return this.m_coordAxisOrder;
            }
            set
            {
                this.m_coordAxisOrder = value;
            }
        }

        public string CoordAxisOrientation
        {
            get
            {
                return this.m_coordAxisOrientation;
            }
            set
            {
                this.m_coordAxisOrientation = value;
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

        public int UomCode
        {
            get
            {
                return this.m_uomCode;
            }
            set
            {
                this.m_uomCode = value;
            }
        }

        /// <summary>
        /// Sets nothing, so until assigned the ints read 0 and the strings read null. A code of 0
        /// cannot be told apart from an unset one.
        /// </summary>
        public EpsgCoordinateAxis()
        {
        }
    }
}

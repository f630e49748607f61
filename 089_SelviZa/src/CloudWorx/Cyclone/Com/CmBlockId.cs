/*
 * Abstract base for point block identifiers: it holds a non-negative integer Id and leaves the
 * full comparison to each subclass through InternalCompareTo. Equals, ==, !=, < and > all route
 * through that comparison. Hashing is not supported.
 */
using System;

namespace SelviZa.CloudWorx.Cyclone.Com
{
    //Why here has to save blockId instead of blockDbRef?
    //Because many CmPointBlock instance may share the same blockId, but must have different blockDbRef

    public abstract class CmBlockId : ICloneable, IEquatable<CmBlockId>, IComparable, IComparable<CmBlockId>
    {
        public abstract bool IsNull
        {
            get;
        }
        public abstract object Clone();

        /// <returns>1 for greater, 0 for equal, -1 for less; </returns>
        protected abstract int InternalCompareTo(object other);

        public int Id
        {
            get
            {
                return _Id;
            }
        }
        /// <summary>
        /// The -1 initializer never survives, because the only constructor either sets a value of 0
        /// or more or throws.
        /// </summary>
        protected readonly int _Id = -1;

        protected CmBlockId(int id)
        {
            if (id < 0)
                throw new ArgumentException();
            _Id = id;
        }
        public override int GetHashCode()
        {
            // Because hashing throws, block ids cannot be hash keys; CmProject keys its reverse
            // map on the integer Id instead.
            throw new NotSupportedException();
        }
        public bool Equals(CmBlockId other)
        {
            return CompareTo(other) == 0;
        }
        public override bool Equals(object obj)
        {
            // Any argument that is not a CmBlockId, null included, throws instead of returning
            // false.
            if (obj is CmBlockId)
                return CompareTo((CmBlockId)obj) == 0;
            throw new NotSupportedException();
        }

        public static bool operator ==(CmBlockId a, CmBlockId b)
        {
            // Two nulls are equal, and a null never equals an instance; only then is the
            // comparison called.
            if ((object)a == null && (object)b == null)
                return true;
            if ((object)a == null || (object)b == null)
                return false;
            return a.CompareTo(b) == 0;
        }

        public static bool operator !=(CmBlockId a, CmBlockId b)
        {
            return (!(a == b));
        }

        public int CompareTo(object obj)
        {
            return InternalCompareTo(obj);
        }
        public int CompareTo(CmBlockId other)
        {
            return InternalCompareTo(other);
        }
        public static bool operator <(CmBlockId a, CmBlockId b)
        {
            if ((object)a == null || (object)b == null)
                throw new ArgumentNullException();
            // Relies on InternalCompareTo returning exactly -1, 0 or 1, since any other negative
            // value would read as not less.
            return a.CompareTo(b) == -1;
        }
        public static bool operator >(CmBlockId a, CmBlockId b)
        {
            if ((object)a == null || (object)b == null)
                throw new ArgumentNullException();
            return a.CompareTo(b) == 1;
        }

        protected static int CompareOnlyById(CmBlockId a, CmBlockId b)
        {
            if ((object)a == null || (object)b == null)
                throw new ArgumentNullException();
            // Clamps the difference to -1, 0 or 1, for example Ids 5 and 2 give 3 and then 1. Both
            // Ids are at least 0, so the subtraction cannot overflow.
            return Math.Min(1, Math.Max(-1, a.Id - b.Id));//faster
        }
    }
}

/*
 * Pairs any cloneable, comparable block id with the database reference of a view, so the pair can
 * be compared, ordered, hashed and cloned as one value. The block id is cloned when stored and
 * again on each read of Id, so callers never hold the stored instance. Equality needs the block
 * ids to compare as 0 and the view references to match in all fields. Ordering sorts first by
 * view, then by block id.
 */
using System;

namespace SelviZa.CloudWorx.Cyclone.Com
{
    public class CmBlockIdWithView<TBlockIdType> : ICloneable, IEquatable<CmBlockIdWithView<TBlockIdType>>, IComparable, IComparable<CmBlockIdWithView<TBlockIdType>> where TBlockIdType : ICloneable, IComparable
    {
        private readonly TBlockIdType _Id;
        private readonly CmDbRef _ViewRef;

        public TBlockIdType Id
        {
            get
            {
                TBlockIdType result = _Id;
                return (TBlockIdType)result.Clone();
            }
        }

        public CmDbRef ViewRef { get { return _ViewRef; } }

        public CmBlockIdWithView(TBlockIdType blockId, CmDbRef viewRef)
        {
            _Id = (TBlockIdType)blockId.Clone();
            _ViewRef = viewRef;
        }

        public override string ToString()
        {
            return _Id + "-" + _ViewRef;
        }

        public override int GetHashCode()
        {
            TBlockIdType result = _Id;
            // The hash combines the block id hash with the view hash, so with CmBlockIdImp or
            // CmBlockIdPce as the id type this throws, because their GetHashCode throws.
            return result.GetHashCode() ^ ViewRef.GetHashCode();
        }

        #region IClonable
        public object Clone()
        {
            return new CmBlockIdWithView<TBlockIdType>(_Id, _ViewRef);
        }
        #endregion

        #region IEquatable - Section
        public bool Equals(CmBlockIdWithView<TBlockIdType> other)
        {
            return this == other;
        }

        public override bool Equals(Object obj)
        {
            if (obj is CmBlockIdWithView<TBlockIdType>) return this == (CmBlockIdWithView<TBlockIdType>)obj;
            return false;
        }

        public static bool operator ==(CmBlockIdWithView<TBlockIdType> a, CmBlockIdWithView<TBlockIdType> b)
        {
            // The same instance, or two nulls, are equal; exactly one null is unequal. The casts
            // to object keep the null tests from calling this operator again.
            if (ReferenceEquals(a, b)) return true;
            if ((object)a == null || (object)b == null) return false;
            TBlockIdType result = a._Id;
            // Block ids are matched with CompareTo rather than Equals, so two ids that sort as
            // equal count as the same.
            return result.CompareTo(b._Id) == 0 && a._ViewRef == b._ViewRef;
        }

        public static bool operator !=(CmBlockIdWithView<TBlockIdType> a, CmBlockIdWithView<TBlockIdType> b)
        {
            return !(a == b);
        }
        #endregion

        #region IComparable

        public int CompareTo(object obj)
        {
            // Null or any other type throws ArgumentException rather than being sorted.
            if (obj is CmBlockIdWithView<TBlockIdType>) return Compare(this, (CmBlockIdWithView<TBlockIdType>)obj);
            else throw new ArgumentException();
        }

        public int CompareTo(CmBlockIdWithView<TBlockIdType> other)
        {
            return Compare(this, other);
        }

        public static int Compare(CmBlockIdWithView<TBlockIdType> a, CmBlockIdWithView<TBlockIdType> b)
        {
            // The view decides first, e.g. a pair whose view sorts lower comes first whatever its
            // block id; only equal views fall through to the block id. Neither argument may be
            // null, since both are read directly.
            int result = a.ViewRef.CompareTo(b.ViewRef);
            return result != 0 ? result : a._Id.CompareTo(b._Id);
        }

        public static bool operator <(CmBlockIdWithView<TBlockIdType> a, CmBlockIdWithView<TBlockIdType> b)
        {
            // Strict: a pair compared with an equal pair gives false for both < and >.
            return Compare(a, b) == -1;
        }

        public static bool operator >(CmBlockIdWithView<TBlockIdType> a, CmBlockIdWithView<TBlockIdType> b)
        {
            return Compare(a, b) == 1;
        }
        #endregion
    }
}

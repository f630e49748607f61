/*
 * Pairs the reference of a block with the reference of a view, so the pair can be compared,
 * ordered, hashed and cloned as one value. Both parts are CmDbRef structs, so storing and cloning
 * copy them. Null-ness depends only on the block reference.
 */
using System;

namespace SelviZa.CloudWorx.Cyclone.Com
{
    public class CmDbRefWithView : ICloneable, IEquatable<CmDbRefWithView>, IComparable, IComparable<CmDbRefWithView>
    {
        private readonly CmDbRef mRef;
        private readonly CmDbRef mViewRef;

        public CmDbRef Ref { get { return mRef; } }
        public CmDbRef ViewRef { get { return mViewRef; } }

        public bool IsNull
        {
            get { return mRef.IsNull; }
        }

        public CmDbRefWithView(CmDbRef blockRef, CmDbRef viewRef)
        {
            mRef = blockRef;
            mViewRef = viewRef;
        }
        
        public override string ToString()
        {
            // Each part prints through CmDbRef.ToString, e.g. 3:7:t2-4:1:t5.
            return mRef + "-" + mViewRef;
        }

        public override int GetHashCode()
        {
            // XOR of both hashes, so swapping block and view gives the same hash even though such
            // pairs are unequal.
            return mRef.GetHashCode() ^ mViewRef.GetHashCode();
        }

        #region ICloneable
        public object Clone()
        {
            return new CmDbRefWithView(mRef, mViewRef);
        }
        #endregion

        #region IEquatable - Section
        public bool Equals(CmDbRefWithView other)
        {
            return this == other;
        }

        public override bool Equals(Object obj)
        {
            if (obj is CmDbRefWithView) return this == (CmDbRefWithView)obj;
            return false;
        }

        public static bool operator ==(CmDbRefWithView a, CmDbRefWithView b)
        {
            // The same instance, or two nulls, are equal; one null alone is not. The casts to
            // object keep these null tests off this operator.
            if (ReferenceEquals(a, b)) return true;
            if ((object)a == null || (object)b == null) return false;
            // Both references must match in all five fields through the CmDbRef == operator.
            return a.mRef == b.mRef && a.mViewRef == b.mViewRef;
        }

        public static bool operator !=(CmDbRefWithView a, CmDbRefWithView b)
        {
            return !(a == b);
        }
        #endregion

        #region IComparable

        public int CompareTo(Object obj)
        {
            if (obj is CmDbRefWithView) return Compare(this, (CmDbRefWithView)obj);
            // Null or any other type throws ArgumentException.
            throw new ArgumentException();
        }

        public int CompareTo(CmDbRefWithView other)
        {
            return Compare(this, other);
        }

        public static int Compare(CmDbRefWithView a, CmDbRefWithView b)
        {
            // The block reference decides first and the view only breaks ties, which is the
            // reverse of CmBlockIdWithView, where the view sorts first.
            int result = CmDbRef.Compare(a.mRef, b.mRef);
            return result != 0 ? result : CmDbRef.Compare(a.mViewRef, b.mViewRef);
        }

        public static bool operator <(CmDbRefWithView a, CmDbRefWithView b)
        {
            // CmDbRef.Compare returns only -1, 0 or 1, so these exact tests cover every strict
            // ordering.
            return Compare(a, b) == -1;
        }

        public static bool operator >(CmDbRefWithView a, CmDbRefWithView b)
        {
            return Compare(a, b) == 1;
        }
        #endregion
    }
}

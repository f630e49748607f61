/*
 * Wraps two EvraVan interop structs as value types. CmDbId holds only a database id number;
 * CmDbRef holds a full reference made of low and high parts, class id, point class id and database
 * id. Both copy the wrapped struct, compare field by field, order numerically and expose a
 * zero-filled default as Null. CmDbRef converts explicitly back to the interop struct and can be
 * narrowed to a database id, which the CmDbId constructors also do.
 */
using System;

namespace SelviZa.CloudWorx.Cyclone.Com
{
    public struct CmDbId : ICloneable, IEquatable<CmDbId>, IComparable, IComparable<CmDbId>
    {
        /// <summary>
        /// Only mDbId takes part in equality, hashing and ordering; other fields of the interop
        /// struct are ignored.
        /// </summary>
        public EvraVan.S_CyDbId _DbId;

        public int DbId { get { return _DbId.mDbId; } }

        /// <summary>
        /// Database id 0 is treated as null, which is also what the default value Null holds.
        /// </summary>
        public bool IsNull { get { return _DbId.mDbId == 0; } }

        public CmDbId(EvraVan.S_CyDbId dbId)
        {
            _DbId = dbId;
        }

        public CmDbId(EvraVan.S_CyDbRef dbRef)
        {
            _DbId = new EvraVan.S_CyDbId();
            // Only the database id is copied; the rest of the reference is dropped.
            _DbId.mDbId = dbRef.mDbId;
        }

        public CmDbId(CmDbRef dbRef)
        {
            _DbId = new EvraVan.S_CyDbId();
            // Goes through the explicit conversion to S_CyDbRef to read the database id.
            _DbId.mDbId = ((EvraVan.S_CyDbRef)dbRef).mDbId;
        }

        public CmDbId(CmDbId other)
        {
            _DbId = other._DbId;
        }

        public static explicit operator EvraVan.S_CyDbId(CmDbId a)
        {
            return a._DbId;
        }

        public override int GetHashCode()
        {
            // The database id itself is the hash, which matches equality comparing only that
            // number.
            return _DbId.mDbId;
        }
        
        #region ICloneable
        public object Clone()
        {
            return new CmDbId(_DbId);
        }
        #endregion

        #region IEquatable - Section
        public bool Equals(CmDbId other)
        {
            return this == other;
        }

        public override bool Equals(Object obj)
        {
            if (obj is CmDbId) return this == (CmDbId)obj;
            return false;
        }

        public static bool operator ==(CmDbId a, CmDbId b)
        {
            return a._DbId.mDbId == b._DbId.mDbId;
        }

        public static bool operator !=(CmDbId a, CmDbId b)
        {
            return !(a == b);
        }
        #endregion

        #region IComparable

        public int CompareTo(object obj)
        {
            if (obj is CmDbId) return Compare(this, (CmDbId)obj);
            throw new ArgumentException();
        }

        public int CompareTo(CmDbId other)
        {
            return Compare(this, other);
        }

        public static int Compare(CmDbId a, CmDbId b)
        {
            // Plain comparisons rather than subtraction, so large or negative ids cannot overflow
            // the result.
            if (a._DbId.mDbId < b._DbId.mDbId) return -1;
            if (a._DbId.mDbId > b._DbId.mDbId) return +1;
            return 0;
        }

        public static bool operator <(CmDbId a, CmDbId b)
        {
            return Compare(a, b) == -1;
        }

        public static bool operator >(CmDbId a, CmDbId b)
        {
            return Compare(a, b) == 1;
        }
        #endregion

        /// <summary>
        /// Default value with database id 0, so Null.IsNull is true.
        /// </summary>
        public static CmDbId Null = new CmDbId();
    }

    public struct CmDbRef : ICloneable, IEquatable<CmDbRef>, IComparable, IComparable<CmDbRef>
    {
        private EvraVan.S_CyDbRef _Ref;

        public int ClsId { get { return _Ref.mClsId; } }
        public int DbId { get { return _Ref.mDbId; } }
        public int Low { get { return _Ref.mLow; } }
        public int High { get { return _Ref.mHigh; } }

        public bool IsNull
        {
            get
            {
                // Null if class id or database id is 0, or if both low and high are 0. For
                // example, low 0 and high 5 with nonzero class and database ids is not null. The
                // point class id plays no part.
                return _Ref.mClsId == 0 || _Ref.mDbId == 0 ? true : _Ref.mLow == 0 && _Ref.mHigh == 0;
            }
        }

        public CmDbRef(EvraVan.S_CyDbRef dbRef)
        {
            _Ref = dbRef;
        }

        public CmDbRef(CmDbRef other)
        {
            _Ref = other._Ref;
        }

        public CmDbRef(EvraVan.S_CyScannerView scannerView)
        {
            _Ref.mLow = scannerView.mScannerLow;
            _Ref.mHigh = scannerView.mScannerHigh;
            _Ref.mClsId = scannerView.mScannerClsId;
            _Ref.mPtClsId = scannerView.mScannerPtClsId;
            _Ref.mDbId = scannerView.mScannerDbId;
        }

        public static explicit operator EvraVan.S_CyDbRef(CmDbRef a)
        {
            return a._Ref;
        }

        public static explicit operator EvraVan.S_CyDbId(CmDbRef a)
        {
            // Keeps only the database id of the reference.
            EvraVan.S_CyDbId dbId = new EvraVan.S_CyDbId();
            dbId.mDbId = a._Ref.mDbId;
            return dbId;
        }

        public override string ToString()
        {
            // Only low, high and class id appear in the text, so references that differ only in
            // database id or point class id print the same.
            return string.Format("{0}:{1}:t{2}", _Ref.mLow, _Ref.mHigh, _Ref.mClsId);
        }
        
        public override int GetHashCode()
        {
            // XOR of all five fields, so equal references hash equally; swapping the low and high
            // values gives the same hash.
            return _Ref.mLow ^ _Ref.mHigh ^ _Ref.mClsId ^ _Ref.mPtClsId ^ _Ref.mDbId;
        }
        
        #region ICloneable
        public object Clone()
        {
            return new CmDbRef(_Ref);
        }
        #endregion

        #region IEquatable - Section
        public bool Equals(CmDbRef other)
        {
            return this == other;
        }

        public override bool Equals(Object obj)
        {
            if (obj is CmDbRef) return this == (CmDbRef)obj;
            return false;
        }

        public static bool operator ==(CmDbRef a, CmDbRef b)
        {
            // All five fields must match, including the point class id and database id that
            // ToString omits.
            return a._Ref.mLow == b._Ref.mLow && a._Ref.mHigh == b._Ref.mHigh && a._Ref.mClsId == b._Ref.mClsId && a._Ref.mPtClsId == b._Ref.mPtClsId && a._Ref.mDbId == b._Ref.mDbId;
        }

        public static bool operator !=(CmDbRef a, CmDbRef b)
        {
            return !(a == b);
        }
        #endregion

        #region IComparable

        public int CompareTo(object obj)
        {
            if (obj is CmDbRef) return Compare(this, (CmDbRef)obj);
            throw new ArgumentException();
        }

        public int CompareTo(CmDbRef other)
        {
            return Compare(this, other);
        }

        public static int Compare(CmDbRef a, CmDbRef b)
        {
            // Order of significance is database id, point class id, class id, high, then low. For
            // example, (db 1, low 9) sorts before (db 2, low 0) because database id decides first.
            if (a._Ref.mDbId < b._Ref.mDbId) return -1;
            if (a._Ref.mDbId > b._Ref.mDbId) return + 1;
            if (a._Ref.mPtClsId < b._Ref.mPtClsId) return -1;
            if (a._Ref.mPtClsId > b._Ref.mPtClsId) return +1;
            if (a._Ref.mClsId < b._Ref.mClsId) return -1;
            if (a._Ref.mClsId > b._Ref.mClsId) return +1;
            if (a._Ref.mHigh < b._Ref.mHigh) return -1;
            if (a._Ref.mHigh > b._Ref.mHigh) return +1;
            if (a._Ref.mLow < b._Ref.mLow) return -1;
            if (a._Ref.mLow > b._Ref.mLow) return +1;

            return 0;
        }

        public static bool operator <(CmDbRef a, CmDbRef b)
        {
            return Compare(a, b) == -1;
        }

        public static bool operator >(CmDbRef a, CmDbRef b)
        {
            return Compare(a, b) == 1;
        }
        #endregion

        /// <summary>
        /// Zero-filled default; IsNull is true for it because class id and database id are 0.
        /// </summary>
        public static CmDbRef Null = new CmDbRef();
    }
}

using System;

using EvraVan;

namespace SelviZa.CloudWorx.Cyclone.Com
{
    public struct CmGuid
    {
        EvraVan.S_CyGuid _Guid;

        public CmGuid(S_CyGuid guid)
        {
            _Guid = guid;
        }

        public CmGuid(CmGuid other)
        {
            _Guid = other._Guid;
        }

        /// <summary>
        /// Expects exactly four comma-separated integers in invariant culture, the same form
        /// ToString writes. Any other count throws FormatException, and a field that is not an
        /// integer makes int.Parse throw.
        /// </summary>
        public static CmGuid Parse(string guidString)
        {
            string[] guids = guidString.Split(',');
            if (guids.Length != 4)
                throw new FormatException();

            CmGuid result = new CmGuid();
            result._Guid.mGuid_1 = int.Parse(guids[0], System.Globalization.CultureInfo.InvariantCulture);
            result._Guid.mGuid_2 = int.Parse(guids[1], System.Globalization.CultureInfo.InvariantCulture);
            result._Guid.mGuid_3 = int.Parse(guids[2], System.Globalization.CultureInfo.InvariantCulture);
            result._Guid.mGuid_4 = int.Parse(guids[3], System.Globalization.CultureInfo.InvariantCulture);
            return result;
        }

        /// <summary>
        /// The default value, with all four fields zero.
        /// </summary>
        public static CmGuid Null;

        public bool IsNull
        {
            get
            {
                // Only the first field is tested, so any value whose first field is zero counts as
                // null.
                return _Guid.mGuid_1 == 0;
            }
        }

        public static explicit operator EvraVan.S_CyGuid(CmGuid a)
        {
            return a._Guid;
        }

        public override string ToString()
        {
            return string.Format("{0},{1},{2},{3}", _Guid.mGuid_1, _Guid.mGuid_2, _Guid.mGuid_3, _Guid.mGuid_4);
        }

        public override int GetHashCode()
        {
            // The four fields are combined with XOR, so values with the same fields in a different
            // order hash alike.
            return (_Guid.mGuid_1 ^ _Guid.mGuid_2 ^ _Guid.mGuid_3 ^ _Guid.mGuid_4);
        }
    }
}

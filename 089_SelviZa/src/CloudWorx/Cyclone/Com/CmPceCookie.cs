/*
 * Holds its own copy of a non-empty byte cookie and gives it value semantics. Equality is byte by
 * byte, ordering is by length and then by bytes, and the hash comes from a hex text form. The
 * array is copied on construction and on each read of Cookie, so no caller can reach the stored
 * bytes. The text form and its hash are computed on the first GetHashCode and cached.
 */
using System;
using System.Text;

namespace SelviZa.CloudWorx.Cyclone.Com
{

    public class CmPceCookie : IEquatable<CmPceCookie>, ICloneable, IComparable, IComparable<CmPceCookie>
    {
        private readonly byte[] _Cookie;
        private string _CookieHashString;
        private int _CookieHashCode;

        public CmPceCookie(byte[] cookie)
        {
            // Empty arrays are refused with the same ArgumentNullException as null.
            if (cookie == null || cookie.Length == 0) throw new ArgumentNullException();
            _Cookie = (byte[])cookie.Clone();
        }

        public byte[] Cookie { get { return (byte[])_Cookie.Clone(); } }

        public int Length { get { return _Cookie.Length; } }

        private bool IsNull
        {
            get
            {
                return _Cookie == null || _Cookie.Length == 0;
            }
        }

        public override bool Equals(object other)
        {
            // A reference check: CmPceCookie defines no == operator, so this compares instances.
            if (this == other) return true;
            if (other == null) return false;

            if (!(other is CmPceCookie)) return false;

            return Equals((CmPceCookie)other);
        }

        public bool Equals(CmPceCookie other)
        {
            if (this == other) return true;
            if (other == null) return false;
            // Lengths are checked first, so cookies of unequal size fail before any byte is read.
            if (Cookie.Length != other.Cookie.Length) return false;

            for (int i = 0, n = Cookie.Length; i < n; i++)
            {
                if (Cookie[i] != other.Cookie[i]) return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            // A null string means the cache is not filled yet. The stored bytes never change, so
            // the cached hash stays valid.
            if (_CookieHashString == null)
            {
                _CookieHashString = ToString();
                _CookieHashCode = _CookieHashString.GetHashCode();
            }

            return _CookieHashCode;
        }

        public int CompareTo(object obj)
        {
            if (obj is CmPceCookie) return CompareTo((CmPceCookie)obj);
            // Arguments that are not cookies, including null, throw NotSupportedException.
            throw new NotSupportedException();
        }

        public object Clone()
        {
            return new CmPceCookie(Cookie);
        }

        public int CompareTo(CmPceCookie other)
        {
            return CompareCookie(this, other);
        }

        public override string ToString()
        {
            if (_Cookie == null) return "Ck:";

            // Make a string of the cookie bytes in hex

            // Ignore bytes at end that are zero
            int n = _Cookie.Length;

            while (n > 0 &&  _Cookie[n-1] == 0x00) n--;

            // Trailing zero bytes are left out of the hex, but the full length is printed first.
            // For example, bytes 0a ff 00 00 give Ck:4:0aff, so equal cookies always produce equal
            // text.
            StringBuilder s = new StringBuilder("Ck:", 4 + 2 * n);
            s.AppendFormat("{0}:", _Cookie.Length);

            for (int i = 0; i < n; i++)
            {
                s.AppendFormat("{0:x2}", _Cookie[i]);
            }

            return s.ToString();
        }

        public static int CompareCookie(CmPceCookie a, CmPceCookie b)
        {
            if (a == null || b == null) throw new ArgumentNullException();
            if (a.IsNull) return b.IsNull ? 0 : -1;
            if (b.IsNull) return 1;

            int aLength = a._Cookie.Length;
            int bLength = b._Cookie.Length;

            // Shorter cookies sort first regardless of content, e.g. a 2-byte cookie comes before
            // any 3-byte one; equal lengths fall through to byte order.
            if (aLength < bLength) return -1;
            if (aLength > bLength) return 1;

            for (int i = 0; i < aLength; i++)
            {
                // Bytes compare as unsigned values, so 0xff sorts after 0x01.
                if (a._Cookie[i] < b._Cookie[i]) return -1;
                if (a._Cookie[i] > b._Cookie[i]) return 1;
            }

            return 0;
        }
    }
}

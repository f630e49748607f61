/*
 * A block id keyed by a cookie instead of a database reference. It keeps its own cloned copy of
 * the cookie and rejects a null cookie at construction. It sorts before CmBlockIdImp ids.
 */
using System;

namespace SelviZa.CloudWorx.Cyclone.Com
{
    public class CmBlockIdPce : CmBlockId
    {
        private readonly CmPceCookie _Cookie;

        public CmBlockIdPce(CmPceCookie cookie, int blockId) : base(blockId)
        {
            if (cookie == null) throw new ArgumentNullException();
            _Cookie = (CmPceCookie)cookie.Clone();
        }

        public override object Clone()
        {
            return new CmBlockIdPce(_Cookie, _Id);
        }

        protected override int InternalCompareTo(object other)
        {
            // Mirror of the CmBlockIdImp rule: an Imp id always sorts after this one, so this
            // returns -1.
            if (other is CmBlockIdPce) return CmBlockId.CompareOnlyById(this, (CmBlockId)other);
            else if (other is CmBlockIdImp) return -1;
            else throw new NotSupportedException();
        }

        public override bool IsNull
        {
            get
            {
                // Null when the id is -1, when there is no cookie, or when the cookie has no
                // bytes.
                return _Id != -1 && _Cookie != null ? _Cookie.Length == 0 : true;
            }
        }

        public CmPceCookie Cookie { get { return _Cookie; } }

        public override string ToString()
        {
            return IsNull ? "" : string.Format("BID({0}){1}", _Id, _Cookie);
        }

        public override int GetHashCode()
        {
            // Throws like CmBlockIdImp, so hash-based collections cannot hold these ids.
            throw new NotSupportedException();
        }
    }
}

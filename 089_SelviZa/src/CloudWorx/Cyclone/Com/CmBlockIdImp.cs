/*
 * Holds a block id together with the database reference of the block. Ordering among these ids is
 * delegated to CmBlockId.CompareOnlyById, while the reference feeds IsNull and ToString.
 */
using System;

namespace SelviZa.CloudWorx.Cyclone.Com
{
    public class CmBlockIdImp : CmBlockId
    {
        private readonly CmDbRef _BlockRef;

        public CmBlockIdImp(int blockId, CmDbRef blockRef) : base(blockId)
        {
            _BlockRef = blockRef;
        }

        public override object Clone()
        {
            return new CmBlockIdImp(Id, _BlockRef);
        }

        /// <summary>
        /// Any CmBlockIdPce sorts before this type, so this returns 1; any other block id type
        /// throws NotSupportedException instead of comparing.
        /// </summary>
        protected override int InternalCompareTo(object other)
        {
            if (other is CmBlockIdImp) return CmBlockId.CompareOnlyById(this, (CmBlockId)other);
            else if (other is CmBlockIdPce) return 1;
            else throw new NotSupportedException();
        }

        public override bool IsNull
        {
            get
            {
                // Either the -1 id or a null reference marks the id as null; CmDbRef.IsNull
                // decides what a null reference is.
                return _Id == -1 || _BlockRef.IsNull;
            }
        }

        public CmDbRef BlockRef { get { return _BlockRef; } }

        public override string ToString()
        {
            return IsNull ? "" : string.Format("BID({0})Ref:{1}", _Id, _BlockRef);
        }

        /// <summary>
        /// Hashing is not supported, so these ids cannot be keys in hash-based collections.
        /// </summary>
        public override int  GetHashCode()
        {
            throw new NotSupportedException();
        }
    }
}

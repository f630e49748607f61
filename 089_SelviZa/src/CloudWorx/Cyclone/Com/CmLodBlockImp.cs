/*
 * Point block that carries its own block ref and a point cache block interface. The interface is
 * released on Dispose through the base class.
 */
using System;
using EvraVan;

using SelviZa.PrivateUtilities;

namespace SelviZa.CloudWorx.Cyclone.Com
{
  public class CmLodBlockImp : CmLodBlock
  {
    public CmDbRef BlockRef { get { return _BlockRef; } }
    /// <summary>
    /// _BlockId must be a CmBlockIdImp. Pairing it with _ViewRef gives one block under two views
    /// distinct keys.
    /// </summary>
    public override System.IComparable Key { get { return new CmBlockIdWithView<CmBlockIdImp>((CmBlockIdImp)_BlockId, _ViewRef); } }
    /// <summary>
    /// Assigning the same object does nothing. Otherwise the old object is released first. A value
    /// of another type becomes null through the as cast.
    /// </summary>
    public override object       Interface { get { return _IPointBlock; } set { if (object.ReferenceEquals(value, _IPointBlock)) return; if (_IPointBlock != null) System.Runtime.InteropServices.Marshal.ReleaseComObject(_IPointBlock); _IPointBlock = value as ICyComPointCacheBlock; } }

    public CmLodBlockImp(CmBlockId blockId,
                         CmDbRef   blockRef, 
                         CmDbRef   viewRef,
                         CmRigidTxf txf,
                         ICyComPointCacheBlock iPointBlock) :
      base(blockId)
    {
      _BlockRef   = blockRef;                   
      _ViewRef    = viewRef;      
      _Txf        = txf;
      _IPointBlock = iPointBlock;
    }

    #region Private Members    
    private CmDbRef _BlockRef;      
    private ICyComPointCacheBlock _IPointBlock;
    #endregion
  }
}

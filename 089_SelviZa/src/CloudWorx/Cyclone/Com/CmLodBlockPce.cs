/*
 * Point block whose interface is a point cache block of the Pce kind. Its Key pairs a CmBlockIdPce
 * with the view ref, and it has no block ref of its own.
 */
using System;
using EvraVan;

using SelviZa.PrivateUtilities;

namespace SelviZa.CloudWorx.Cyclone.Com
{
  public class CmLodBlockPce : CmLodBlock
  {      
    public override System.IComparable Key { get { return new CmBlockIdWithView<CmBlockIdPce>((CmBlockIdPce)_BlockId, _ViewRef); } }
    /// <summary>
    /// Assigning the same object does nothing. A replaced object is released before the new one is
    /// stored.
    /// </summary>
    public override object       Interface { get { return _IPointBlock; } set { if (object.ReferenceEquals(value, _IPointBlock)) return; if (_IPointBlock != null) System.Runtime.InteropServices.Marshal.ReleaseComObject(_IPointBlock); _IPointBlock = value as ICyComPointCacheBlockPce; } }

    public CmLodBlockPce(CmBlockId blockId,                   
                         CmDbRef   viewRef,
                         CmRigidTxf txf,
                         ICyComPointCacheBlockPce iPointBlock) :
      base(blockId)
    {      
      _ViewRef    = viewRef;      
      _Txf        = txf;
      _IPointBlock = iPointBlock;
    }

    /// <summary>
    /// Same guard as the base class: the first call sets _Disposed, and only the isDisposing path
    /// releases the interface.
    /// </summary>
    protected override void Dispose(bool isDisposing)
    {
      if (_Disposed)
        return;
       
      _Disposed = true;
      
      if (isDisposing)
      {                        
        if (this.Interface != null)
          System.Runtime.InteropServices.Marshal.ReleaseComObject(this.Interface);
      }
    }

    #region Private Members    
    private ICyComPointCacheBlockPce _IPointBlock;
    #endregion
  }
}

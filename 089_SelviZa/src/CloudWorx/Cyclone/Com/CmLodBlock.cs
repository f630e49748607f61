/*
 * Base for a level-of-detail point block. It holds a block id, a view ref, a rigid transform and a
 * COM interface that subclasses expose through Interface. Dispose releases that interface once.
 */
using System;
using EvraVan;

using SelviZa.PrivateUtilities;

namespace SelviZa.CloudWorx.Cyclone.Com
{
  public abstract class CmLodBlock : CmDisposable, ICmSortable
  {
    public abstract System.IComparable Key { get; }
    public abstract object       Interface { get; set; }
    /// <summary>
    /// The id is cloned both on the way in and on the way out, so callers cannot change the stored
    /// id.
    /// </summary>
    public CmBlockId BlockId { get { return (CmBlockId)_BlockId.Clone(); } }
    public CmDbRef ViewRef { get { return _ViewRef; } }
    public CmRigidTxf Txf { get { return _Txf; } }
  
    protected CmLodBlock(CmBlockId blockId)
    {      
      _ViewRef   = CmDbRef.Null;
      _Txf = new CmRigidTxf();
      _BlockId = (CmBlockId)blockId.Clone();
    }
    
    protected override void Dispose(bool isDisposing)
    {
      // _Disposed makes repeat calls no-ops, so the COM object is released at most once.
      if (_Disposed)
        return;
       
      _Disposed = true;
      
      if (isDisposing)
      {                        
        object comObject = this.Interface;
        if (comObject != null)
          System.Runtime.InteropServices.Marshal.ReleaseComObject(comObject);
      }
    }

    protected CmDbRef _ViewRef;      
    protected CmRigidTxf _Txf;
    protected CmBlockId _BlockId;

    protected bool          _Disposed = false;
  }       
}

/*
 * Holds a project's limit boxes as read from the Cyclone database, along with the index of the
 * current box and whether limit boxes are in use. ReadFromCycloneDb resets all three and then
 * rebuilds them through COM. It goes from the model space view to its limit box manager, and from
 * there to the default box and every box, converting each into project coordinates. Export
 * clipping and plane queries use only the active box, which HasActiveLimitBox gates.
 */
using System;
using System.Collections.Generic;

using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CycloneModel.Core;
using SelviZa.PrivateUtilities;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.Cyclone
{
  public class CmLimitBoxes : CmList<CmLimitBox>, ICmExportClipping
  {
    public CmProject        Owner { get { return _Owner; } }
    public bool             UseLimitBox { get { return _UseLimitBox; } }
    public int              Current { get { return _Current; } }    
    /// <summary>
    /// A box counts as active only when use is on, Current is in range, and that box is visible and
    /// not deleted.
    /// </summary>
    public bool             HasActiveLimitBox { get { if (!UseLimitBox) return false; if (Count == 0) return false; if (Current < 0 || Current >= Count) return false; CmLimitBox box = At(Current); if (!box.IsVisible) return false; if (box.IsDeleted) return false; return true; } }
    public CmLimitBox       ActiveLimitBox { get { return HasActiveLimitBox ? At(Current) : null; } }

    public CmLimitBoxes(CmProject owner)
    {     
      _Owner      = owner;     
      _UseLimitBox        = false;      
      // -1 means no current box.
      _Current = -1;
      Reserve(16);      
    }

    public void ReadFromCycloneDb()
    {
      // State is reset first, so each early return below leaves an empty list with use switched
      // off.
      Clear();
      _Current = -1;
      _UseLimitBox = false;

      try
      {
        // Each COM interface fetched is added to autorelease, which is disposed at the end of the
        // using block, on early returns too.
        using (CmComAutoRelease autorelease = new CmComAutoRelease())
        {      
          EvraVan.ICyModelSpaceView iModel = (EvraVan.ICyModelSpaceView)CmOpContext.GetObjIfc(Owner.ModelSpaceViewRef, IID.ICyModelSpaceView);
          autorelease.Add(iModel);

          CmDbRef limitboxmgrref;
          if (!CyCom.GetRelative(iModel, CmRelationEnum.DESCENDANT | CmRelationEnum.EXACT, IClsid.eCyViewBoxMgrCloudWorxLimits, out limitboxmgrref))
            return;
      
          EvraVan.ICyLimitBoxMgr iLimitboxmgr = (EvraVan.ICyLimitBoxMgr)CmOpContext.GetObjIfc(limitboxmgrref, IID.ICyLimitBoxMgr);
          autorelease.Add(iLimitboxmgr);

          EvraVan.ICyViewBox activelimitbox = iLimitboxmgr.DefaultLimitBox;
          if (activelimitbox == null)
            return;
       
          autorelease.Add(activelimitbox);
          CmDbRef activelimitboxref = new CmDbRef(activelimitbox.WrapperRefEx);
            
       
          List<CmDbRef> limitboxrefs;
          if (!CyCom.GetRelatives(iLimitboxmgr, CmRelationEnum.DESCENDANT | CmRelationEnum.EXACT, IClsid.eCyViewBox, out limitboxrefs))
            return;

          for (int i = 0; i < limitboxrefs.Count; ++i)
          {
            EvraVan.ICyViewBox limitbox = (EvraVan.ICyViewBox)CmOpContext.GetObjIfc(limitboxrefs[i], IID.ICyViewBox);
            autorelease.Add(limitbox);

            string name = (string)limitbox.Name;
            // Scale applies to the dimensions only.
            double width  = Owner.Scale * limitbox.WidthEx;
            double height = Owner.Scale * limitbox.HeightEx;
            double depth  = Owner.Scale * limitbox.DepthEx;

            // Directions get only the rotation part of the transform; the center gets the full
            // transform.
            Vector3D axis1 = Owner.Transform.Rotation * CyCom.ToVector3D(limitbox.Axis1Ex);
            Vector3D axis2 = Owner.Transform.Rotation * CyCom.ToVector3D(limitbox.Axis2Ex);
            Point3D  center = Owner.Transform * CyCom.ToPoint3D(limitbox.CenterEx);
            Vector3D axis3 = axis2.Cross(axis1);

            // axis1 becomes the box Z axis and axis3 the X hint. The constructor then derives Y as
            // axis1×axis3.
            CmLimitBox newlimitbox = new CmLimitBox(center, axis1, axis3, new Vector3D(width, height, depth));            

            newlimitbox.Name     = name;
            newlimitbox.IsVisible  = true;
            newlimitbox.IsLocked = false;
            newlimitbox.Ref        = limitboxrefs[i];                        
                     
            Insert(newlimitbox);  
            
            // Matched by database ref. If no box matches, Current stays -1.
            if (activelimitboxref == limitboxrefs[i])
              _Current = Count - 1;
          }

          // This is read last, so a read that fails earlier leaves use switched off.
          _UseLimitBox = iModel.UsingLimitBox;          
        }
      }
      catch (System.Exception ex)
      {
        CmLog.WriteException("Exception in CmLimitBoxes.ReadFromCycloneDb.", ex);
        // A partly read list is discarded, not kept.
        Clear();
        _Current = -1;
        _UseLimitBox = false;
      }      
    }

    #region ICmExportClipping Members

    /// <summary>
    /// Each call builds a new clip box from the active box's current geometry, or returns null when
    /// no box is active.
    /// </summary>
    public ICmClipTool GetClipping()
    {       
      CmLimitBox box = ActiveLimitBox;
      return (box != null) ? new CmClipViewBox(box.Center, box.Size, box.XAxis, box.YAxis, box.ZAxis) : null;      
    }

    /// <summary>
    /// Returns the six inward-facing planes of the active box, or null.
    /// </summary>
    public System.Collections.Generic.ICollection<SelviZa.CycloneModel.Core.CmPlane> GetPlanes()
    {
      CmLimitBox box = ActiveLimitBox;
      return (box != null) ? box.GetPlanes() : null;      
    }

    #endregion

    private readonly CmProject _Owner;    
    private bool          _UseLimitBox;    
    private int           _Current;
  }
}

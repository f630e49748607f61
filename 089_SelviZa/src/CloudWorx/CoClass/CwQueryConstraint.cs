/*
 * Collects query settings and clip filters for a point query against its owning CwProject and
 * turns them into a Cyclone query constraint on demand. Settings stay zero or false until set, and
 * AddFilter and AddView append to one clip list. BuildCycloneConstraint copies everything onto a
 * new CmQueryConstraint for the owner's Cyclone project, returning null when the owner has none.
 * CwProject.QueryPoints and QueryProperties read CacheOnly to choose their enumerator.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

using SelviZa.CycloneModel;
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;
using SelviZa.CloudWorx.Cyclone;
using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.Interface.Native;
using CmFrustum3d = SelviZa.CloudWorx.Cyclone.CmFrustum3d;
using CmQueryConstraint = SelviZa.CloudWorx.Cyclone.CmQueryConstraint;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.CoClass
{
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(ICwQueryConstraint))]
  public class CwQueryConstraint : ICwQueryConstraint
  {
    private readonly CwProject _Owner; 

    int _CountLimit;
    bool _CacheOnly;
    bool _VisibleOnly;
    double _MinSpacing;
    int _DensityReductionLevel;
    readonly List<ICwClipping> _Clippings;

    public CwProject Owner
    {
      get
      {
        return _Owner;
      }
    }

    public CwQueryConstraint(CwProject owner)
    {
      _Owner = owner;
      _Clippings = new List<ICwClipping>();
    }

    /// <summary>
    /// Each call builds a new constraint, so settings changed afterwards need another call. Clips
    /// are added in the order they were collected.
    /// </summary>
    public CmQueryConstraint BuildCycloneConstraint()
    {
      if (Owner.IsCyclone)
      {
        CmQueryConstraint cycloneConstraint = new CmQueryConstraint(Owner.CycloneProject);
        cycloneConstraint.CountLimit = _CountLimit;
        cycloneConstraint.CacheOnly = _CacheOnly;
        cycloneConstraint.VisibleOnly = _VisibleOnly;
        cycloneConstraint.MinSpacing = _MinSpacing;
        cycloneConstraint.DensityReductionLevel = _DensityReductionLevel;
        foreach (ICmClipping cmClipping in CwClippingGroup.ToCycloneClipping(_Clippings, null))
          cycloneConstraint.Add(cmClipping);
        return cycloneConstraint;
      }
      return null;
    }

    public int CountLimit
    {
      get
      {
        return _CountLimit;
      }
      set
      {
        _CountLimit = value;
      }
    }

    public bool CacheOnly
    {
      get
      {
        return _CacheOnly;
      }
      set
      {
        _CacheOnly = value;
      }
    }

    public double MinSpacing
    {
      get
      {
        return _MinSpacing;
      }
      set
      {
        _MinSpacing = value;
      }
    }

    public int DensityReductionLevel
    {
      get
      {
        return _DensityReductionLevel;
      }
      set
      {
        _DensityReductionLevel = value;
      }
    }

    public bool VisibleOnly
    {
      get
      {
        return _VisibleOnly;
      }
      set
      {
        _VisibleOnly = value;
      }
    }
    
    public void AddFilter(ICwClipping clipping)
    {
      _Clippings.Add(clipping);
    }

    /// <summary>
    /// The camera must be a CwViewCamera, since it is cast. Its view frustum's planes become one
    /// clip-planes filter, which limits the query to that camera's frustum.
    /// </summary>
    public void AddView(ICwViewCamera camera)
    {
      CwViewCamera cwViewCamera = (CwViewCamera)camera;
      CmCamera cmCamera = cwViewCamera.BuildCamera();
      CmFrustum3d frustum = new CmFrustum3d(cmCamera);
      CmClippingPlanes cmClippingPlanes = new CmClippingPlanes(frustum.GetPlanes());
      _Clippings.Add(new CwClipPlanes(cmClippingPlanes));
    }
  }
}

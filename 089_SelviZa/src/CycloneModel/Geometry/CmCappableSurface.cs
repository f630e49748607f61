using System;

using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.Geometry
{
  /// <summary>
  /// Base class for elementary surfaces in the CloudWorx EPC model that can be capped at either end.
  /// </summary>
  public abstract class CmCappableSurface : CmSurface
  {
    #region General Members

    /// <summary>
    /// Different types of caps used.
    /// </summary>
    public enum CapType
    {
      None,
      Disc,
      Hemispheric,
      SemiElliptic
    };

    /// <summary>
    /// Cap of cap type 0.
    /// </summary>
    public CapType Cap0
    {
      get { return this._Cap0; }
      set { this._Cap0 = value; }
    }
    /// <summary>
    /// Cap of cap type 1.
    /// </summary>
    public CapType Cap1
    {
      get { return this._Cap1; }
      set { this._Cap1 = value; }
    }

    /// <summary>
    /// Check whether the surface is completely enclosed by surfaces, i.e. capped at both ends.
    /// </summary>
    public bool IsSolid
    {            
      // A surface counts as solid only when both ends have some cap, whatever the cap types.
      get { return _Cap0 != CapType.None && _Cap1 != CapType.None; }
    }

    #endregion

    #region Constructors

    protected CmCappableSurface()
    {
      this._Cap0 = CapType.None;
      this._Cap1 = CapType.None;
    }

    /// <summary>
    /// copy constructor
    /// </summary>
    /// <param name="other">Surface to copy.</param>
    protected CmCappableSurface(CmCappableSurface other)
      : base(other)
    {
      this._Cap0 = other._Cap0;
      this._Cap1 = other._Cap1;
    }

    /// <summary>
    /// Construct from local origin and axis.
    /// </summary>
    /// <param name="origin">Local origin.</param>
    /// <param name="rotation">Rotation of local axis with respect to global axis.</param>
    protected CmCappableSurface(Point3D origin, Quaternion rotation)
      : base(origin, rotation)
    {
      _Cap0 = CapType.None;
      _Cap1 = CapType.None;
    }

    /// <summary>
    /// Construct from cap types.
    /// </summary>
    /// <param name="cap0">Type of cap at the local axis' -z end.</param>
    /// <param name="cap1">Type of cap at the local axis' +z end.</param>
    protected CmCappableSurface(CapType cap0, CapType cap1)
    {
      // Origin and rotation are left to the base class's parameterless constructor here.
      _Cap0 = cap0;
      _Cap1 = cap1;
    }

    #endregion

    #region Implementation

    /// <summary>
    /// Get type of cap at end defined by index.
    /// </summary>
    /// <param name="capInd">Index of cap to to return type of:
    /// 0=-z end, 1=+z end.</param>
    /// <returns>Cap type at end.</returns>
    protected CapType GetCapTypeAt(int capInd)
    {
      // Only indices 0 and 1 are valid; anything else throws instead of picking a cap.
      if (!IsValidCapIndex(capInd)) throw new ArgumentException(); // as per design, no fuzzy results allowed
      return (capInd == 0) ? this._Cap0 : this._Cap1;
    }

    /// <summary>
    /// Set cap type at end defined by index.
    /// </summary>
    /// <param name="capInd">Index of cap to to return type of:
    /// 0=-z end, 1=+z end.</param>
    /// <param name="capType">Cap type at end to set.</param>
    protected void SetCapTypeAt(int capInd, CapType capType)
    {
      if (!IsValidCapIndex(capInd)) throw new ArgumentException(); // as per design, no fuzzy results allowed
      if (capInd == 0) this._Cap0 = capType; else this._Cap1 = capType;
    }

    /// <summary>
    /// Check whether our surface has a disc cap at end specified by cap index. Note: Elliptic caps 
    /// are child classes in this system.
    /// </summary>
    /// <param name="capInd">Index of cap to check for:
    /// 0=-z end, 1=+z end.</param>
    /// <returns>True if it has disc cap at index.</returns>
    protected bool HasDefaultCapAt(int capInd)
    { 
      return GetCapTypeAt(capInd) == CapType.Disc;
    }

    /// <summary>
    /// Check whether our surface has an elliptic cap at end specified by cap index.
    /// </summary>
    /// <param name="capInd">Index of cap to check for: 
    /// 0=-z end, 1=+z end.</param>
    /// <returns>True if it has elliptic cap at index.</returns>
    protected virtual bool HasEllipticCapAt(int capInd)
    {
      return GetCapTypeAt(capInd) == CapType.SemiElliptic;
    }

    /// <summary>
    /// Set our surface to have an elliptic cap at end specified by cap index. 
    /// </summary>
    /// <param name="capInd">Index of cap to to set: 
    /// 0=-z end, 1=+z end.</param>
    protected virtual void SetEllipticCapAt(int capInd)
    {
      SetCapTypeAt(capInd, CapType.SemiElliptic);
    }

    /// <summary>
    /// Check whether our surface has a cap at end specified by cap index. 
    /// </summary>
    /// <param name="capInd">Index of cap to check existance of: 
    /// 0=-z end, 1=+z end.</param>
    /// <returns>True of it has a cap at index, false otherwise.</returns>
    protected virtual bool HasCapAt(int capInd)
    { 
      if (!IsValidCapIndex(capInd)) throw new ArgumentException();
      return (capInd == 0) ? this._Cap0 != CapType.None : this._Cap1 != CapType.None;
    }

    /// <summary>
    /// Get cap FOR AN OPEN END. By default, if our end is open, it means implicitly that whatever 
    /// it is replaced by will be an EPC primary surface. This function provides a valuable secondary 
    /// identity to children classes in case that that assumption is false. For example, a mesh may 
    /// have an open end, but all surface it comprises of are construction surfaces.
    /// </summary>
    /// <remarks>
    /// For now it is assumed open ends are ALWAYS real, and any model must override this if not true.
    /// </remarks>
    /// <param name="capInd">Index of cap to return AS A SURFACE: 
    /// 0=-z end, 1=+z end.</param>
    /// <returns>Null if our surface has no such cap, otherwise our surface's cap at index.</returns>
    protected virtual CmSurface GetCapAt(int capInd)
    {
      if (!IsValidCapIndex(capInd)) throw new ArgumentException();
      double radius = GetCapRadius(capInd);
      
      // A negative radius from GetCapRadius means there is no end to cap, so no surface is built.
      if (radius < 0) return null;
      if (HasDefaultCapAt(capInd))
      {
        Core.CmPlaneWBasis plane;
        if (!GetCapPlane(capInd, out plane)) return null;

        CmDisk cap = new CmDisk(plane, 0.0, radius);
        return cap;
      }
      if (HasEllipticCapAt(capInd))
      {
        Core.CmPlaneWBasis plane;
        if (!GetCapPlane(capInd, out plane)) return null;

        CmEllipticCap cap = new CmEllipticCap(plane, 0.0, radius);
        return cap;
      }
      return null;
    }

    /// <summary>
    /// Overriden by children in order to provide the radius at the specified end. We need this as the caps shouldn't explicitly 
    /// store any radius or size information, as that IS our surface's information. We just store whether or not we have 
    /// certain caps.
    /// </summary>
    /// <param name="capInd">Index of cap to check: 
    /// 0=-z end, 1=+z end.</param>
    /// <returns>Radius at the end, negative if there is none.</returns>
    protected virtual double GetCapRadius(int capInd)
    { 
      return -1d;
    }

    /// <summary>
    /// Overriden by children in order to provide the plane at the specified end. We need this as the caps shouldn't explicitly 
    /// store any location or orientation information, as that IS our surface's information. We just store whether or not we have 
    /// certain caps.
    /// </summary>
    /// <param name="capInd">Index of cap to check: 
    /// 0=-z end, 1=+z end.</param>
    /// <returns>True if a plane is available.</returns>
    protected virtual bool GetCapPlane(int capInd, out Core.CmPlaneWBasis rPlane)
    { 
      rPlane = null;
      return false;
    }

    /// <summary>
    /// Get the signed distance to the cap's boundary. We need a function like this as caps shouldn't explicitly  
    /// store any location or orientation information, as that IS our surface's information. We just store whether or not we have 
    /// certain caps.
    /// </summary>
    /// <param name="capInd">Index of cap to check: 
    /// 0=-z end, 1=+z end.</param>
    /// <param name="rPoint">Point to get distance for.</param>
    /// <param name="rDistance">Returns negative info.</param>
    /// <param name="distSqrCutoff">Shortest distance squared that we are interested in.</param>
    /// <returns>True if distance found, false otherwise.</returns>
    protected virtual bool GetSignedDistanceToCap(int capInd, ref Point3D rPoint, out double rDistance, double distSqrCutoff)
    {
      // If no distance is found, the result falls back to the cutoff itself, but never less than
      // 1; the cutoff is a squared value and is returned unchanged here.
      rDistance = distSqrCutoff > 1 ? distSqrCutoff : 1;
      if (!IsValidCapIndex(capInd)) return false;

      // either we have a primative surface that has a "standard" cap, or our child 
      // elliptic/secondary surface can provide us with a cap.
      double radius = GetCapRadius(capInd);
      Core.CmPlaneWBasis basis;
      // A radius of exactly zero skips the direct computation and falls through to GetCapAt below.
      if (radius > 0 && HasCapAt(capInd) && GetCapPlane(capInd, out basis))
      {
        if (HasEllipticCapAt(capInd))
        {
          CmEllipticCap cap = new CmEllipticCap(basis, 0.0, radius);
          return cap.GetSignedDistanceToSurface(ref rPoint, out rDistance, distSqrCutoff);
        }
        else
        {
          Vector3D v2Pt = rPoint - basis.PlaneOrigin;
          double dist2Plane = v2Pt.Dot(basis.Normal);

          // Beyond the cutoff on the outward side, the plane distance is returned with false so
          // the caller ignores it.
          if ( dist2Plane > 0 && (dist2Plane*dist2Plane) > distSqrCutoff)
          {
            rDistance = dist2Plane;
            return false;
          }

          Vector3D vOrtho = v2Pt  - (dist2Plane * basis.Normal);  
          double distSqr = vOrtho.Dot(vOrtho);
          // The projection lands inside the disc, so the signed plane distance is the distance to
          // the cap.
          if (distSqr < radius*radius)
          {
            rDistance = dist2Plane;
            return true;
          }
          // Outside the disc, the nearest point is on the rim, and the distance combines the
          // radial overshoot with the height above the plane.
          double dist = Math.Sqrt(distSqr) - radius;
          rDistance = Math.Sqrt(dist*dist + dist2Plane*dist2Plane);
          return true;
        }
      }

      if (HasCapAt(capInd))
      {
        CmSurface surf = GetCapAt(capInd);

        if (surf != null)
        {
          bool retVal = surf.GetSignedDistanceToSurface(ref rPoint, out rDistance, distSqrCutoff);
          return retVal;
        }
      }
      return false;

    }

    /// <summary>
    /// Get a box bounded in all directions by its caps. 
    /// </summary>
    /// <param name="pBbox">Bounding box to fill.</param>
    /// <returns>True if succeed.</returns>
    protected virtual bool GetBoundingBoxOfCaps(out CmBbox3d pBbox)
    {
      // The cached box is returned by reference, not copied as the subclasses do.
      if (this._BoundingBox != null)
      {
        pBbox = this._BoundingBox;
        return true;
      }

      bool bSuccess = false;
      pBbox = CmBbox3d.CreateEmptyBox();
      CmBbox3d mergedBbox = CmBbox3d.CreateEmptyBox();

      for (int capInd = 0; capInd < 2; ++capInd)
      {
        if (!HasEllipticCapAt(capInd)) continue;
        
        CmSurface elliptCap = GetCapAt(capInd);

        if (elliptCap == null) continue;
        // When this fails, the out argument has still been reassigned, so pBbox may no longer be
        // the empty box.
        if (!elliptCap.GetBoundingBox(out pBbox)) continue;

        if (capInd == 0)
        {
          mergedBbox = pBbox;
          bSuccess = true;
        }
        else
        {
          // The cap 1 box is merged with the cap 0 box saved earlier; if only cap 1 is elliptic,
          // the box merged in is still empty.
          pBbox.Add(mergedBbox);
          bSuccess = true;
        }
      }

      // The cache is set only when a cap contributed, so later calls return true with this box.
      if (bSuccess) this._BoundingBox = pBbox;
      return bSuccess;
    }

    #region Helpers

    private static bool IsValidCapIndex(int capInd)
    {
      return (0 > capInd || capInd > 1) ? false : true;
    }

    #endregion

    #endregion

    #region Data

    private CapType _Cap0;
    private CapType _Cap1;

    #endregion
  }
}

/*
 * Pairs a geometric object with an integer id and with a tessellation set built from its geometry,
 * and uses that set for bounds, level-of-detail selection and picking. Ids come from a static
 * counter shared by all instances, and the version-2 stream constructor restores a saved id and
 * moves the counter past it. GetLods turns the camera's distance to the bounding box into a pixel
 * error and asks the tessellation set for matching levels. HitTest builds a pick cone from a
 * screen point and keeps the hit nearest the camera across those levels. ToStream writes the
 * object's DbName and the object, and for version 2 appends the id, which the version-2
 * constructor reads right after the object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SelviZa.CloudWorx.CoClass;
using SelviZa.CloudWorx.Interface;
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;
using SelviZa.CycloneModel.GeomFacet;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.UIFrameWork.Geometry
{
  [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
  public class CwGeometricObjInfo : ICwGeometricObjInfo
  {
    private static int NextEntityId = 1;

    public CwGeometricObjInfo(Stream stream)
    {
        CwGeometricObj entity = (CwGeometricObj)CwDbObject.FromStream(stream);

      // Generate id for new entity
      _EntityId = NextEntityId++;

      // Init Entity and TesselationSet
      _Entity = entity;
      _LodSet = CwTesselationSet.Create(entity.CmGeometry);
    }

    public CwGeometricObjInfo(Stream stream, int version)
    {
        CwGeometricObj entity = (CwGeometricObj)CwDbObject.FromStream(stream);

      // Version 2 stores the id after the object. Reading it and raising NextEntityId keeps later
      // new ids from colliding with restored ones; for example, restoring id 7 while the counter
      // is 3 sets the counter to 8.
      if (version == 2)
      {
        // The third argument leaves the stream open when the reader is disposed, so the caller can
        // keep reading from it.
        using (var binStream = new BinaryReader(stream, new System.Text.UTF8Encoding(), true))
        {
          _EntityId = binStream.ReadInt32();

          // Sync static member to have unique id after reading version 2
          NextEntityId = Math.Max(_EntityId + 1, NextEntityId);
        }
      }
      else
      {
        // Generate new id for new entity
        _EntityId = NextEntityId++;
      }

      // Init Entity and TesselationSet
      _Entity = entity;
      _LodSet = CwTesselationSet.Create(entity.CmGeometry);
    }

    public CwGeometricObjInfo(ICwGeometricObj entity)
    {
      // Generate id for new entity
      _EntityId = NextEntityId++;

      // Init Entity and TesselationSet
      _Entity = entity;

      // Throws InvalidCastException for any other ICwGeometricObj implementation.
      var ent = (CwGeometricObj)entity;
      _LodSet = CwTesselationSet.Create(ent.CmGeometry);
    }

    public int EntityId
    {
      get { return _EntityId; }
    }

    public CwBox3D BBox
    {
      get
      {
        var minCorner = _LodSet.BBox.MinCorner;
        var maxCorner = _LodSet.BBox.MaxCorner;
        return CwConvert.TOCW(minCorner, maxCorner);
      }
    }

    public ICwGeometricObj Entity
    {
      get { return _Entity; }
    }

    public ICwTesselationSet LodSet
    {
      get { return _LodSet; }
    }

    public IEnumerable<ICwTesselation> GetLods(ICwViewCamera camera, TessellationType flags)
    {
      // When no type is requested, surfaces default to mesh tessellations and everything else to
      // grids.
      if (flags == TessellationType.FT_None)
      {
        flags = _Entity is ICwSurface ? TessellationType.FT_Mesh : TessellationType.FT_Grid;
      }        

      CwBox3D box = BBox;

      Point3D camPnt = CwConvert.ToPoint3D(camera.CameraOrigin);
      Point3D entPnt = CwConvert.ToPoint3D(box.Center);

      // Distance from the camera to the bounding sphere of the box, clamped to 0 when the camera
      // is inside it. Example: a camera 10 from the centre with a diagonal of 4 gives 10 - 2 = 8.
      double dist = (camPnt - entPnt).Length;
      double diag = box.Diagonal / 2;
      dist = Math.Max(0.0, dist - diag);

      var cwViewCamera = (CwViewCamera)camera;
      double error = cwViewCamera.GetPixelError(dist);
      return _LodSet.GetLodsMatching(flags, error);
    }

    public bool HitTest(ICwViewCamera camera, TessellationType flags, int x, int y, int aperture, out Point3D hitPoint)
    {
      CwViewCamera cwViewCamera = (CwViewCamera)camera;
      var pnt = cwViewCamera.ScreenToPlane(x, y, CwConvert.ToPoint3D(cwViewCamera.Target), CwConvert.ToVector3D(cwViewCamera.ViewDir));

      // The orthographic case scales the pixel error at distance 0 by the aperture in pixels; the
      // perspective case passes the aperture to GetPixelError directly.
      var error = cwViewCamera.IsOrthographic ? cwViewCamera.GetPixelError(0.0) * aperture : cwViewCamera.GetPixelError(aperture);
      var v = cwViewCamera.IsOrthographic ? CwConvert.ToVector3D(cwViewCamera.ViewDir) : pnt - CwConvert.ToPoint3D(camera.CameraOrigin);
      var pt = camera.IsOrthographic ? pnt : CwConvert.ToPoint3D(camera.CameraOrigin);

      // Perspective cones start at the camera and point through the screen point on the target
      // plane; orthographic cones start at the world point under the pixel and follow the view
      // direction.
      CmPickCone pickCone;
      if (!cwViewCamera.IsOrthographic)
        pickCone = new CmPickCone(pt, v.UnitVector(), error, true);
      else
        pickCone = new CmPickCone(cwViewCamera.ScreenToWorld(x, y), v.UnitVector(), error, false);


      bool hit = false;
      hitPoint = new Point3D();
      foreach (ICwTesselation lod in GetLods(camera, flags))
      {
        Point3D hitCandidate;
        if (lod.HitTest(pickCone, out hitCandidate))
        {
          // The first hit is taken, and a later one replaces it only if it lies further back along
          // ViewDir, which means nearer the camera when ViewDir points away from it.
          if (!hit)
            hitPoint = hitCandidate;
          else if ((hitCandidate - hitPoint).Dot(CwConvert.ToVector3D(camera.ViewDir)) < 0)         
            hitPoint = hitCandidate;

          hit = true;
        }
      }

      // When nothing was hit, hitPoint is a default Point3D.
      return hit;
    }

    public void ToStream(Stream stream)
    {
      // UTF-8 without a byte-order mark that throws on invalid characters; the stream is left open
      // for the caller.
      using (var binStream = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true))
      {
        var ent = (CwGeometricObj)Entity;
        binStream.Write(ent.DbName);
        ent.WriteToStream(stream);
      }
    }

    public void ToStream(Stream stream, int version)
    {
      using (var binStream = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true))
      {
        var enty = (CwGeometricObj)Entity;
        binStream.Write(enty.DbName);
        enty.WriteToStream(stream);

        // Only version 2 appends the id, matching what the version-2 constructor reads.
        if (version == 2)
          binStream.Write(_EntityId);
      }
    }

    #region private methods/members

    private readonly int _EntityId;
    private readonly ICwGeometricObj _Entity;
    private readonly ICwTesselationSet _LodSet;

    #endregion

  }
}

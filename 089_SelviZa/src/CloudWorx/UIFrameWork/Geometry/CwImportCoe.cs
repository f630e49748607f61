/*
 * Reads geometry objects and named coordinate systems from a file through a CoeImport, exposes its
 * scale, translation and rotation directly, and closes it when disposed explicitly.
 */
using System;
using System.Collections.Generic;
using SelviZa.CloudWorx.Interface;
using SelviZa.CycloneModel.Geometry;
using SelviZa.CycloneModel.Geometry.Exchange;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.UIFrameWork.Geometry
{
  [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
  public class CwImportCoe : IDisposable
  {
    private readonly CoeImport _Importer;
    private bool _Disposed;

    public CwImportCoe(string fileName)
    {
      _Importer = new CoeImport(fileName);
    }

    public double Scale
    {
      get { return _Importer.Scale; }
      set { _Importer.Scale = value; }
    }

    public Vector3D Translation
    {
      get { return _Importer.Translation; }
      set { _Importer.Translation = value; }
    }

    public Quaternion Rotation
    {
      get { return _Importer.Rotation; }
      set { _Importer.Rotation = value; }
    }

    /// <summary>
    /// Evaluated lazily: each enumeration walks the importer again and wraps every object in a new
    /// CwGeometricObjInfo, which takes a fresh id from the shared counter. Objects without a
    /// tessellation set are skipped.
    /// </summary>
    public IEnumerable<CwGeometricObjInfo> Entities
    {
      get
      {
        foreach (CmGeometricObj geomObj in _Importer.Entities)
        {
          var geo = CoClass.CwGeometricObj.Create(geomObj);
          var entity = new CwGeometricObjInfo(geo);

          if (entity.LodSet != null) 
            yield return entity;
        }
      }
    }

    /// <summary>
    /// Builds a new manager on every access, copying each system's alias and pose. When several
    /// systems are flagged current, the last one wins, because each overwrites Current.
    /// </summary>
    public ICwUcsManager CoordinateSystems
    {
      get
      {
        var mgr = new CoClass.CwUcsManager(null);

        foreach (CoeNamedCoordinateSystems coordinateSystem in _Importer.CoordinateSystems)
        {
          var ucs = new CoClass.CwUcs();
          ucs.Name = coordinateSystem.Alias;
          ucs.Pose = new CwRigidTxf(CoClass.CwConvert.TOCW(coordinateSystem.Translation),
                                    CoClass.CwConvert.TOCW(coordinateSystem.Rotation));

          mgr.Add(ucs);

          if (coordinateSystem.IsCurrent)
            mgr.Current = mgr.Count - 1;
        }

        return mgr;
      }
    }


    protected void Close()
    {
      _Importer.Close();
    }


    #region IDisposable implementation
    ~CwImportCoe()
    {
      Dispose(false);
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Runs its body only once; the importer is closed only through Dispose, not when the finalizer
    /// calls in with false.
    /// </summary>
    protected virtual void Dispose(bool isDisposing)
    {
      if (_Disposed)
        return;
      _Disposed = true;

      if (isDisposing) Close();
    }
    #endregion
  }
}

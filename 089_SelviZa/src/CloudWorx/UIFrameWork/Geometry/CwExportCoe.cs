/*
 * Writes geometry objects to a file through a CoeExport, passing scale, translation and rotation
 * straight through to it, and closes it when disposed explicitly.
 */
using System;
using SelviZa.CloudWorx.Interface;
using SelviZa.CycloneModel.Geometry.Exchange;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.UIFrameWork.Geometry
{
  [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
  public class CwExportCoe : IDisposable
  {
    public CwExportCoe(string fileName)
    {
      _Exporter = new CoeExport(fileName, false);
    }

    public double Scale
    {
      get { return _Exporter.Scale; }
      set { _Exporter.Scale = value; }
    }

    public Vector3D Translation
    {
      get { return _Exporter.Translation; }
      set { _Exporter.Translation = value; }
    }

    public Quaternion Rotation
    {
      get { return _Exporter.Rotation; }
      set { _Exporter.Rotation = value; }
    }


    protected void Close()
    {
      _Exporter.Close();
    }

    /// <summary>
    /// Only instances of the concrete CwGeometricObj class with a non-null CmGeometry are added;
    /// anything else is skipped without an error.
    /// </summary>
    public void AddEntity(ICwGeometricObj geometricObj)
    {

      var geometry = geometricObj as CoClass.CwGeometricObj;
      if (geometry != null && geometry.CmGeometry != null)
        _Exporter.AddEntity(geometry.CmGeometry);
    }
    #region IDisposable implementation
    ~CwExportCoe()
    {
      Dispose(false);
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Runs its body only once. The exporter is closed only through Dispose, not when the finalizer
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

    private readonly CoeExport _Exporter;
    private bool _Disposed;

  }
}

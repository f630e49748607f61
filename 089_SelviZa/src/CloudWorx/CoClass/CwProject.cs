/*
 * Wraps a Cyclone point-cloud project (CmProject) behind the COM-visible ICwProject interface and
 * owns the managers for point sources, clippings, demolishes, layers, UCSes, preferences and color
 * mapping. The managers are serialized to a stream in a fixed order. After loading, or through
 * ApplyCyclone, their state is pushed into the Cyclone project, and ImportCyclone pulls it back
 * the other way. Nearly every geometry, picking and query member delegates to the Cyclone project
 * and throws NotImplementedException or returns a fallback once that project is null, as it is
 * after Close. The range getters share a reentry counter on the Cyclone project, and clip-change
 * notifications are batched by a nesting counter.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

using SelviZa.CycloneModel;
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;
using SelviZa.CloudWorx.Cyclone;
using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.Interface.Native;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.CoClass
{
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(ICwProject))]
  public class CwProject : CwDbObject, ICwProject, IDisposable, ICwProjectEx
  {
    public const string TheName = "CwProject";

    /// <summary>
    /// Dirty flag set by the ColorMapping and Preferences setters and by a successful
    /// ImportCyclone; within this class only a failed import clears it.
    /// </summary>
    bool _ContentsChanged;
    /// <summary>
    /// Format version taken from the stream on load; WriteToStream resets it to
    /// CurrentProjectVersion before writing.
    /// </summary>
    int _Version;

    CwPointSourceManager _PointSources;
    CwClippingManager _Clippings;
    CwDemolishManager _Demolishes;
    CwColorMapping _ColorMapping;
    CwPreferences _Preferences;
    CwLayerManager _Layers;
    CwUcsManager _UCSes;

    /// <summary>
    /// Last sink given to ProgressCallback; the wrapper handed to Cyclone is built around it.
    /// </summary>
    ICwProgressUpdaterSink _DefaultCallback = null;

    CmProject _CycloneProject = null;

    bool _Disposed = false;

    /// <summary>
    /// Version stamped by WriteToStream; streams below 3 carry no demolish section.
    /// </summary>
    private static int CurrentProjectVersion = 3;

    public CmProject CycloneProject
    {
      get
      {
        return _CycloneProject;
      }

      set
      {
        _CycloneProject = value;
      }
    }

    /// <summary>
    /// Becomes false once Close has disposed and cleared the Cyclone project, and most members
    /// below test it first.
    /// </summary>
    public bool IsCyclone
    {
      get
      {
        return _CycloneProject != null;
      }
    }

    public int Version
    {
      get
      {
        return _Version;
      }
    }

    /// <summary>
    /// A fresh project starts at the current version with new managers, each given this project as
    /// owner except the intensity color mapping. It also gets a new Cyclone project, so IsCyclone
    /// is true until Close.
    /// </summary>
    public CwProject()
      : base ()
    {
      _Version = CurrentProjectVersion;

      _PointSources = new CwPointSourceManager(this);
      _Clippings = new CwClippingManager(this);
      _Demolishes = new CwDemolishManager(this);
      _ColorMapping = new CwIntensityMapping();
      _Preferences = new CwPreferences(this);
      _Layers = new CwLayerManager(this);
      _UCSes = new CwUcsManager(this);

      _CycloneProject = new CmProject();
    }

    /// <summary>
    /// The finalizer path only marks the object disposed; Close, and with it the Cyclone project's
    /// Dispose, runs only through an explicit Dispose call.
    /// </summary>
    ~CwProject()
    {
      Dispose(false);
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Guarded by _Disposed, so a second Dispose, or the finalizer after an explicit Dispose, does
    /// nothing.
    /// </summary>
    protected virtual void Dispose (bool isDisposing)
    {
      if (_Disposed)
        return;

      _Disposed = true;
      if (isDisposing)
      {
        Close();
      }
    }

    public override string DbName
    {
      get
      {
        return TheName;
      }
    }

    /// <summary>
    /// Reads sections in the order WriteToStream writes them: version, point sources, clippings,
    /// color mapping, preferences, layers, UCSes and, from version 3, demolishes. The reader is
    /// opened with leaveOpen, so the stream stays usable for the nested FromStream calls that read
    /// from it.
    /// </summary>
    public override void ReadFromStream(Stream stream)
    {
      using (BinaryReader reader = new BinaryReader(stream, new System.Text.UTF8Encoding(), true))
      {
        _Version = reader.ReadInt32();

        _PointSources = (CwPointSourceManager)CwDbObject.FromStream(stream, this);
        _Clippings = (CwClippingManager)CwDbObject.FromStream(stream, this);
        _ColorMapping = (CwColorMapping)CwDbObject.FromStream(stream);
        _Preferences = (CwPreferences)CwDbObject.FromStream(stream, this);
        _Layers = (CwLayerManager)CwDbObject.FromStream(stream, this);
        _UCSes = (CwUcsManager)CwDbObject.FromStream(stream, this);

        // Streams older than version 3 have no demolish section, so the existing manager is
        // emptied instead of read.
        if (_Version < 3)
          _Demolishes.Clear();
        else
          _Demolishes = (CwDemolishManager)CwDbObject.FromStream(stream, this);
      }

      // The Cyclone project is rebuilt only when the first point source's connection string
      // resolves to a non-null database reference. The loaded manager state is then pushed into
      // that project through ApplyCyclone.
      if (_PointSources.Count > 0)
      {
        CwPointSource source = (CwPointSource)_PointSources[0];
        CmDbRef refCmPoints = CyCom.DbRefFromConnectionString(source.ConnectionString);
        if (!refCmPoints.IsNull)
        {
          _CycloneProject = new CmProject();
          ApplyCyclone();
        }
      }
    }

    /// <summary>
    /// Writes the current version rather than the one read. A project loaded from a version 2
    /// stream is therefore saved as version 3 with a demolish section, and Version then reports 3.
    /// </summary>
    public override void WriteToStream(Stream stream)
    {
      using (BinaryWriter writer = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true))
      {
        _Version = CurrentProjectVersion;
        writer.Write(_Version);

        CwDbObject.ToStream(stream, _PointSources); 
        CwDbObject.ToStream(stream, _Clippings);
        CwDbObject.ToStream(stream, _ColorMapping);
        CwDbObject.ToStream(stream, _Preferences) ;
        CwDbObject.ToStream(stream, _Layers);
        CwDbObject.ToStream(stream, _UCSes);

        if (_Version>=3)
          CwDbObject.ToStream(stream, _Demolishes);

        // A trailing marker string follows the last section; BinaryWriter writes it
        // length-prefixed in UTF-8.
        writer.Write("End.");
      }
    }

    public bool ContentsChanged
    {
      get
      {
        return _ContentsChanged;
      }
      set
      {
        _ContentsChanged = value;
      }
    }

    /// <summary>
    /// Disposes the Cyclone project and clears the reference even when Dispose throws, so IsCyclone
    /// is false afterwards and a repeated Close does nothing.
    /// </summary>
    public void Close()
    {
      if (IsCyclone)
      {
        try
        {
          _CycloneProject.Dispose();
          _CycloneProject = null;
        }
        catch (Exception)
        {
          _CycloneProject = null;
        }
      }
    }

    public ICwPointSourceManager PointSources
    {
      get
      {
        return _PointSources;
      }
    }

    public ICwClippingManager Clippings
    {
      get
      {
        return _Clippings;
      }
    }

    public ICwDemolishManager Demolishes
    {
      get
      {
        return _Demolishes;
      }
    }

    public ICwLayerManager Layers
    {
      get
      {
        return _Layers;
      }
    }

    public ICwUcsManager UCSes
    {
      get
      {
        return _UCSes;
      }
    }

    /// <summary>
    /// The getter hands out a clone, so edits to the returned object reach the project only when it
    /// is assigned back.
    /// </summary>
    public ICwColorMapping ColorMapping
    {
      get
      {
        return (ICwColorMapping)_ColorMapping.Clone();
      }
      set
      {
        ContentsChanged = true;
        // Null keeps the current mapping object but sets its mode to Unspecified. A non-null value
        // is cloned, so the caller's object stays separate from the project's.
        if (value!=null)
          _ColorMapping = (CwColorMapping)((CwColorMapping)value).Clone();
        else
          _ColorMapping.Mode = ColorMappingMode.Unspecified;
        if (IsCyclone)
          _ColorMapping.ApplyCyclone(_CycloneProject);
      }
    }

    public ICwPreferences Preferences
    {
      get
      {
        return (ICwPreferences)_Preferences.Clone();
      }
      // Stores a clone of the assigned preferences and pushes it to the Cyclone project when one
      // is open.
      set
      {
        ContentsChanged = true;
        _Preferences = (CwPreferences)((CwPreferences)value).Clone();
        if (IsCyclone)
          _Preferences.ApplyCyclone(_CycloneProject);
      }
    }

    /// <summary>
    /// Uses only the point view managers' boundary and returns an empty CwBox3D when none is
    /// reported.
    /// </summary>
    public CwBox3D StaticPointRange
    {
      get
      {
        if (IsCyclone)
        {
          // IncrementCmReentryCounting returns the new nesting depth. Only depth 1 computes a box
          // and a nested call gets an empty box; the finally block keeps the counter balanced even
          // when conversion throws.
          int n = CycloneProject.IncrementCmReentryCounting();
          try
          {
            if (n == 1)
            {
              CmBbox3d result;
              if (CycloneProject.PointViewManagers.GetBoundary(out result))
                return CwConvert.TOCW(result.MinCorner, result.MaxCorner);
              else
                return new CwBox3D();
            }
            else
            {
              return new CwBox3D();
            }
          }
          finally
          {
            CycloneProject.DecrementCmReentryCounting();
          }
        }
        else
        {
          throw (new NotImplementedException());
        }
      }
    }

    /// <summary>
    /// Prefers the point blocks' bounding box and falls back to the point view managers' boundary
    /// when that box is empty.
    /// </summary>
    public CwBox3D PointRange
    {
      get
      {
        if (IsCyclone)
        {
          int n = CycloneProject.IncrementCmReentryCounting();
          try
          {
            if (n == 1)
            {
              CmBbox3d result = CycloneProject.PointBlocks.Bbox;
              if (!result.IsEmpty)
                return CwConvert.TOCW(result.MinCorner, result.MaxCorner);
              if (CycloneProject.PointViewManagers.GetBoundary(out result))
                return CwConvert.TOCW(result.MinCorner, result.MaxCorner);
              else
                return new CwBox3D();
            }
            else
            {
              return new CwBox3D();
            }
          }
          finally
          {
            CycloneProject.DecrementCmReentryCounting();
          }
        }
        else
        {
          throw (new NotImplementedException());
        }
      }
    }

    /// <summary>
    /// Intersects the axis-aligned bounds of the enabled CwLimitBox clips in the active clipping
    /// group, skipping other clip kinds and disabled entries. For example, limit boxes spanning x
    /// 0..10 and x 5..20 give x 5..10. The loop stops once the intersection is empty. A
    /// default-constructed box is returned when there is no active group or no qualifying clip.
    /// </summary>
    CmBbox3d GetSimplifiedClippingBox()
    {
      ICwClippingGroup clips = _Clippings.ActiveClipping;
      if (clips == null || clips.Count == 0)
        return new CmBbox3d();
      CmBbox3d result = null;
      for (int i = 0; i < clips.Count; i ++)
      {
        if (! clips.GetEnable(i))
          continue;
        if (!(clips[i] is CwLimitBox))
          continue;
        CmBbox3d bbox = new CmBbox3d();
        CwLimitBox limitBox = (clips[i] as CwLimitBox);
        // One corner per BoxCornerMask value 0 to 7, so a rotated limit box is enclosed by its
        // full axis-aligned extent.
        for (int j = 0; j < 8; j ++)
          bbox.Add(CwConvert.ToPoint3D(limitBox.GetCorner((BoxCornerMask)j)));
        if (result == null)
          result = bbox;
        else
          result.Intersect(bbox);
        if (result.IsEmpty)
          break;
      }
      return result == null ? new CmBbox3d() : result;
    }

    /// <summary>
    /// Uses the point blocks' Vbox when it is set. Otherwise it takes the Bbox or, failing that,
    /// the view managers' boundary, and clips it to GetSimplifiedClippingBox. When only one of the
    /// data box and the clip box is non-empty, that one is returned unchanged.
    /// </summary>
    public CwBox3D PointVisualRange
    {
      get
      {
        if (IsCyclone)
        {
          int n = CycloneProject.IncrementCmReentryCounting();
          try
          {
            if (n == 1)
            {
              CmBbox3d result = CycloneProject.PointBlocks.Vbox;
              if (!result.IsEmpty)
                return CwConvert.TOCW(result.MinCorner, result.MaxCorner);
              result = CycloneProject.PointBlocks.Bbox;
              // GetBoundary's return value is not used here; the IsEmpty check below decides which
              // box is used.
              if (result.IsEmpty)
                CycloneProject.PointViewManagers.GetBoundary(out result);
              CmBbox3d clipBox = GetSimplifiedClippingBox();
              if (result.IsEmpty)
                return CwConvert.TOCW(clipBox.MinCorner, clipBox.MaxCorner);
              if (clipBox.IsEmpty)
                return CwConvert.TOCW(result.MinCorner, result.MaxCorner);
              result.Intersect(clipBox);
              return CwConvert.TOCW(result.MinCorner, result.MaxCorner);
            }
            else
            {
              return new CwBox3D();
            }
          }
          finally
          {
            CycloneProject.DecrementCmReentryCounting();
          }
        }
        else
        {
          throw (new NotImplementedException());
        }
      }
    }

    /// <summary>
    /// Same fallback chain as PointVisualRange, with the point blocks' Cbox tried first.
    /// </summary>
    public CwBox3D CompactVisualRange
    {
      get
      {
        if (IsCyclone)
        {
          int n = CycloneProject.IncrementCmReentryCounting();
          try
          {
            if (n == 1)
            {
              CmBbox3d result = CycloneProject.PointBlocks.Cbox;
              if (!result.IsEmpty)
                return CwConvert.TOCW(result.MinCorner, result.MaxCorner);
              result = CycloneProject.PointBlocks.Vbox;
              if (!result.IsEmpty)
                return CwConvert.TOCW(result.MinCorner, result.MaxCorner);
              result = CycloneProject.PointBlocks.Bbox;
              if (result.IsEmpty)
                CycloneProject.PointViewManagers.GetBoundary(out result);
              CmBbox3d clipBox = GetSimplifiedClippingBox();
              if (result.IsEmpty)
                return CwConvert.TOCW(clipBox.MinCorner, clipBox.MaxCorner);
              if (clipBox.IsEmpty)
                return CwConvert.TOCW(result.MinCorner, result.MaxCorner);
              result.Intersect(clipBox);
              return CwConvert.TOCW(result.MinCorner, result.MaxCorner);
            }
            else
            {
              return new CwBox3D();
            }
          }
          finally
          {
            CycloneProject.DecrementCmReentryCounting();
          }
        }
        else
        {
          throw (new NotImplementedException());
        }
      }
    }

    /// <summary>
    /// True only when point blocks exist and their Vbox is non-empty.
    /// </summary>
    public bool HasVisualPoints
    {
      get
      {
        if (IsCyclone)
        {
          if (CycloneProject.PointBlocks.Count == 0)
            return false;
          if (CycloneProject.PointBlocks.Vbox.IsEmpty)
            return false;
          return true;
        }
        else
        {
          throw (new NotImplementedException());
        }
      }
    }

    public bool HidePoints
    {
      get
      {
        if (IsCyclone)
        {
          return CycloneProject.ViewAttributes.HidePoints;
        }
        else
        {
          throw (new NotImplementedException());
        }
      }
      // Without a Cyclone project the setter does nothing, while the getter throws.
      set
      {
        if (IsCyclone)
        {
          CycloneProject.ViewAttributes.HidePoints = value;
        }
      }
    }

    public bool CanPickPoints
    {
      get
      {
        if (IsCyclone)
        {
          return CycloneProject.ViewAttributes.CanPickPoints;
        }
        else
        {
          throw (new NotImplementedException());
        }
      }
      set
      {
        if (IsCyclone)
        {
          CycloneProject.ViewAttributes.CanPickPoints = value;
        }
      }
    }

    /// <summary>
    /// Returns 1.0 when no point source is loaded; otherwise it takes the first source's scale and
    /// does not consult later sources.
    /// </summary>
    public double Scale
    {
      get
      {
        return _PointSources.Count == 0 ? 1.0 : _PointSources[0].Scale;
      }
    }


    public CwDouble2D IntensityRange
    {
      get
      {
        if (IsCyclone)
        {
          SelviZa.LinearAlgebra.Vector2D result = CycloneProject.IntensityRange;
          return CwConvert.TOCW(result);
        }
        else
        {
          throw (new NotImplementedException());
        }
      }
    }

    /// <summary>
    /// Converts the ray into Cyclone types, lets the point blocks fill a new pick record and wraps
    /// it. The record is returned in whatever state PickPoint leaves it.
    /// </summary>
    public ICwPointRecord PickPointWithRay(ICwPickRay pickRay)
    {
      if (IsCyclone)
      {
        Point3D origin = CwConvert.ToPoint3D(pickRay.PickOrigin);
        Vector3D direction = CwConvert.ToVector3D(pickRay.PickDirection);
        double tolerance = pickRay.Aperture;   
        bool perspective = pickRay.IsPerspective;
        CmPickRecord pickRecord = new CmPickRecord();
        CycloneProject.PointBlocks.PickPoint(origin, direction, 
          tolerance, perspective, pickRecord);
        return new CwPointRecord(pickRecord);
      }
      else
      {
        throw (new NotImplementedException());
      }
    }

    public ICwPointRecord PickPointNearSeed(CwDouble3D point, double pickTolerance)
    {
      if (IsCyclone)
      {
        CmPickRecord pickRecord = new CmPickRecord();
        CycloneProject.PointBlocks.PickPointNear(CwConvert.ToPoint3D(point), 
          pickTolerance, pickRecord);
        return new CwPointRecord(pickRecord);
      }
      else
      {
        throw (new NotImplementedException());
      }
    }

    /// <summary>
    /// Surface picking reuses the plain ray pick.
    /// </summary>
    public ICwPointRecord PickPointOnSurfaceWithRay(ICwPickRay pickRay)
    {
      return PickPointWithRay(pickRay);
    }

    public ICwQueryConstraint CreateQuery()
    {
      return new CwQueryConstraint(this);
    }

    /// <summary>
    /// The static-query enumerator is used only when Cyclone supports static queries and the filter
    /// is not cache-only; otherwise the cache-based enumerator is used. The filter must be a
    /// CwQueryConstraint, since it is cast.
    /// </summary>
    public ICwPointEnumerable QueryPoints(ICwQueryConstraint filter)
    {
      if (IsCyclone)
      {
        if (CmCycloneCom.SupportStaticQuery && !filter.CacheOnly)
          return new CwQueryPointEnumerable(this, (CwQueryConstraint)filter);
        else
          return new CwPointEnumerable(this, (CwQueryConstraint)filter);
      }
      else
      {
        throw (new NotImplementedException());
      }
    }

    /// <summary>
    /// Maps Cyclone's bit flags to PropertyMask: 1 is Point, 2 is Intensity, 4 is Color, and 8 is
    /// Normal only when static queries are supported. For example, flags 7 give
    /// Point|Intensity|Color, and flags 15 give the same when static queries are unsupported.
    /// </summary>
    public PropertyMask GetPropertyTypes()
    {
      if (IsCyclone)
      {
        int flags = CycloneProject.PropertyTypes;
        PropertyMask queryTypes = (PropertyMask)0;
        if ((flags & 1) != 0)
          queryTypes |= PropertyMask.Point;
        if ((flags & 2) != 0)
          queryTypes |= PropertyMask.Intensity;
        if ((flags & 4) != 0)
          queryTypes |= PropertyMask.Color;
        if (CmCycloneCom.SupportStaticQuery)
          if ((flags & 8) != 0)
            queryTypes |= PropertyMask.Normal;
        return queryTypes;
      }
      else
      {
        throw (new NotImplementedException());
      }
    }

    public ICwPointBinaryEnumerator QueryProperties(
      ICwQueryConstraint filter, PropertyMask properties)
    {
      if (IsCyclone)
      {
        // Point coordinates are always added to the requested mask, so a request for Color alone
        // becomes Point|Color.
        properties |= PropertyMask.Point;
        if (CmCycloneCom.SupportStaticQuery && !filter.CacheOnly)
          return new CwQueryPointBinaryEnumerator(this, (CwQueryConstraint)filter, properties);
        else
          return new CwPointBinaryEnumerator(this, (CwQueryConstraint)filter, properties);
      }
      else
      {
        throw (new NotImplementedException());
      }
    }

    public ICwScanWorldEnumerable EnumerateScanWorlds()
    {
      return new CwScanWorldEnumerable(this);
    }

    public ICwUnifiedPointCloudEnumerable EnumerateUnifiedPointClouds()
    {
      return new CwUnifiedPointCloudEnumerable(this);
    }

    /// <summary>
    /// Write-only. A non-null sink is wrapped for the Cyclone project, and null detaches the
    /// Cyclone callback.
    /// </summary>
    public ICwProgressUpdaterSink ProgressCallback
    {
      set
      {
        if (value!=null)
        {
          _DefaultCallback = value;
          if (IsCyclone)
            _CycloneProject.ProgressUpdaterCb = new CwProgressUpdaterSink(_DefaultCallback);
        }
        else
        {
          _DefaultCallback = null;
          if (IsCyclone)
            _CycloneProject.ProgressUpdaterCb = null;
        }
      }
    }

    public bool Disposed
    {
      get
      {
        return _Disposed;
      }
    }

    /// <summary>
    /// Nesting depth of BeginClipChange calls; while it is above zero, OnClipChange only records
    /// that a change happened.
    /// </summary>
    int _SuppressApplying = 0;
    /// <summary>
    /// Set by a suppressed OnClipChange and reset by the outermost BeginClipChange.
    /// </summary>
    bool _ClipChanged;

    /// <summary>
    /// Opens a batch. Calls nest, and only the outermost one clears the pending flag.
    /// </summary>
    internal void BeginClipChange()
    {
      if (_SuppressApplying == 0)
        _ClipChanged=false;
      _SuppressApplying ++;
    }

    /// <summary>
    /// Closes a batch, and when the outermost batch closes with a recorded change the clipping is
    /// applied once. Example: Begin, Begin, OnClipChange, OnClipChange, End, End applies once, at
    /// the second End. An End with no open batch is ignored.
    /// </summary>
    internal void EndClipChange()
    {
      if (_SuppressApplying > 0)
      {
        _SuppressApplying --;
        if (_SuppressApplying == 0)
          if (_ClipChanged)
            OnClipChange();
      }
    }

    /// <summary>
    /// Applies clipping to the Cyclone project right away unless a batch is open.
    /// </summary>
    internal void OnClipChange()
    {
      if (_SuppressApplying > 0)
      {
        _ClipChanged = true;
        return;
      }
      if (IsCyclone)
      {
        _CycloneProject.ApplyClippingOnClipChange();
      }
    }

    /// <summary>
    /// Pulls state from the Cyclone project into each manager and marks the project changed. If any
    /// step throws, the error is logged and ContentsChanged is set false, while managers imported
    /// before the failure keep their new state.
    /// </summary>
    internal void ImportCyclone()
    {
      if (!IsCyclone)
        return;
      try
      {
        _PointSources.ImportCyclone(_CycloneProject);
        _Preferences.ImportCyclone(_CycloneProject);
        _ColorMapping.ImportCyclone(_CycloneProject);
        _Layers.ImportCyclone(_CycloneProject);
        _UCSes.ImportCyclone(_CycloneProject);
        _Clippings.ImportCyclone(_CycloneProject);
        ContentsChanged = true;
      }
      catch (Exception ex)
      {
        CwLog.WriteLine("Exception in CwProject.ImportCyclone.\n{0}", ex.ToString());
        ContentsChanged = false;
      }
    }

    /// <summary>
    /// Pushes manager state into the Cyclone project. Clippings and demolishes are applied inside
    /// one clip-change batch, so the Cyclone clipping is applied at most once for both, before
    /// PostOpenMasterView; layers are applied after it.
    /// </summary>
    internal void ApplyCyclone()
    {
      if (!IsCyclone)
        return;
      _PointSources.ApplyCyclone(_CycloneProject);
      _Preferences.ApplyCyclone(_CycloneProject);
      _ColorMapping.ApplyCyclone(_CycloneProject);
      BeginClipChange();
      _Clippings.ApplyCyclone(_CycloneProject);
      _Demolishes.ApplyCyclone(_CycloneProject);
      EndClipChange();
      _CycloneProject.PostOpenMasterView();
      _Layers.ApplyCyclone(_CycloneProject);
    }

    /// <summary>
    /// Per-instance counter starting at 1. WriteToStream does not store it, so each new instance
    /// starts again from 1.
    /// </summary>
    private int _NextUniqueId = 1;

    public int GetNextUniqueId()
    {
      // Post-increment: the first call returns 1 and the second returns 2.
      return _NextUniqueId++ ;
    }

    /// <summary>
    /// An empty array clears the highlight points and leaves the previous point size and color.
    /// Otherwise each point is converted, and the size and color are set after the points.
    /// </summary>
    public void SetExternalPoints(CwDouble3D[] points, int pointSize, CwRGBA color)
    {
      if (IsCyclone)
      {
        int num = points.Length;
        if (num == 0)
        {
          CycloneProject.HilitPoints.SetPoints((Point3D[])null);
        }
        else
        {
          Point3D[] cmPoints = new Point3D[num];
          for (int i = 0; i < num; i++)
            cmPoints[i] = CwConvert.ToPoint3D(points[i]);
          CycloneProject.HilitPoints.SetPoints(cmPoints);
          CycloneProject.HilitPoints.PointSize = pointSize;
          CycloneProject.HilitPoints.Color = CwConvert.FromCwRGBA(color);
        }
      }
    }

    /// <summary>
    /// Like SetExternalPoints, but hands the caller's unmanaged buffer and count straight to
    /// Cyclone, so the buffer must stay valid for the length of the call.
    /// </summary>
    public unsafe void SetExternalPoints2(int numPoint, double* points, int pointSize, CwRGBA color)
    {
      if (IsCyclone)
      {
        if (numPoint == 0)
        {
          CycloneProject.HilitPoints.SetPoints((Point3D[])null);
        }
        else
        {
          CycloneProject.HilitPoints.SetPoints(numPoint, points);
          CycloneProject.HilitPoints.PointSize = pointSize;
          CycloneProject.HilitPoints.Color = CwConvert.FromCwRGBA(color);
        }
      }
    }

    public bool ContainsPceClouds()
    {
      if (IsCyclone)
        return _CycloneProject.HasPceBlocks;
      return true;
    }

    public bool ContainsImpClouds()
    {
      if (IsCyclone)
        return _CycloneProject.HasImpBlocks;
      return false;
    }

    /// <summary>
    /// Returns false when no Cyclone project is open, when the scan is not a CwScan, or when its
    /// reference is not found among the scan worlds; otherwise it returns Cyclone's result.
    /// </summary>
    public bool SetScanVisible(ICwScan scan, bool visible)
    {
      if (IsCyclone)
      {
        CwScan cwScan = scan as CwScan;
        if (cwScan == null)
          return false;
        int index = _CycloneProject.ScanWorlds.FindScan(cwScan.ScanRef);
        if (index < 0)
          return false;
        return _CycloneProject.ScanWorlds.SetScanVisible(index, visible);
      }
      return false;
    }

    /// <summary>
    /// Same lookup-then-set pattern as SetScanVisible, keyed by the point cloud's reference.
    /// </summary>
    public bool SetPointBaseVisible(ICwPointCloud pointCloud, bool visible)
    {
      if (IsCyclone)
      {
        CwPointCloud cwPC = pointCloud as CwPointCloud;
        if (cwPC == null)
          return false;
        int index = _CycloneProject.ScanWorlds.FindPointBase(cwPC.PointCloudRef);
        if (index < 0)
          return false;
        return _CycloneProject.ScanWorlds.SetPointBaseVisible(index, visible);
      }
      return false;
    }

    public void SelectScanWorlds(int[] selection)
    {
      if (IsCyclone)
        _CycloneProject.ScanWorlds.Select(selection);
    }

    /// <summary>
    /// Counts from the point blocks as an int, whereas GetPointCount reads the point clouds as a
    /// long.
    /// </summary>
    public int GetNumPoints()
    {
      if (IsCyclone)
        return _CycloneProject.PointBlocks.GetNumPoints();
      else
        return 0;
    }

    public int GetNumVisiblePoints()
    {
      if (IsCyclone)
        return _CycloneProject.PointBlocks.GetNumVisiblePoints();
      else
        return 0;
    }

    public long GetPointCount()
    {
      if (IsCyclone)
        return _CycloneProject.PointClouds.GetPointCount();
      return 0;
    }

    public bool HasIntensity()
    {
      if (IsCyclone)
        return _CycloneProject.PointClouds.HasIntensities();
      return false;
    }

    public bool HasColor()
    {
      if (IsCyclone)
        return _CycloneProject.PointClouds.HasColors();
      return false;
    }
  }
}

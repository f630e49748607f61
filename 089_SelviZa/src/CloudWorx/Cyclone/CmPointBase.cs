using System;
using SelviZa.CloudWorx.Cyclone.Com;

namespace SelviZa.CloudWorx.Cyclone
{
  /// <summary>
  /// A point base of the model space (a point cloud, or a unified point cloud), as the scan worlds
  /// list it: its reference, the scan it comes from, its name, point count and state.
  /// </summary>
  public class CmPointBase : ICmPointBase, ICmSortable
  {
    public enum EGeometryType
    {
      PointCloud = 0,
      UnifiedPointCloud = 1
    }

    private readonly CmDbRef _Ref;
    private readonly CmDbRef _ScanRef;
    private readonly string _Name;
    private readonly long _PointCount;

    public CmPointBase(CmDbRef pointBaseRef, CmDbRef scanRef, string name, long pointCount, bool isPopulated, int isSelected)
    {
      _Ref = pointBaseRef;
      _ScanRef = scanRef;
      _Name = name;
      _PointCount = pointCount;
      IsPopulated = isPopulated;
      IsVisible = isSelected != 0;
    }

    public CmDbRef Ref { get { return _Ref; } }

    public CmDbRef ScanRef { get { return _ScanRef; } }

    public string Name { get { return _Name; } }

    public long PointCount { get { return _PointCount; } }

    /// <summary>
    /// A unified point cloud is a point set of the unified (Pce) class.
    /// </summary>
    public int Type
    {
      get { return (int)(_Ref.ClsId == DbClasses.StaticVideoObjectPointSet ? EGeometryType.UnifiedPointCloud : EGeometryType.PointCloud); }
    }

    public bool IsPopulated { get; set; }

    public bool IsVisible { get; set; }

    public IComparable Key { get { return _Ref; } }
  }
}

using System;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Pcl.Shapes;

namespace Alrinor.Sprout.Pcl.Contracts
{
  /// <summary>
  /// A point cloud revision: an ordered list of slices with their bounds, attribute ranges and
  /// placement. Implemented by <see cref="PointCloudRevision"/> and by <see cref="PointCloud"/>,
  /// which answers through its current revision.
  /// </summary>
  public interface IPointCloudRevision
  {
    string Id { get; }

    AxisAlignedBox BoundingBox { get; }

    AxisAlignedBox RawBoundingBox { get; }

    Matrix4D Transform { get; set; }

    Matrix4D RawTransform { get; }

    Matrix4D RawTransformInverse { get; }

    bool HasColor { get; }

    bool HasIntensity { get; }

    bool HasSnr { get; }

    bool HasGridIndex { get; }

    PointCloudSourceFormat SourceFormat { get; }

    double MinIntensity { get; }

    double MaxIntensity { get; }

    double MinSnr { get; }

    double MaxSnr { get; }

    Color? MinColor { get; }

    Color? MaxColor { get; }

    int? MinColumnIndex { get; }

    int? MaxColumnIndex { get; }

    int? MinRowIndex { get; }

    int? MaxRowIndex { get; }

    int? ColumnCount { get; }

    int? RowCount { get; }

    long PointCount { get; }

    int SliceCount { get; }

    long TotalMemory { get; }

    IList<PointCloudSlice> Slices { get; }

    PointCloudColorSchema ColorSchema { get; }

    void AddSlice(PointCloudSlice slice);

    List<byte[]> DetachSlices();
  }
}

using System;

using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;

namespace Alrinor.Sprout.Pcl
{
  /// <summary>
  /// The point cloud creation data.
  /// </summary>
  public class PointCloudCreationData
  {
    /// <summary>
    /// The attribute flags.
    /// </summary>
    public PointCloudFlags Flags;

    /// <summary>
    /// The source format.
    /// </summary>
    public PointCloudSourceFormat SourceFormat;

    /// <summary>
    /// The bounding box.
    /// </summary>
    public AxisAlignedBox BoundingBox;

    /// <summary>
    /// The transform
    /// </summary>
    public Matrix4D Transform;

    /// <summary>
    /// The minimal intensity.
    /// </summary>
    public double MinIntensity;

    /// <summary>
    /// The maximal intensity.
    /// </summary>
    public double MaxIntensity;

    /// <summary>
    /// The minimal SNR.
    /// </summary>
    public double MinSnr;

    /// <summary>
    /// The maximal SNR.
    /// </summary>
    public double MaxSnr;

    /// <summary>
    /// The minimum color.
    /// </summary>
    public Color? MinColor;

    /// <summary>
    /// The maximum color.
    /// </summary>
    public Color? MaxColor;

    /// <summary>
    /// The minimal row index.
    /// </summary>
    public int? MinRowIndex;

    /// <summary>
    /// The maximal row index.
    /// </summary>
    public int? MaxRowIndex;

    /// <summary>
    /// The minimal column index.
    /// </summary>
    public int? MinColumnIndex;

    /// <summary>
    /// The maximal column index.
    /// </summary>
    public int? MaxColumnIndex;

    /// <summary>
    /// Initializes a new instance of the <see cref="PointCloudCreationData" /> class.
    /// </summary>
    public PointCloudCreationData()
    {
      // The nullable colour and row and column fields start as null, meaning no value was given.
      this.Flags = PointCloudFlags.None;
      this.SourceFormat = PointCloudSourceFormat.Undefined;
      // This stays undefined until real bounds are set.
      this.BoundingBox = AxisAlignedBox.UndefinedBox;
      // Identity means the points are used without transformation.
      this.Transform = Matrix4D.Identity;
      // NaN means the range is not known. Test with double.IsNaN, because NaN compares unequal to
      // everything, itself included.
      this.MinIntensity = double.NaN;
      this.MaxIntensity = double.NaN;
      this.MinSnr = double.NaN;
      this.MaxSnr = double.NaN;
    }
  }
}

using System;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Pcl.Shapes
{
  /// <summary>
  /// Base of the point-cloud shapes. They implement the two abstract <see cref="Shape"/> Transform
  /// members under the name ShapeTransform (their own Transform is the placement matrix), and the
  /// Transform overrides here forward to them.
  /// </summary>
  [Serializable]
  public abstract class PointCloudShape : Shape
  {
    protected PointCloudShape(DimensionKind dimension)
      : base(dimension)
    {
    }

    public sealed override bool Transform(IShapeTransform shapeTransform, TransformationContext context)
    {
      return ShapeTransform(shapeTransform, context);
    }

    public sealed override void Transform(ref Matrix4D transform, TransformationContext context)
    {
      ShapeTransform(ref transform, context);
    }

    public abstract bool ShapeTransform(IShapeTransform shapeTransform, TransformationContext context);

    public abstract void ShapeTransform(ref Matrix4D transform, TransformationContext context);
  }
}

namespace Alrinor.Sprout.Geometry.Shapes
{
  using System;
  using System.Collections.Generic;
  using Alrinor.Sprout.Geometry.Contracts;
  using Alrinor.Sprout.Math;

  /// <summary>
  /// Represents a well-defined face in the xy-plane
  /// </summary>
  [Serializable]
  public abstract class PlaneFace : PlaneShape, IFace
  {
    /// <summary>
    /// A common base for all boundary faces
    /// </summary>
    /// <param name="dimension">The dimension</param>
    protected PlaneFace(DimensionKind dimension)
      : base(dimension)
    {
    }

    /// <summary>
    /// Gets the face kind
    /// </summary>
    /// <returns></returns>
    public FaceKind GetFaceKind()
    {
      // Every face derived from this base reports Undefined here, because the method is not
      // virtual and so derived faces cannot supply a more specific kind through it. Callers that
      // need to tell faces apart must use the concrete type instead.
      return FaceKind.Undefined;
    }

    /// <summary>
    /// Get a list of face boundaries
    /// </summary>
    public abstract IEnumerable<IBoundary> GetBoundaries();

    /// <summary>
    /// Returns the computed 3D <see cref="Triangle"/>s of the face.
    /// </summary>
    /// <returns></returns>
    public abstract IEnumerable<Triangle> GetTriangles();

    /// <summary>
    /// Get the area
    /// </summary>
    public abstract double GetArea();

    /// <summary>
    /// Get the area with the given dimension
    /// </summary>
    public abstract double GetArea(DimensionKind dimensionKind);

    /// <summary>
    /// Get the perimeter
    /// </summary>
    public abstract double GetPerimeter();

    /// <summary>
    /// Get the perimeter with the given dimension
    /// </summary>
    public abstract double GetPerimeter(DimensionKind dimensionKind);
  }
}

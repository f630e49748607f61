namespace Alrinor.Sprout.Geometry.Contracts
{
    using Alrinor.Sprout.Math;

    /// <summary>
    /// A shape lying in a plane.
    /// </summary>
    public interface IPlaneShape : IShape, IContainsNormal
    {
        Vector3D Normal { get; }
    }
}

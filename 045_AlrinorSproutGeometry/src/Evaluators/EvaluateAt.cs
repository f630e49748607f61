namespace Alrinor.Sprout.Geometry.Evaluators
{
    using Alrinor.Sprout.Math;

    /// <summary>
    /// Evaluates a curve at a position along it.
    /// </summary>
    internal delegate void EvaluateAt(double position, out Vector3D point);
}

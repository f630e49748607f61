namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;

    /// <summary>
    /// Interface describing a way to find intersections that is used in cameras.
    /// </summary>
    public interface IIntersectionProvider
    {
		/// <summary>
		/// Gets the bounding box.
		/// </summary>
		AxisAlignedBox BoundingBox { get; }

		/// <summary>
		/// Gets the lookat point.
		/// </summary>
		/// <param name="ray">The ray.</param>
		/// <param name="tolerance">The tolerance.</param>
		/// <returns>A point if it succeeds otherwise null.</returns>
        Vector3D? GetLookAtPoint(Ray3 ray, double tolerance);

		/// <summary>
		/// Reverses the draw transformation.
		/// </summary>
		/// <param name="vector">The vector.</param>
		void ReverseDrawTransformation(ref Vector3D vector);

		/// <summary>
		/// Reverses the draw transformation.
		/// </summary>
		/// <param name="ray">The ray.</param>
		void ReverseDrawTransformation(ref Ray3 ray);
    }
}

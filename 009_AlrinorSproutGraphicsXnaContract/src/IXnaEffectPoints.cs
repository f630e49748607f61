namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
  using SharpDX;

	/// <summary>
	/// Interface describing the properties and methods of a Xna points effect.
	/// </summary>
	public interface IXnaEffectPoints
	{
        /// <summary>
        /// Gets or sets the clip planes.
        /// </summary>
        /// <value>
        /// The clip planes.
        /// </value>
        Vector4[] ClipPlanes { get; set; }

        /// <summary>
        /// Gets or sets the size of the point.
        /// </summary>
        /// <value>
        /// The size of the point.
        /// </value>
        float PointSize { get; set; }

        /// <summary>
        /// Gets or sets the point transform.
        /// </summary>
        /// <value>
        /// The point transform.
        /// </value>
        Matrix PointTransform { get; set; }
	}
}

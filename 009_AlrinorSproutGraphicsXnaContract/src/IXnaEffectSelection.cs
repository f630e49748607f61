namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
  using SharpDX;

	/// <summary>
	/// Interface describing the properties and methods of a Xna selection effect.
	/// </summary>
	public interface IXnaEffectSelection
	{
        /// <summary>
        /// Gets or sets the color of the selection.
        /// </summary>
        /// <value>
        /// The color of the selection.
        /// </value>
        Vector4 SelectionColor { get; set; }

        /// <summary>
        /// Gets or sets the selection kind.
        /// </summary>
        /// <value>
        /// The selection kind.
        /// </value>
        SelectionKind SelectionKind { get; set; }

        /// <summary>
        /// Gets or sets the selection max.
        /// </summary>
        /// <value>
        /// The selection max.
        /// </value>
        Vector2 SelectionMax { get; set; }

        /// <summary>
        /// Gets or sets the selection min.
        /// </summary>
        /// <value>
        /// The selection min.
        /// </value>
        Vector2 SelectionMin { get; set; }

        /// <summary>
        /// Gets or sets the selection polygon.
        /// </summary>
        /// <value>
        /// The selection polygon.
        /// </value>
        Vector2[] SelectionPolygon { get; set; }

        /// <summary>
        /// Gets or sets the selection world view proj.
        /// </summary>
        /// <value>
        /// The selection world view proj.
        /// </value>
        Matrix SelectionWorldViewProj { get; set; }
	}
}

namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
	/// <summary>
	/// Describes the projection type of the viewport.
	/// </summary>
    public enum ProjectionType
    {
		/// <summary>
		/// Orthometric view.
		/// </summary>
        Orthometric,

		/// <summary>
		/// Perspective view.
		/// </summary>
		Perspective,

		Orthographic = Orthometric
    }
}

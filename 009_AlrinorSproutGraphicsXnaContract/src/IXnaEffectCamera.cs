namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
  using SharpDX;
  using SharpDX.Toolkit.Graphics;

	/// <summary>
	/// Interface describing the properties of a Xna effect camera.
	/// </summary>
	public interface IXnaEffectCamera : IEffectMatrices
	{
        /// <summary>
        /// Gets or sets a value indicating whether [is visible2 d].
        /// </summary>
        /// <value>
        /// <c>true</c> if [is visible2 d]; otherwise, <c>false</c>.
        /// </value>
        bool IsVisible2D { get; set; }

		/// <summary>
		/// Gets or sets the depth offset.
		/// </summary>
		/// <value>
		/// The depth offset.
		/// </value>
		float DepthOffset { get; set; }

		/// <summary>
		/// Gets or sets the look at.
		/// </summary>
		/// <value>
		/// The look at.
		/// </value>
		Vector3 LookAt { get; set; }
	}
}

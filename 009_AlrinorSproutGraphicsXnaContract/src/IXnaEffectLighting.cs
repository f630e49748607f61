namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
  using SharpDX;

	/// <summary>
	/// Interface describing the properties and methods of a Xna lighting effect.
	/// </summary>
	public interface IXnaEffectLighting
	{
		/// <summary>
		/// Gets or sets the color of the ambient light.
		/// </summary>
		/// <value>
		/// The color of the ambient light.
		/// </value>
		Vector3 AmbientLightColor { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [lighting enabled].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [lighting enabled]; otherwise, <c>false</c>.
        /// </value>
        bool LightingEnabled { get; set; }

		/// <summary>
		/// Gets or sets the light intensities.
		/// </summary>
		/// <value>
		/// The light intensities.
		/// </value>
		Vector4 LightIntensities { get; set; }
		
		/// <summary>
		/// Gets or sets the light intensity.
		/// </summary>
		/// <value>
		/// The light intensity.
		/// </value>
		float LightIntensity { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [prefer per pixel lighting].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [prefer per pixel lighting]; otherwise, <c>false</c>.
        /// </value>
        bool PreferPerPixelLighting { get; set; }
	}
}

namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
  using SharpDX;

	/// <summary>
	/// Interface describing the properties and methods of a Xna rendering effect.
	/// </summary>
	public interface IXnaEffectMaterial
	{
		/// <summary>
		/// Gets or sets the alpha.
		/// </summary>
		/// <value>
		/// The alpha.
		/// </value>
		float Alpha { get; set; }

		/// <summary>
		/// Gets or sets the color of the diffuse.
		/// </summary>
		/// <value>
		/// The color of the diffuse.
		/// </value>
		Vector3 DiffuseColor { get; set; }

		/// <summary>
		/// Gets or sets the color of the emissive.
		/// </summary>
		/// <value>
		/// The color of the emissive.
		/// </value>
		Vector3 EmissiveColor { get; set; }

		/// <summary>
		/// Gets or sets the color of the specular.
		/// </summary>
		/// <value>
		/// The color of the specular.
		/// </value>
		Vector3 SpecularColor { get; set; }

		/// <summary>
		/// Gets or sets the specular power.
		/// </summary>
		/// <value>
		/// The specular power.
		/// </value>
		float SpecularPower { get; set; }

		/// <summary>
		/// Restores the diffuse color.
		/// </summary>
		void RestoreDiffuseColor();

		/// <summary>
		/// Sets the color of the diffuse.
		/// </summary>
		/// <param name="diffuseColor">Color of the diffuse.</param>
		void SetDiffuseColor(Vector4 diffuseColor);
	}
}

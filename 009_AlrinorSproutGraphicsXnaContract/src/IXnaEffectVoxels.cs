namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
	using SharpDX;
	using SharpDX.Toolkit.Graphics;

	/// <summary>
	/// Interface describing the properties and methods of a Xna voxel effect.
	/// </summary>
	public interface IXnaEffectVoxels
	{
		/// <summary>
		/// Gets or sets the bits per voxel point diff.
		/// </summary>
		/// <value>
		/// The bits per voxel point diff.
		/// </value>
		int BitsPerVoxelPointDiff { get; set; }

		/// <summary>
		/// Gets or sets the color data.
		/// </summary>
		/// <value>
		/// The color data.
		/// </value>
		Buffer ColorData { get; set; }

		/// <summary>
		/// Gets or sets the vertex data.
		/// </summary>
		/// <value>
		/// The vertex data.
		/// </value>
		Buffer VertexData { get; set; }

		/// <summary>
		/// Gets or sets the voxel point precision.
		/// </summary>
		/// <value>
		/// The voxel point precision.
		/// </value>
		float VoxelPointPrecision { get; set; }

		/// <summary>
		/// Gets or sets the voxel resolution.
		/// </summary>
		/// <value>
		/// The voxel resolution.
		/// </value>
		float VoxelResolution { get; set; }

		/// <summary>
		/// Gets or sets the voxel transform.
		/// </summary>
		/// <value>
		/// The voxel transform.
		/// </value>
		Matrix VoxelTransform { get; set; }

	}
}

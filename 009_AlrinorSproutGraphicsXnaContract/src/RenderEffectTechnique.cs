namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
	/// <summary>
	/// Denotes an effect technique.
	/// </summary>
	public enum RenderEffectTechnique
    {
		/// <summary>
		/// Basic technique.
		/// </summary>
        Basic,

		/// <summary>
		/// Line technique.
		/// </summary>
		Line,

		/// <summary>
		/// Billboard technique.
		/// </summary>
		Billboard,

		/// <summary>
		/// Sky technique.
		/// </summary>
		Sky,

		/// <summary>
		/// Sprite technique.
		/// </summary>
		Sprite,

		/// <summary>
		/// Selection technique.
		/// </summary>
		Selection,

		/// <summary>
		/// Point cloud technique.
		/// </summary>
		Point,

		/// <summary>
		/// Point cloud selection technique.
		/// </summary>
		PointSelection,

		/// <summary>
		/// Voxel technique.
		/// </summary>
		Voxel,

		/// <summary>
		///  Voxel selection technique.
		/// </summary>
		VoxelSelection,

		Mesh,

		Text,

		IndexedWorld
    }
}

namespace Alrinor.Sprout.Dom.Features
{
	/// <summary>
	/// Defines where the layer has been found.
	/// </summary>
	public enum LayerSource
	{
		/// <summary>
		/// The default
		/// </summary>
		Default = 0,
		/// <summary>
		/// The layer
		/// </summary>
		Layer = 1,
		/// <summary>
		/// The code
		/// </summary>
		Code = 2,
		/// <summary>
		/// The code group
		/// </summary>
		CodeGroup = 3,
		/// <summary>
		/// The point code
		/// </summary>
		PointCode = 4,
	} // LayerSource
} // Alrinor.Sprout.Dom.Features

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
		/// <summary>
		/// The fallback chain of the layer factory: feature, first code, group code, point code
		/// </summary>
		Fallback = 5,
		/// <summary>
		/// The feature's own layer
		/// </summary>
		Feature = 6,
		/// <summary>
		/// The layer of the feature's first code
		/// </summary>
		FirstCode = 7,
		/// <summary>
		/// The layer of the feature's group code
		/// </summary>
		GroupCode = 8,
		// Name that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer CreateAlignmentViewModel) uses: the layer was picked by hand.
		Pick = 9,
		// Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
		Auto = 10,
		Automatic = 11,
		LayerSelection = 12,
		Manual = 13
	} // LayerSource
} // Alrinor.Sprout.Dom.Features

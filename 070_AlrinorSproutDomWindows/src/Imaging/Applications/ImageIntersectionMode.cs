namespace Alrinor.Sprout.Dom.Windows.Imaging.Applications
{
	#region Enums

	#region ImageIntersectionMode / Public

	/// <summary>
	/// Defines the modes of the image intersection 
	/// </summary>
	public enum ImageIntersectionMode
	{
		/// <summary>
		/// Set automatic image point intersection method 
		/// </summary>
		Automatic = 0,

		/// <summary>
		/// Set manual image point intersection method 
		/// </summary>
		Manual = 1,
		// Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
		None = 2,
		RaySpace = 3
	}

	#endregion

	#endregion
}

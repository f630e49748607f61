namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
	/// <summary>
	/// Denotes an element selection mode.
	/// </summary>
	public enum SelectionKind
	{
		/// <summary>
		/// No selection is applied.
		/// </summary>
        None,

		/// <summary>
		/// All elements are selected.
		/// </summary>
        All,

		/// <summary>
		/// Include range of elements.
		/// </summary>
		IncludeRange,

		/// <summary>
		/// Exclude range of elements.
		/// </summary>
		ExcludeRange,

		Area2D,

		Lasso,

		// Name that 109 (Alrinor.Sprout.Windows.Controls.GraphicalView) uses.
		Point
    }
}

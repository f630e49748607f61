namespace Alrinor.Sprout.Interactivity
{
	/// <summary>
	/// Visibility means only shape visibility changed, and Update means shape content changed.
	/// </summary>
	public enum ShapesRefreshedKind
	{
		Undefined,
		Update,
		Visibility,
		// Name that 109 (Alrinor.Sprout.Windows.Controls.GraphicalView) uses.
		Flush
	}
}

namespace Alrinor.Sprout.Interactivity
{
	/// <summary>
	/// Picks which right-click member of the handler the view calls.
	/// </summary>
	public enum ViewModeRightClickBehavior
	{
		Select,
		Pick,
		CustomAction,
		CustomContextMenu,
		DefaultContextMenu,
		Nothing,
		// Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
		Menu,
		// Name that 076 (Alrinor.Sprout.Windows.Components.Geospatial) uses.
		Undo,
		// Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
		Click
	}
}

/*
 * Visibility states an entity can report, covering hidden and locked layers, unavailability and
 * mixed states.
 */
namespace Alrinor.Sprout.Interactivity
{
	public enum EntityVisibilityState
	{
		Undefined,
		Visible,
		Hidden,
		HiddenLayer,
		HiddenUnshaped,
		VisibleLockedLayer,
		Unavailable,
		Mixed,
		// Names that 142 (Alrinor.Sprout.Windows.Components.ObjectInspector) uses.
		NoInteraction
	}
}

/*
 * Picks whether extents come as bounds or as center and radius.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager
{
	public enum FieldFileExtentsSelectionKind
	{
		Bounds = 0,
		CenterAndRadius = 1
	}
}

/*
 * Filter choices for images, with Undefined as the zero value that an unset field takes.
 */
namespace Alrinor.Sprout.Windows.Components.Imaging.Tools;

public enum ImageFilterKind
{
	Undefined,
	None,
	Reprojection,
	Observation
}

/*
 * Chooses whether the principal point is computed, with Unknown as the zero value that an unset
 * field takes.
 */
namespace Alrinor.Sprout.Windows.Components.Imaging.ViewModels;

public enum PrincipalPointComputationKind
{
	Unknown,
	Compute,
	NoCompute
}

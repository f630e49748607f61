/*
 * Chooses automatic or user-defined optimisation, with Unknown as the zero value that an unset
 * field takes.
 */
namespace Alrinor.Sprout.Windows.Components.Imaging.ViewModels;

public enum OptimisationKind
{
	Unknown,
	Automatic,
	UserDefined
}

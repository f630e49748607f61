/*
 * Choices for focal length computation, with Unknown as the zero value that an unset field takes.
 */
namespace Alrinor.Sprout.Windows.Components.Imaging.ViewModels;

public enum FocalLengthComputationKind
{
	Unknown,
	One,
	Two,
	NoCompute
}

/*
 * Lists three button sizes, Small, Medium and Large, from smallest to largest.
 */
namespace Alrinor.Sprout.Windows.ViewModels
{
	public enum ButtonSize
	{
		Small,
		Medium,
		Large
	}
}

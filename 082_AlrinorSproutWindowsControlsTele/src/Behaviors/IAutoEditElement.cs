/*
 * Exposes a flag to start editing in the first column on load.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
	public interface IAutoEditElement
	{
		bool StartEditOnFirstColumnOnLoad { get; set; }
	}
}

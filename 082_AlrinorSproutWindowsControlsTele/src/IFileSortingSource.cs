/*
 * Exposes a single Boolean Asc flag to file sorting consumers.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik
{
	public interface IFileSortingSource
	{
		bool Asc { get; }
	}
}

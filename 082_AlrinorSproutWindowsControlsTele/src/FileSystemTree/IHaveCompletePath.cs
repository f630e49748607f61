/*
 * Exposes an item's full path as one string.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree
{
	public interface IHaveCompletePath
	{
		string CompletePath { get; }
	}
}

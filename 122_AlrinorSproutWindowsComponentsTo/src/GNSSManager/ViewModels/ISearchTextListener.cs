/*
 * Lets a listener receive updated search text as a string.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
	internal interface ISearchTextListener
	{
		void SearchTextUpdated(string newValue);
	}
}

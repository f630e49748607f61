/*
 * A collection of node view models that raises collection-change notifications and can also return
 * its items in sorted order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Alrinor.Sprout.Windows.ViewModels
{
	public interface INodeViewModelCollectionView : IEnumerable<NodeViewModel>, IEnumerable, INotifyCollectionChanged
	{
		IEnumerable<NodeViewModel> GetItemsSorted();
	}
}

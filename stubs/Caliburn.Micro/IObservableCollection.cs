// Stands in for Caliburn.Micro: observable list with range operations.
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Caliburn.Micro
{
    public interface IObservableCollection<T> : IList<T>, INotifyPropertyChangedEx, INotifyCollectionChanged
    {
        void AddRange(IEnumerable<T> items);

        void RemoveRange(IEnumerable<T> items);
    }
}

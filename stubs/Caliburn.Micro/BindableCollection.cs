// Stands in for Caliburn.Micro: ObservableCollection whose notifications can be switched off and reset.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Caliburn.Micro
{
    public class BindableCollection<T> : ObservableCollection<T>, IObservableCollection<T>
    {
        public BindableCollection()
        {
            IsNotifying = true;
        }

        public BindableCollection(IEnumerable<T> collection) : base(collection)
        {
            IsNotifying = true;
        }

        public bool IsNotifying { get; set; }

        // Notifications are always raised at once on the calling thread here; callers switch the
        // lazy and deferred modes off, and these keep what they set.
        public bool IsLazy { get; set; }

        public bool IsDeferred { get; set; }

        public void NotifyOfPropertyChange(string propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        public void Refresh()
        {
            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// The items are added and removed on the calling thread; Caliburn.Micro runs both AddRange
        /// and RemoveRange through Execute.OnUIThread.
        /// </summary>
        public virtual void AddRange(IEnumerable<T> items)
        {
            RunSilently(() => { foreach (var item in items) Add(item); });
        }

        public virtual void RemoveRange(IEnumerable<T> items)
        {
            RunSilently(() => { foreach (var item in new List<T>(items)) Remove(item); });
        }

        private void RunSilently(System.Action action)
        {
            var previous = IsNotifying;
            IsNotifying = false;
            try { action(); }
            finally { IsNotifying = previous; }
            if (previous)
                Refresh();
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (IsNotifying)
                base.OnCollectionChanged(e);
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (IsNotifying)
                base.OnPropertyChanged(e);
        }
    }
}

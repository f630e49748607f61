// Stands in for Telerik.Windows.Data.QueryableCollectionView of Telerik UI for WPF: a view over a collection that filters (FilterDescriptors),
// sorts (SortDescriptors, members of type SortDescriptor) and shows only the first page (PageSize, 0 = all) of the source's items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Telerik.Windows.Data
{
    public class QueryableCollectionView : ICollectionView
    {
        private readonly IEnumerable source;
        private List<object> items = new List<object>();
        private int pageSize;

        public QueryableCollectionView(IEnumerable source)
        {
            this.source = source ?? throw new ArgumentNullException(nameof(source));
            if (source is INotifyCollectionChanged notifying)
            {
                notifying.CollectionChanged += (s, e) => this.Refresh();
            }

            this.FilterDescriptors.CollectionChanged += (s, e) => this.Refresh();
            this.SortDescriptors.CollectionChanged += (s, e) => this.Refresh();
            this.Refresh();
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// CurrentChanging is never raised in this stub, unlike Telerik's view, which raises it
        /// before the current item moves.
        /// </summary>
        public event CurrentChangingEventHandler CurrentChanging { add { } remove { } }

        public event EventHandler CurrentChanged;

        public FilterDescriptorCollection FilterDescriptors { get; } = new FilterDescriptorCollection();

        public ObservableCollection<ISortDescriptor> SortDescriptors { get; } = new ObservableCollection<ISortDescriptor>();

        public int PageSize
        {
            get { return this.pageSize; }
            set { this.pageSize = value; this.Refresh(); }
        }

        public CultureInfo Culture { get; set; }

        public IEnumerable SourceCollection => this.source;

        public Predicate<object> Filter { get; set; }

        public bool CanFilter => true;

        public SortDescriptionCollection SortDescriptions { get; } = new SortDescriptionCollection();

        public bool CanSort => true;

        /// <summary>
        /// Grouping is off in this stub and Groups is always null, unlike Telerik's view, which
        /// groups its items.
        /// </summary>
        public bool CanGroup => false;

        public ObservableCollection<GroupDescription> GroupDescriptions { get; } = new ObservableCollection<GroupDescription>();

        public ReadOnlyObservableCollection<object> Groups => null;

        public bool IsEmpty => this.items.Count == 0;

        public object CurrentItem => this.CurrentPosition >= 0 && this.CurrentPosition < this.items.Count ? this.items[this.CurrentPosition] : null;

        public int CurrentPosition { get; private set; } = -1;

        public bool IsCurrentAfterLast => this.CurrentPosition >= this.items.Count;

        public bool IsCurrentBeforeFirst => this.CurrentPosition < 0;

        public bool Contains(object item) => this.items.Contains(item);

        /// <summary>
        /// This deferral only refreshes on Dispose and suspends nothing, so changes made in the
        /// meantime still refresh at once, unlike Telerik's view, which holds refreshes until the
        /// deferral ends.
        /// </summary>
        public IDisposable DeferRefresh() => new Deferral(this);

        public bool MoveCurrentTo(object item) => this.MoveCurrentToPosition(this.items.IndexOf(item));

        public bool MoveCurrentToFirst() => this.MoveCurrentToPosition(0);

        public bool MoveCurrentToLast() => this.MoveCurrentToPosition(this.items.Count - 1);

        public bool MoveCurrentToNext() => this.MoveCurrentToPosition(this.CurrentPosition + 1);

        public bool MoveCurrentToPrevious() => this.MoveCurrentToPosition(this.CurrentPosition - 1);

        public bool MoveCurrentToPosition(int position)
        {
            this.CurrentPosition = Math.Max(-1, Math.Min(position, this.items.Count));
            this.CurrentChanged?.Invoke(this, EventArgs.Empty);
            return this.CurrentItem != null;
        }

        public void Refresh()
        {
            IEnumerable<object> query = this.source.Cast<object>()
                .Where(item => this.FilterDescriptors.All(f => f.SatisfiesFilter(item)) && (this.Filter == null || this.Filter(item)));
            IOrderedEnumerable<object> ordered = null;
            foreach (SortDescriptor sort in this.SortDescriptors.OfType<SortDescriptor>())
            {
                Func<object, object> key = item => item?.GetType().GetProperty(sort.Member)?.GetValue(item);
                bool descending = sort.SortDirection == ListSortDirection.Descending;
                ordered = ordered == null
                              ? (descending ? query.OrderByDescending(key, Comparer<object>.Default) : query.OrderBy(key, Comparer<object>.Default))
                              : (descending ? ordered.ThenByDescending(key, Comparer<object>.Default) : ordered.ThenBy(key, Comparer<object>.Default));
            }

            query = ordered ?? query;
            this.items = (this.pageSize > 0 ? query.Take(this.pageSize) : query).ToList();
            this.CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public IEnumerator GetEnumerator() => this.items.GetEnumerator();

        private sealed class Deferral : IDisposable
        {
            private readonly QueryableCollectionView view;

            public Deferral(QueryableCollectionView view)
            {
                this.view = view;
            }

            public void Dispose() => this.view.Refresh();
        }
    }
}

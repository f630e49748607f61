/*
 * Provides a read-only grid column that shows a progress bar for rows whose details load lazily.
 * An item must implement both INotifyPropertyChanged and ILazyDetail and already have a load
 * requested. For such an item the bar is indeterminate and visible, at full opacity while loading
 * and 0.3 otherwise, and it is re-evaluated on every property change of the item. All other items
 * get a collapsed bar.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using global::Telerik.Windows.Controls;
    using global::Telerik.Windows.Controls.GridView;
    using Alrinor.Sprout.Windows.Controls.Contracts;
    using Alrinor.Sprout.Windows.Controls.Primitives;

    public sealed class LazyDetailColumn : GridViewColumn
    {
        /// <summary>
        /// Loaded on first use, once per column instance, to supply the progress bar style.
        /// </summary>
        private readonly Lazy<ResourceDictionary> resource = new Lazy<ResourceDictionary>(() =>
        {
            return new SharedResourceDictionary
            {
                Source = new Uri(@"pack://application:,,,/Alrinor.Sprout.Windows.Styles;component/Styles/Telerik/RadBusyIndicator.xaml", UriKind.Absolute),
            };
        });

        private bool isReadOnly;

        public override bool IsReadOnly
        {
            get
            {
                // Always reports read-only, whatever was assigned through the setter.
                return true;
            }

            set
            {
                this.isReadOnly = value;
            }
        }

        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            var nofyDataItem = dataItem as INotifyPropertyChanged;
            var itemAsLazy = dataItem as ILazyDetail;

            RadProgressBar progressBar;
            progressBar = new RadProgressBar()
            {
                Style = (Style)this.resource.Value["BusyIndicatorProgressBarStyle"],
                Visibility = Visibility.Collapsed,
            };

            // Items lacking either interface get a bar that stays collapsed.
            if (nofyDataItem == null || itemAsLazy == null)
            {
                return progressBar;
            }

            // This is checked only once. An item whose load is requested after the cell is created
            // gets no handler, so its bar stays collapsed until the cell element is created again.
            if (!itemAsLazy.LoadDetailRequested)
            {
                return progressBar;
            }

            progressBar.IsIndeterminate = true;
            progressBar.Visibility = itemAsLazy.LoadDetailRequested || itemAsLazy.IsDetailLoading
                ? Visibility.Visible
                : Visibility.Collapsed;
            progressBar.Opacity = itemAsLazy.IsDetailLoading ? 1 : 0.3;

            // Reacts to any property change, not only the loading flags, and applies the same
            // visibility and opacity rules as above.
            nofyDataItem.PropertyChanged += (sender, args) =>
            {
                progressBar.IsIndeterminate = true;
                progressBar.Visibility = itemAsLazy.LoadDetailRequested || itemAsLazy.IsDetailLoading
                    ? Visibility.Visible
                    : Visibility.Collapsed;
                progressBar.Opacity = itemAsLazy.IsDetailLoading ? 1 : 0.3;
            };

            return progressBar;
        }
    }
}

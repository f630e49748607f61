/*
 * Backs an object inspector node for time series data that has a detail row, a selected child and
 * preview flags. Detail visibility, preview visibility and row height are not kept per node. They
 * are read from and written to one ViewSettingsCache obtained through
 * TimeSeriesPointResultGridSettingCache.Instance, so every node of this type shares them. Changing
 * a setting raises change notification for each bound property that depends on it. Setting
 * SelectedIndex picks the matching entry from Children into SelectedItem.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Features
{
    using System;
    using System.Linq;
    using System.Windows;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Windows.ViewModels;

    internal class TimeSeriesNodeViewModel<T> : NodeViewModel<T>, IContainsDetail
        where T : class, IBaseViewModel
    {
        private int              selectedIndex;
        private NodeViewModel selectedItem;

        public TimeSeriesNodeViewModel(T valueViewModel, params string[] dataTemplateKeys)
            : base(valueViewModel, dataTemplateKeys)
        {
            // -1 means no selection, and SelectedIndex only looks up a child for indices of 0 and
            // above.
            this.selectedIndex = -1;
        }

        public TimeSeriesNodeViewModel(string id, T valueViewModel, params string[] dataTemplateKeys)
            : base(id, valueViewModel, dataTemplateKeys)
        {
            this.selectedIndex = -1;
        }

        /// <summary>
        /// Height of the detail row: zero while detail is hidden, a star row when the cached height
        /// is about 100, and otherwise that many pixels, so a cached 240 gives a fixed 240-pixel
        /// row.
        /// </summary>
        public GridLength RowHeight
        {
            get
            {
                if (!this.ShowDetail)
                {
                    return new GridLength(0);
                }

                if (MathPrecision.AlmostEqual(100d, this.ViewSettingsCache.RowHeight))
                {
                    return new GridLength(1, GridUnitType.Star);
                }

                return new GridLength(this.ViewSettingsCache.RowHeight);
            }

            set
            {
                // A star value is stored as 100, which the getter reads back as the star row.
                double height = value.IsStar ? 100d : value.Value;
                // Writes and notifies only when the new height differs from the cached one beyond
                // MathPrecision's tolerance.
                if (!MathPrecision.AlmostEqual(this.ViewSettingsCache.RowHeight, height))
                {
                    this.ViewSettingsCache.RowHeight = height;
                    this.NotifyOfPropertyChange(() => this.RowHeight);
                }
            }
        }

        public int SelectedIndex
        {
            get
            {
                return this.selectedIndex;
            }
            set
            {
                // The same index is ignored only once a child is selected. Repeating it while
                // SelectedItem is null retries the lookup, for example after Children has been
                // filled.
                if (this.selectedIndex == value && this.SelectedItem != null)
                {
                    return;
                }

                this.selectedIndex = value;
                this.NotifyOfPropertyChange(() => this.SelectedIndex);

                // An index outside Children is still stored and announced, but SelectedItem keeps
                // its previous value.
                if (this.selectedIndex >= 0 && this.Children.Count > this.selectedIndex)
                {
                    this.SelectedItem = this.Children.ElementAt(this.selectedIndex);
                }
            }
        }

        public NodeViewModel SelectedItem
        {
            get
            {
                return this.selectedItem;
            }
            set
            {
                if (this.selectedItem == value)
                {
                    return;
                }

                this.selectedItem = value;
                this.NotifyOfPropertyChange(() => this.SelectedItem);
            }
        }

        public bool ShowDetail
        {
            get
            {
                return this.ViewSettingsCache.ShowDetail;
            }
            set
            {
                if (this.ViewSettingsCache.ShowDetail != value)
                {
                    this.ViewSettingsCache.ShowDetail = value;
                    this.NotifyOfPropertyChange(() => this.ShowDetail);
                    // RowHeight is announced as well, because its getter returns zero while detail
                    // is hidden.
                    this.NotifyOfPropertyChange(() => this.RowHeight);
                }
            }
        }

        public bool ShowPreview
        {
            get
            {
                return this.ViewSettingsCache.ShowPreview;
            }
            set
            {
                if (this.ViewSettingsCache.ShowPreview != value)
                {
                    this.ViewSettingsCache.ShowPreview = value;
                    this.NotifyOfPropertyChange(() => this.ShowPreview);
                }
            }
        }
        public bool TogglePreviewWithoutMultipleDataTemplates => false;
        public ViewSettingsCache ViewSettingsCache => TimeSeriesPointResultGridSettingCache.Instance;
    }

    internal sealed class TimeSeriesPointResultGridSettingCache : ViewSettingsCache
    {
        /// <summary>
        /// Built on first access of Instance and then reused, so every node reads and writes the
        /// same settings object.
        /// </summary>
        private static readonly Lazy<ViewSettingsCache> InstanceField = new Lazy<ViewSettingsCache>(() => new ViewSettingsCache(Properties.Resources.TimeSeriesPointViewType, true));

        public static ViewSettingsCache Instance => InstanceField.Value;
    }
}

/*
 * Tree node for a GNSS processing item that keeps a selected child and controls whether a detail
 * row is shown and how tall it is. ShowDetail and RowHeight are read and written through
 * GNSSProcessingResultViewSettingsCache.Instance, so they go through that cache object rather than
 * the node. ShowPreview uses a field of its own, which only takes its first value from the cache.
 * SelectedIndex drives SelectedItem by looking up a child by position, and SelectedItem raises its
 * own change notification.
 */
using System.Linq;
using System.Windows;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.GNSS
{
    internal class GNSSProcessingContainsDetailNodeViewModel<T> : NodeViewModel<T>, IContainsDetail, INavigationPathSelection
            where T : class, Sprout.ComponentModel.ViewModels.IBaseViewModel
    {
        private int selectedIndex;
        private NodeViewModel selectedItem;
        private bool showDetail;
        private bool hideChildrenRelatedStatistics;
        private bool isSelectable;

        /// <summary>
        /// Both constructors start with no selection (-1), statistics hidden and the node
        /// selectable, and copy the cached ShowDetail into the preview field.
        /// </summary>
        public GNSSProcessingContainsDetailNodeViewModel(T valueViewModel, params string[] dataTemplateKeys)
            : base(valueViewModel, dataTemplateKeys)
        {
            this.selectedIndex = -1;
            this.hideChildrenRelatedStatistics = true;
            this.isSelectable = true;
            this.showDetail = this.ViewSettingsCache.ShowDetail;
        }

        public GNSSProcessingContainsDetailNodeViewModel(string id, T valueViewModel, params string[] dataTemplateKeys)
            : base(id, valueViewModel, dataTemplateKeys)
        {
            this.selectedIndex = -1;
            this.hideChildrenRelatedStatistics = true;
            this.isSelectable = true;
            this.showDetail = this.ViewSettingsCache.ShowDetail;
        }

        public bool HideChildrenRelatedStatistics
        {
            get
            {
                return this.hideChildrenRelatedStatistics;
            }

            internal set
            {
                this.hideChildrenRelatedStatistics = value;
            }
        }

        public bool IsSelectable
        {
            get
            {
                return this.isSelectable;
            }

            set
            {
                this.isSelectable = value;
            }
        }

        /// <summary>
        /// Maps the cached height to a grid length. With detail hidden it is 0; a cached 100
        /// (within MathPrecision tolerance) gives one star; any other value, such as 40, gives a
        /// 40-pixel row.
        /// </summary>
        public GridLength RowHeight
        {
            get
            {
                if (!this.ShowDetail)
                {
                    return new GridLength(0);
                }
                else if (MathPrecision.AlmostEqual(100d, this.ViewSettingsCache.RowHeight))
                {
                    return new GridLength(1, GridUnitType.Star);
                }
                else
                {
                    return new GridLength(this.ViewSettingsCache.RowHeight);
                }
            }

            set
            {
                // A star value is stored as 100, which the getter reads back as the star row.
                double height = value.IsStar ? 100d : value.Value;
                // Writes to the cache only when the new height differs beyond tolerance, so
                // repeated layout updates with the same height cause no writes or notifications.
                if (!MathPrecision.AlmostEqual(this.ViewSettingsCache.RowHeight, height))
                {
                    this.ViewSettingsCache.RowHeight = height;
                    this.NotifyOfPropertyChange(nameof(this.ShowDetail));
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
                // Also runs when the index is unchanged but nothing is selected yet, so setting
                // the same index again can select a child that was added after the first attempt.
                if (this.selectedIndex != value || this.SelectedItem == null)
                {
                    this.selectedIndex = value;
                    this.NotifyOfPropertyChange(nameof(this.SelectedIndex));

                    // A negative index, or one past the last child, is kept and reported but
                    // leaves SelectedItem as it was rather than clearing it. For example, with 3
                    // children, index 3 stops at the count check.
                    if (this.selectedIndex < 0)
                    {
                        return;
                    }

                    if (this.Children.Count <= this.selectedIndex)
                    {
                        return;
                    }

                    // Positional lookup into Children; this assignment raises the SelectedItem
                    // notification through that property's setter.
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
                // Compares by reference, so assigning the current item again raises no
                // notification.
                if (this.selectedItem != value)
                {
                    this.selectedItem = value;
                    this.NotifyOfPropertyChange(nameof(this.SelectedItem));
                }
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
                // RowHeight is notified as well because its getter returns 0 whenever ShowDetail
                // is false.
                if (this.ViewSettingsCache.ShowDetail != value)
                {
                    this.ViewSettingsCache.ShowDetail = value;
                    this.NotifyOfPropertyChange(nameof(this.RowHeight));
                    this.NotifyOfPropertyChange(nameof(this.ShowDetail));
                }
            }
        }

        public bool ShowPreview
        {
            get
            {
                // Backed by the local field, so toggling the preview affects this node only and
                // does not change the cached ShowDetail.
                return this.showDetail;
            }

            set
            {
                if (this.showDetail != value)
                {
                    this.showDetail = value;
                    this.NotifyOfPropertyChange(nameof(this.ShowPreview));
                }
            }
        }

        public bool TogglePreviewWithoutMultipleDataTemplates => false;

        /// <summary>
        /// Returns the same static Instance on every access, so ShowDetail and RowHeight are read
        /// from and written to that object rather than held per node.
        /// </summary>
        public ViewSettingsCache ViewSettingsCache => GNSSProcessingResultViewSettingsCache.Instance;
    }
}

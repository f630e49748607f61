/*
 * Shows a level line application node's detail row to the WPF view and maps its row height between
 * the view settings cache and a GridLength. Row height and the detail flag are read from and
 * written to LevelViewSettingsCache.Instance, not the node. The preview flag is a field on the
 * node itself. A stored height of 100 stands for a star row that fills the remaining space.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Level
{
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Windows.ViewModels;
    using System.Windows;

    /// <summary>
    /// View model for LevelLineApplication node.
    /// </summary>
    internal sealed partial class LevelLineApplicationNodeViewModel : NodeViewModel<LevelLineApplicationGridViewModel>, IContainsDetail
    {
        public GridLength RowHeight
        {
            get
            {
                // While detail is hidden, the row collapses to zero height, whatever height is
                // stored.
                if (!this.ShowDetail)
                {
                    return new GridLength(0.0);
                }

                // AlmostEqual decides the case: a stored 100 comes back as 1* (star), and a stored
                // 40 comes back as a fixed 40.
                return MathPrecision.AlmostEqual(100.0, this.ViewSettingsCache.RowHeight)
                    ? new GridLength(1.0, GridUnitType.Star)
                    : new GridLength(this.ViewSettingsCache.RowHeight);
            }

            set
            {
                // A star value is stored as 100, which the getter reads back as "fill remaining space".
                double height = value.IsStar ? 100.0 : value.Value;
                // A value within AlmostEqual tolerance of the stored height changes nothing and
                // raises no notification.
                if (this.ViewSettingsCache.RowHeight.AlmostEqual(height))
                {
                    return;
                }

                this.ViewSettingsCache.RowHeight = height;
                this.NotifyOfPropertyChange(() => this.RowHeight);
            }
        }

        public bool ShowDetail
        {
            get => this.ViewSettingsCache.ShowDetail;
            set
            {
                if (this.ViewSettingsCache.ShowDetail == value)
                {
                    return;
                }

                this.ViewSettingsCache.ShowDetail = value;
                // RowHeight's getter depends on ShowDetail, so it is notified too, and the bound
                // row collapses or expands.
                this.NotifyOfPropertyChange(() => this.RowHeight);
                this.NotifyOfPropertyChange(() => this.ShowDetail);
            }
        }

        public bool ShowPreview
        {
            // Unlike ShowDetail, this flag is kept per node in a field, not in the view settings
            // cache.
            get => this.showDetail;
            set
            {
                if (this.showDetail == value)
                {
                    return;
                }

                this.showDetail = value;
                this.NotifyOfPropertyChange(() => this.ShowPreview);
            }
        }

        public bool TogglePreviewWithoutMultipleDataTemplates => false;

        /// <summary>
        /// Gets the view settings cache.
        /// </summary>
        /// <value>The view settings cache.</value>
        public ViewSettingsCache ViewSettingsCache => LevelViewSettingsCache.Instance;
    }
}

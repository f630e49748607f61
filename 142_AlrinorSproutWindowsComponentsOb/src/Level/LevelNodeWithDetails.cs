/*
 * Tree node view model for the level inspector that can show a detail row beneath it. Detail
 * visibility and row height are kept in the shared LevelViewSettingsCache. ChildCountChanged hides
 * the detail when the node has no children and restores the cached choice when children come back.
 */
using System.Windows;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Level
{
    public sealed partial class LevelNodeWithDetails : NodeViewModel<BaseViewModel>, IContainsDetail
    {
        #region Fields

        private bool showDetail;
        private bool showPreview;

        #endregion

        #region Properties

        public GridLength RowHeight
        {
            get
            {
                // A hidden detail row collapses to zero height whatever the cached value is.
                if (!this.ShowDetail)
                {
                    return new GridLength(0.0);
                }

                // The cached value 100 marks a star row that fills the remaining space, and any
                // other value, for example 250, gives a fixed row of 250 units.
                if (!MathPrecision.AlmostEqual(100.0, this.ViewSettingsCache.RowHeight))
                {
                    return new GridLength(this.ViewSettingsCache.RowHeight);
                }

                return new GridLength(1.0, GridUnitType.Star);
            }
            set
            {
                // Skips the cache write and notification when the height barely changes, so resize
                // feedback does not loop. A star value is stored as 100, which the getter reads back
                // as the star row.
                double height = value.IsStar ? 100.0 : value.Value;
                if (MathPrecision.AlmostEqual(this.ViewSettingsCache.RowHeight, height))
                {
                    return;
                }

                this.ViewSettingsCache.RowHeight = height;
                this.NotifyOfPropertyChange(() => this.RowHeight);
            }
        }

        public bool ShowDetail
        {
            get => this.showDetail;
            set
            {
                if (this.showDetail == value)
                {
                    return;
                }

                // A node without children has nothing to show as detail, so the row cannot be
                // switched on.
                if (this.Children.Count == 0 && value)
                {
                    return;
                }

                // The cache is written only while children exist, so the forced hide from
                // ChildCountChanged on an empty node keeps the stored choice for when children
                // return.
                if (this.Children.Count > 0)
                {
                    this.ViewSettingsCache.ShowDetail = value;
                }

                this.showDetail = value;
                // Refresh is used instead of a single notification because RowHeight also changes
                // with ShowDetail.
                this.Refresh();
            }
        }

        public bool ShowPreview
        {
            get => this.showPreview;
            set
            {
                if (this.showPreview == value)
                {
                    return;
                }

                this.showPreview = value;
                this.NotifyOfPropertyChange("ShowPreview");
            }
        }

        public bool TogglePreviewWithoutMultipleDataTemplates => false;

        /// <summary>
        /// This is a singleton shared by all level nodes, so a height or visibility change made
        /// through one node applies to every node.
        /// </summary>
        public ViewSettingsCache ViewSettingsCache => LevelViewSettingsCache.Instance;

        private void ChildCountChanged(object sender, System.EventArgs e)
        {
            if (this.Children.Count == 0)
            {
                ShowDetail = false;
                return;
            }

            if (this.ViewSettingsCache.ShowDetail)
            {
                ShowDetail = true;
            }
        }

        #endregion

    }
}

/*
 * Keeps a GeomosNow export's list of checkable point role categories and a single summary
 * selection (all, none or custom) in step, then turns the checked categories into export options.
 * The constructor clears the error message and starts a background task that loads saved options,
 * builds one item per enum value and refreshes the bindings. Checking an item recomputes the
 * summary. Setting the summary pushes check states onto the items. CreateOptions collects the
 * checked values and saves them under the same key that loading reads.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{

    public sealed class GeomosNowExportOptionsViewModel : DataOptionViewModelBase
    {
        /// <summary>
        /// CreateOptions saves and LoadOptions reads under this key, so both must keep using the
        /// same string.
        /// </summary>
        private const string SettingsKey = "GeomosNowExportOptions";

        private readonly BindableCollection<CheckStateItem<PointRoleCategory>> pointRoleCategories;

        private PointRoleSelectionKind pointRoleSelection;
        private EnumViewModel pointRoleSelectionViewModel;

        public GeomosNowExportOptionsViewModel()
        {
            this.pointRoleCategories = new BindableCollection<CheckStateItem<PointRoleCategory>>();
            CheckErrors();
            // Until this task finishes, the collection is empty and PointRoleSelectionViewModel is
            // null. Refresh then re-raises change notifications so bindings pick up the loaded
            // state.
            Task.Factory.StartNew(() =>
            {
                LoadOptions();
                Refresh();
            });
        }

        #region Properties

        public BindableCollection<CheckStateItem<PointRoleCategory>> PointRolesCategories
        {
            get { return this.pointRoleCategories; }
        }

        public PointRoleSelectionKind PointRoleSelection
        {
            get { return this.pointRoleSelection; }
            set
            {
                // The field is set before OnPointRoleSelectionChanged runs, because that method
                // reads PointRoleSelection to decide which items to check.
                this.pointRoleSelection = value;
                this.OnPointRoleSelectionChanged();
                this.NotifyOfPropertyChange("PointRoleSelection");
            }
        }

        public EnumViewModel PointRoleSelectionViewModel
        {
            get { return this.pointRoleSelectionViewModel; }
        }

        #endregion

        #region Public Methods

        public void CheckErrors()
        {
            this.ErrorMessage = string.Empty;
        }

        public override IDataOptions CreateOptions()
        {
            var pointRoleExportOptions = new GeomosNowExportOptions();
            // Only checked items are kept, in collection order, which is descending enum order.
            pointRoleExportOptions.PointRoleCategories.AddRange
                (
                    this.pointRoleCategories
                    .Where(cat => cat.IsChecked)
                    .Select(cat => cat.Value)
                );

            // Saving here lets the next LoadOptions restore the same checks.
            SaveSetting((pointRoleExportOptions), SettingsKey);

            return pointRoleExportOptions;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// With three items: all three checked gives Spectrum, none checked gives None, and one of
        /// three gives Custom. An empty list satisfies the first All test and gives Spectrum.
        /// </summary>
        private static PointRoleSelectionKind GetPointRoleSelection(IList<CheckStateItem<PointRoleCategory>> checkStateItems)
        {
            if (checkStateItems.All(item => item.IsChecked))
                return PointRoleSelectionKind.Spectrum;
            else if (checkStateItems.All(item => !item.IsChecked))
                return PointRoleSelectionKind.None;
            else
                return PointRoleSelectionKind.Custom;
        }

        private void LoadOptions()
        {
            var pointRoleExportOptions = LoadSettings<GeomosNowExportOptions>(SettingsKey);
            // With no saved settings, the default options decide the initial checks.
            if (pointRoleExportOptions == null)
                pointRoleExportOptions = new GeomosNowExportOptions();

            using (var update = new BindableCollectionAppender<CheckStateItem<PointRoleCategory>>(this.pointRoleCategories))
            {
                // Items are listed from the highest enum value down.
                foreach (var category in ((PointRoleCategory[])Enum.GetValues(typeof(PointRoleCategory))).OrderByDescending(v => v))
                {
                    var item = new CheckStateItem<PointRoleCategory>(category);
                    item.IsChecked = pointRoleExportOptions.PointRoleCategories.Contains(item.Value);
                    // Each item's handler keeps the summary current when that item changes.
                    item.PropertyChanged += this.OnPointRoleCategoryPropertyChanged;
                    update.Add(item);
                }
            }

            // The field is set directly rather than through the setter, so loading does not push
            // check states back onto the items it just built.
            this.pointRoleSelection = GetPointRoleSelection(this.pointRoleCategories);
            // The collection handler is attached only after filling, so the initial appends do not
            // each trigger a recompute.
            this.pointRoleCategories.CollectionChanged += this.OnPointRoleCategoriesCollectionChanged;
            this.pointRoleSelectionViewModel = new EnumViewModel(typeof(PointRoleSelectionKind), this.PointRoleSelection);
        }

        private void OnPointRoleCategoriesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.pointRoleSelection = GetPointRoleSelection(this.pointRoleCategories);
            this.NotifyOfPropertyChange("PointRoleSelection");
        }

        /// <summary>
        /// Any property change on an item, not only IsChecked, recomputes the summary.
        /// </summary>
        private void OnPointRoleCategoryPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.pointRoleSelection = GetPointRoleSelection(this.pointRoleCategories);
            this.NotifyOfPropertyChange("PointRoleSelection");
        }

        private void OnPointRoleSelectionChanged()
        {
            PointRoleSelectionKind selection = this.PointRoleSelection;

            switch (selection)
            {
                case PointRoleSelectionKind.Spectrum:
                    using (var enumerator = this.pointRoleCategories.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            // Notifications are switched off first so that each IsChecked change
                            // does not reach OnPointRoleCategoryPropertyChanged and recompute the
                            // summary while items are half updated.
                            enumerator.Current.IsNotifying = false;
                            enumerator.Current.IsChecked = true;
                        }
                    }
                    break;

                case PointRoleSelectionKind.None:
                    using (var enumerator = this.pointRoleCategories.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            enumerator.Current.IsNotifying = false;
                            enumerator.Current.IsChecked = false;
                        }
                    }
                    break;

                case PointRoleSelectionKind.Custom:
                    // Custom keeps the existing checks if any item is checked. If none is, it
                    // checks Others so the custom choice is not empty. That item still notifies,
                    // so the summary is recomputed afterwards.
                    if (this.pointRoleCategories.Any(cat => cat.IsChecked))
                        break;

                    var category = this.pointRoleCategories.FirstOrDefault(pointRoleCategoryItem => pointRoleCategoryItem.Value == PointRoleCategory.Others);
                    if (category != null)
                        category.IsChecked = true;

                    break;
                default:
                    // A selection value outside the three handled kinds throws before
                    // notifications are turned back on.
                    throw new ArgumentOutOfRangeException();
            }

            // Notifications are restored on every item, whichever case ran.
            using (var enumerator = this.pointRoleCategories.GetEnumerator())
            {
                while (enumerator.MoveNext())
                    enumerator.Current.IsNotifying = true;
            }

            // The items were changed silently, so the collection is refreshed to update the views.
            this.pointRoleCategories.Refresh();
        }

        #endregion

    }

}

/*
 * Backs a dialog for GSI export settings. The constructor restores the last saved
 * GsiExportOptions, and CreateOptions saves the current state under the same key. Format and
 * version are offered through EnumViewModels. A checklist of point role categories and a single
 * PointRoleSelection summary are kept in step in both directions. A change of format kind is
 * passed to the content flyout and re-raises the Can* flags. The flyout edits a writable clone of
 * the loaded options, and CreateOptions copies that clone's content sections into the options it
 * returns.
 */
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    public sealed class GsiExportOptionsViewModel : DataOptionViewModelBase
    {
        private bool adjustSlopeDistanceByGeometricPpm;
        private bool includeSignOfCodingInformation;
        private bool isContentFlyoutOpen;
        private PointRoleSelectionKind pointRoleSelection;
        /// <summary>
        /// Writable clone shared with the content flyout; edits made in the flyout land here, and
        /// CreateOptions reads its four content sections.
        /// </summary>
        private GsiExportOptions writableGsiExportOptions;
        private readonly ICommand OkExportCommand;
        private readonly ICommand CancelExportCommand;
        private EditGsiExportContentFlyoutViewModel contentFlyoutViewModel;
        private EnumViewModel gsiFormatKindViewModel;
        private EnumViewModel gsiVersionKindViewModel;
        private EnumViewModel pointRoleSelectionViewModel;

        public GsiExportOptionsViewModel()
        {
            PointRolesCategories = new BindableCollection<CheckStateItem<PointRoleCategory>>();

            OkExportCommand = new DelegateCommand(OnAcceptContentFlyout);
            CancelExportCommand = new DelegateCommand(OnCancelContentFlyout);

            // Options load before the view model is handed out, so CreateOptions and the flyout
            // commands find them. Refresh then raises a change for every property, because the
            // view model setters assigned during loading raise none themselves.
            LoadOptions();
            Refresh();
        }

        public ICommand AcceptContentFlyoutCommand => OkExportCommand;

        public bool AdjustSlopeDistanceByGeometricPpm
        {
            get { return adjustSlopeDistanceByGeometricPpm; }
            set 
            { 
                if (adjustSlopeDistanceByGeometricPpm == value) return;
                adjustSlopeDistanceByGeometricPpm = value;
                NotifyOfPropertyChange(() => AdjustSlopeDistanceByGeometricPpm);
            }
        }

        /// <summary>
        /// True only for XYZC or LGENO; with no selected item the pattern match fails, so the
        /// flyout cannot be shown.
        /// </summary>
        public bool CanShowContentFlyout =>
            (GsiFormatKindViewModel?.SelectedItem?.Value is GsiFormatKind.XYZC) ||
            (GsiFormatKindViewModel?.SelectedItem?.Value is GsiFormatKind.LGENO);

        public ICommand CancelContentFlyoutCommand => CancelExportCommand;

        /// <summary>
        /// Only the XYZC format allows the point role checklist to be changed.
        /// </summary>
        public bool CanChangePointRoleSelection =>
           GsiFormatKindViewModel?.SelectedItem?.Value is GsiFormatKind.XYZC;

        /// <summary>
        /// Only the LGENO format allows slope distance adjustment.
        /// </summary>
        public bool CanChangeAdjustSlopeDistanceByGeometricPpm =>
            GsiFormatKindViewModel?.SelectedItem?.Value is GsiFormatKind.LGENO;

        /// <summary>
        /// Any selected format except COMMANDS allows it; a missing selection gives false.
        /// </summary>
        public bool CanChangeIncludeSignOfCodingInformation =>
            GsiFormatKindViewModel?.SelectedItem?.Value is not null and not GsiFormatKind.COMMANDS;

        public EditGsiExportContentFlyoutViewModel ContentFlyoutViewModel
        {
            get => contentFlyoutViewModel;
            private set => contentFlyoutViewModel = value;
        }

        public EnumViewModel GsiFormatKindViewModel
        {
            get => gsiFormatKindViewModel;
            // Raises no change notification; it is assigned only inside LoadOptions, before the
            // constructor's Refresh.
            private set
            {
                if (Equals(GsiFormatKindViewModel, value))
                {
                    return;
                }

                gsiFormatKindViewModel = value;
            }
        }

        public EnumViewModel GsiVersionKindViewModel
        {
            get => gsiVersionKindViewModel;
            private set
            {
                if (Equals(gsiVersionKindViewModel, value))
                {
                    return;
                }

                gsiVersionKindViewModel = value;
            }
        }

        public bool IncludeSignOfCodingInformation
        {
            get { return includeSignOfCodingInformation; }
            set 
            {
                if (includeSignOfCodingInformation == value) return;
                includeSignOfCodingInformation = value;
                NotifyOfPropertyChange(() => IncludeSignOfCodingInformation);
            }
        }

        public bool IsContentFlyoutOpen
        {
            get { return isContentFlyoutOpen; }
            set 
            { 
                if(isContentFlyoutOpen == value) return;
                isContentFlyoutOpen = value;
                NotifyOfPropertyChange(() => IsContentFlyoutOpen);
            }
        }
        public BindableCollection<CheckStateItem<PointRoleCategory>> PointRolesCategories { get; }

        public PointRoleSelectionKind PointRoleSelection
        {
            get => pointRoleSelection;
            // Has no equality check, so assigning the current kind again still reapplies it; for
            // example, setting All again re-checks every category.
            set
            {
                pointRoleSelection = value;
                // The checklist is updated before PointRoleSelection is announced, so listeners
                // see the matching checks.
                OnPointRoleSelectionChanged();
                NotifyOfPropertyChange(() => PointRoleSelection);
            }
        }

        public EnumViewModel PointRoleSelectionViewModel
        {
            get => pointRoleSelectionViewModel;
            private set
            {
                if (pointRoleSelectionViewModel == value) return;
                pointRoleSelectionViewModel = value;
            }
        }

        public override IDataOptions CreateOptions()
        {
            // SelectedItem is assumed set, which LoadOptions does in the constructor.
            var options = new GsiExportOptions
            {
                VersionKind = (GsiVersionKind)GsiVersionKindViewModel.SelectedItem!.Value,
                FormatKind = (GsiFormatKind)GsiFormatKindViewModel.SelectedItem!.Value,
                AdjustSlopeDistanceByGeometricPpm = adjustSlopeDistanceByGeometricPpm,
                IncludeSignOfCodingInformation = includeSignOfCodingInformation,
                TPSInstrumentSetupContent = writableGsiExportOptions?.TPSInstrumentSetupContent,
                TPSSetupObservationContent = writableGsiExportOptions?.TPSSetupObservationContent,
                TPSMeasurementContent = writableGsiExportOptions?.TPSMeasurementContent,
                TechnicalPointContent = writableGsiExportOptions?.TechnicalPointContent,
            };

            // Only checked categories are copied, in the checklist's order, which is descending
            // enum value.
            options.PointRoleCategories.AddRange(
                    PointRolesCategories
                        .Where(cat => cat.IsChecked)
                        .Select(pointRoleCategoryItem => pointRoleCategoryItem.Value)
                );

            // Saves on every call under the key LoadOptions reads, so the next construction starts
            // from these values.
            this.SaveSetting(options, "GsiExportOptions");

            return options;
        }

        public void ShowContentFlyout()
        {
            (ContentFlyoutViewModel as IActivate)?.Activate();
            IsContentFlyoutOpen = true;
        }

        private static PointRoleSelectionKind GetPointRoleSelection(
            IList<CheckStateItem<PointRoleCategory>> checkStateItems)
        {
            // All is true for an empty list, so no categories yields All rather than None. With
            // three items and two checked, both tests fail and the result is Selected.
            if (checkStateItems.All(static item => item.IsChecked))
            {
                return PointRoleSelectionKind.All;
            }

            if (checkStateItems.All(static item => !item.IsChecked))
            {
                return PointRoleSelectionKind.None;
            }

            return PointRoleSelectionKind.Selected;
        }

        private void LoadOptions()
        {
            // With no saved settings, a default GsiExportOptions supplies every starting value.
            var loadGsiExpOptions = this.LoadSettings<GsiExportOptions>("GsiExportOptions") ?? new GsiExportOptions();

            AdjustSlopeDistanceByGeometricPpm = loadGsiExpOptions.AdjustSlopeDistanceByGeometricPpm;

            IncludeSignOfCodingInformation = loadGsiExpOptions.IncludeSignOfCodingInformation;

            // The predicate is false only for Undefined.
            GsiFormatKindViewModel = new(
                        typeof(GsiFormatKind), loadGsiExpOptions.FormatKind,
                        value => (GsiFormatKind)value != GsiFormatKind.Undefined
            );

            GsiVersionKindViewModel = new(typeof(GsiVersionKind), loadGsiExpOptions.VersionKind,
                value => (GsiVersionKind)value != GsiVersionKind.Undefined
            );

            // Every item goes through the appender, which is disposed in the finally block even if
            // building the list throws.
            var observer = new BindableCollectionAppender<CheckStateItem<PointRoleCategory>>(PointRolesCategories);
            try
            {
                // None is left out of the checklist, and the highest enum value comes first.
                var pointRoleCategories = ((PointRoleCategory[])Enum.GetValues(typeof(PointRoleCategory)))
                    .Where(v => v != PointRoleCategory.None)
                    .OrderByDescending(v => v);

                foreach (var value in pointRoleCategories)
                {
                    var pointRoleCategory = new CheckStateItem<PointRoleCategory>(value);

                    // IsChecked is set before the handler is attached, so restoring saved checks
                    // does not trigger a recompute.
                    pointRoleCategory.IsChecked = loadGsiExpOptions.PointRoleCategories.Contains(pointRoleCategory.Value);

                    pointRoleCategory.PropertyChanged += OnPointRoleCategoryPropertyChanged;

                    observer.Add(pointRoleCategory);
                }
            }
            finally
            {
                ((IDisposable)observer).Dispose();
            }

            // Sets the backing field, not the property, so the setter's
            // OnPointRoleSelectionChanged cannot overwrite the restored checks. For example, one
            // saved category out of several gives Selected.
            pointRoleSelection = GetPointRoleSelection(PointRolesCategories);

            // Attached only after the list is filled, so the initial fill does not reach the
            // handler.
            PointRolesCategories.CollectionChanged += OnPointRoleCategoriesCollectionChanged;

            PointRoleSelectionViewModel = new(typeof(PointRoleSelectionKind), PointRoleSelection);

            // The flyout works on a clone, so the loaded instance is never modified by flyout
            // edits.
            writableGsiExportOptions = (GsiExportOptions)loadGsiExpOptions.CreateWritableClone();

            ContentFlyoutViewModel = new(writableGsiExportOptions) { FormatKind = loadGsiExpOptions.FormatKind };

            // Attached last because the handler writes to ContentFlyoutViewModel, which exists
            // only from the line above.
            GsiFormatKindViewModel.PropertyChanged += OnGsiFormatKindViewModelPropertyChanged;
        }

        private void OnAcceptContentFlyout(object obj)
        {
            // OnOk is called first, then the flyout is deactivated without closing and hidden.
            ContentFlyoutViewModel.OnOk();
            ((IDeactivate)ContentFlyoutViewModel).Deactivate(false);
            IsContentFlyoutOpen = false;
        }

        private void OnCancelContentFlyout(object obj)
        {
            // Same order as accept, with OnCancel in place of OnOk.
            ContentFlyoutViewModel.OnCancel();
            ((IDeactivate)ContentFlyoutViewModel).Deactivate(false);
            IsContentFlyoutOpen = false;
        }

        /// <summary>
        /// Runs on any property change of the format EnumViewModel, not only on selection, and
        /// assumes SelectedItem is set.
        /// </summary>
        private void OnGsiFormatKindViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            ContentFlyoutViewModel.FormatKind = (GsiFormatKind)GsiFormatKindViewModel.SelectedItem!.Value;

            NotifyOfPropertyChange(() => CanShowContentFlyout);

            NotifyOfPropertyChange(() => CanChangePointRoleSelection);

            NotifyOfPropertyChange(() => CanChangeAdjustSlopeDistanceByGeometricPpm);

            NotifyOfPropertyChange(() => CanChangeIncludeSignOfCodingInformation);
        }

        private void OnPointRoleCategoriesCollectionChanged(object sender,
            System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Writes the backing field and raises the notification by name, so the setter's
            // reapplication does not run again for a change that came from the list itself.
            pointRoleSelection = GetPointRoleSelection(PointRolesCategories);
            NotifyOfPropertyChange(nameof(PointRoleSelection));
        }

        private void OnPointRoleCategoryPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A single checkbox change recomputes the summary; unchecking the last checked item
            // turns Selected into None.
            pointRoleSelection = GetPointRoleSelection(PointRolesCategories);
            NotifyOfPropertyChange(nameof(PointRoleSelection));
        }

        /// <summary>
        /// Pushes the summary kind down onto the checkboxes. For None and All, each item's
        /// IsNotifying is switched off before its check changes, and switched back on by the loop
        /// after the switch.
        /// </summary>
        private void OnPointRoleSelectionChanged()
        {
            switch (pointRoleSelection)
            {
                case PointRoleSelectionKind.None:
                {
                    foreach (var pointRoleCategory in PointRolesCategories)
                    {
                        pointRoleCategory.IsNotifying = false;
                        pointRoleCategory.IsChecked = false;
                    }

                    break;
                }

                case PointRoleSelectionKind.All:
                {
                    foreach (var pointRoleCategory in PointRolesCategories)
                    {
                        pointRoleCategory.IsNotifying = false;
                        pointRoleCategory.IsChecked = true;
                    }

                    break;
                }

                case PointRoleSelectionKind.Selected:
                {
                    // Choosing Selected with nothing checked checks Instruments with notifications
                    // on. Its handler then recomputes the kind: Selected if other categories
                    // exist, All if Instruments is the only one.
                    if (!PointRolesCategories.Any(static cat => cat.IsChecked))
                    {
                        var item = PointRolesCategories.FirstOrDefault(
                            static pointRoleCategoryItem => pointRoleCategoryItem.Value == PointRoleCategory.Instruments
                        );
                        if (item is not null) item.IsChecked = true;
                    }

                    break;
                }

                default:
                    // Any value outside the three kinds throws.
                    throw new ArgumentOutOfRangeException();
            }

            foreach (var pointRoleCategory in PointRolesCategories)
            {
                pointRoleCategory.IsNotifying = true;
            }

            // The collection refresh reaches OnPointRoleCategoriesCollectionChanged, which
            // recomputes PointRoleSelection from the new checks after the silent changes above.
            PointRolesCategories.Refresh();
        }
    }
}

/*
 * Builds context menu items that either open an accuracy dialog for a GNSS setup or a level line,
 * or pass a selected list of points or measurements to the shared multi-edit provider. The two
 * dialog commands follow one sequence: fill a dialog view model from the domain object, replace
 * NaN values with adjustment-setting defaults, show the window, and only on confirmation box the
 * object, copy the values back, commit, and record a modify operation in the document history. A
 * cancelled dialog changes nothing. The multi-edit items only forward the document context and the
 * list they were given.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Dom;
using static Alrinor.Sprout.Dom.Application;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Windows.Gnss;
using Alrinor.Sprout.Dom.Windows.Level.Applications;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.MultiEdits;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Size = System.Windows.Size;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Dom.Extensions;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    public abstract partial class ContextMenuItemFactory
    {
        #region contextmenu handling for gnss setup

        /// <summary>
        /// The menu item is created at once, but the lambda runs only when the command executes, so
        /// the setup's accuracies and baselines are read at click time rather than when the menu is
        /// built.
        /// </summary>
        public static ContextMenuItem GnssAccuracyContextMenuItem(IDocumentContext context, IGNSSInstrumentSetup setup)
        {
            return new ContextMenuItem { Header = Resources.GnssToAllAccuracyContextMenu, Command = new ButtonCommand(o => 
            {
                // A setup with at least one baseline in the query cache is treated as a reference,
                // and one with none as a rover; this choice picks the default accuracies below and
                // is also passed to the dialog view model.
                bool hasBaselines = context.QueryCache.SetupToGNSSBaseline[setup].Any();

                ChangeGnssSetupViewModel viewModel = new ChangeGnssSetupViewModel(hasBaselines)
                {
                    CenteringHeightAccuracy = setup.CenteringHeightAccuracy
                };

                viewModel.CenteringPositionAccuracy = setup.CenteringPositionAccuracy;

                // NaN marks an unset accuracy. For example, a setup with baselines and a NaN
                // position accuracy is shown with GNSSReferenceCentringError, while the same setup
                // without baselines gets GNSSRoverCentringError.
                if (double.IsNaN(viewModel.CenteringPositionAccuracy))
                {
                    viewModel.CenteringPositionAccuracy = hasBaselines ? viewModel.DefaultAdjustmentSettings.GNSSReferenceCentringError : viewModel.DefaultAdjustmentSettings.GNSSRoverCentringError;
                }

                if (double.IsNaN(viewModel.CenteringHeightAccuracy))
                {
                    viewModel.CenteringHeightAccuracy = hasBaselines ? viewModel.DefaultAdjustmentSettings.GNSSReferenceHeightError : viewModel.DefaultAdjustmentSettings.GNSSRoverHeightError;
                }

                // The result is a nullable bool, and comparing it with true treats both false and
                // null as a cancel.
                var showRadWindow = IoC.Get<ISproutWindowManager>().ShowRadWindow(viewModel, DialogStyle.ButtonsBoth);

                if (showRadWindow == true)
                {
                    // The edited values are written to the boxed view model, not to the setup
                    // passed in, and that view model is the object the modify operation is built
                    // from.
                    IGNSSInstrumentSetup setupViewModel = SproutDomainViewModel.TryBox<IGNSSInstrumentSetup>(setup);
                    setupViewModel.CenteringHeightAccuracy = viewModel.CenteringHeightAccuracy;
                    setupViewModel.CenteringPositionAccuracy = viewModel.CenteringPositionAccuracy;

                    ISproutDomainViewModel domainViewModel = (ISproutDomainViewModel)setupViewModel;
                    // Commit must come before the modify operation is created, so that the
                    // operation is built from the committed values.
                    domainViewModel.Commit();

                    Operation changeOperation = Operation.Factory.NewModifyOperation(domainViewModel);
                    
                    // When the factory returns no operation, nothing is added to the history,
                    // although the view model has already been committed.
                    if (changeOperation != null)
                    {
                        context.Catalog.History.Do(changeOperation);
                    }
                }
            })};
        }

        #endregion

        #region contextmenu handling for abstract points

        public static ContextMenuItem MultiEditCodeContextMenuItem(IDocumentContext documentContext, List<AbstractPoint> abstractPoints)
        {
            // Only this item passes a can-execute delegate, which disables the command while the
            // list is empty. The lambda captures the list itself, so the count is read whenever
            // the command is evaluated.
            return new ContextMenuItem { Header = Resources.MultiEditMenuContextMenuAbstractPoints, Command = new ButtonCommand(o => { MultiEditProvider.Instance.EditCode(documentContext, abstractPoints); }, o => abstractPoints.Count > 0) };
        }

        #endregion

        #region contextmenu handling for tps measurements

        /// <summary>
        /// This item and the TPS items that follow have no can-execute delegate and forward the
        /// measurement list to the provider unchanged, including an empty one.
        /// </summary>
        public static ContextMenuItem MultiEditTpsMeasurementHeightCenteringContextMenuitem(IDocumentContext documentContext, List<TPSMeasurement> tpsMeasurements)
        {
            return new ContextMenuItem { Header = Resources.MultiEditMenuContextMenuTpsCenteringHeight, Command = new ButtonCommand(o => { MultiEditProvider.Instance.ChangeHeightOfMeasurementTargetPoints(documentContext, tpsMeasurements); }) };
        }

        public static ContextMenuItem MultiEditTpsMeasurementReflectorContextMenuItem(IDocumentContext documentContext, List<TPSMeasurement> tpsMeasurements)
        {
            return new ContextMenuItem { Header = Resources.MultiEditMenuContextMenuTpsReflectorType, Command = new ButtonCommand(o => { MultiEditProvider.Instance.ChangeReflectorTypeOfMeasurements(documentContext, tpsMeasurements); }) };
        }

        public static ContextMenuItem MultiEditTpsMeasurementReflectorOffsetContextMenuItem(IDocumentContext documentContext, List<TPSMeasurement> tpsMeasurements)
        {
            return new ContextMenuItem { Header = Resources.MultiEditMenuContextMenuTpsReflectorOffset, Command = new ButtonCommand(o => { MultiEditProvider.Instance.ChangeOffsetOfMeasurements(documentContext, tpsMeasurements); }) };
        }

        public static ContextMenuItem MultiEditTpsMeasurementCodeContextMenuitem(IDocumentContext documentContext, List<TPSMeasurement> tpsMeasurements)
        {
            return new ContextMenuItem { Header = Resources.MultiEditMenuContextMenuMeasurementTargetCode, Command = new ButtonCommand(o => { MultiEditProvider.Instance.EditTargetAbstractPointCode(documentContext, tpsMeasurements); }) };
        }

        /// <summary>
        /// Unlike its neighbours, this item takes instrument measurements rather than TPS
        /// measurements.
        /// </summary>
        public static ContextMenuItem MultiEditTpsMeasurementDataQualityContextMenuitem(IDocumentContext documentContext, List<TPSInstrumentMeasurement> tpsInstrumentMeasurements)
        {
            return new ContextMenuItem { Header = Resources.MultiEditMenuContextMenuTpsDataQuality, Command = new ButtonCommand(o => { MultiEditProvider.Instance.EditTpsMeasurementQuality(documentContext, tpsInstrumentMeasurements); }) };
        }

        public static ContextMenuItem MultiEditTpsMeasurementPropertiesContextMenuitem(IDocumentContext documentContext, List<TPSMeasurement> tpsMeasurements)
        {
            // The header refers to the instrument setup type, and the command hands the
            // measurements to ChangeTpsInstrumentSetup.
            return new ContextMenuItem { Header = Resources.MultiEditMenuContextMenuInstrumentSetupType, Command = new ButtonCommand(o => { MultiEditProvider.Instance.ChangeTpsInstrumentSetup(documentContext, tpsMeasurements); }) };
        }

        public static ContextMenuItem MultiEditTpsMeasurementPpmContextMenuitem(IDocumentContext documentContext, List<TPSMeasurement> tpsMeasurements)
        {
            return new ContextMenuItem { Header = Resources.MultiEditMenuContextMenuTpsGeometricPpm, Command = new ButtonCommand(o => { MultiEditProvider.Instance.ChangeGeometricalPpmOfMeasurements(documentContext, tpsMeasurements); }) };
        }

        public static ContextMenuItem MultiEditTpsMeasurementAtmosphericContextMenuitem(IDocumentContext documentContext, List<TPSMeasurement> tpsMeasurements)
        {
            return new ContextMenuItem { Header = Resources.MultiEditMenuContextMenuTpsAtmosphericPpm, Command = new ButtonCommand(o => { MultiEditProvider.Instance.ChangeAtmosphericPpmOfMeasurements(documentContext, tpsMeasurements); }) };
        }

        #endregion

        #region contextmenu handling for accuracies of LevelLineApplication

        /// <summary>
        /// Edits a level line's absolute and relative deviations together with one observation
        /// deviation that is applied to all of its measurements, following the same confirm, commit
        /// and history sequence as the GNSS item.
        /// </summary>
        public static ContextMenuItem MultiEditLevelLineApplicationQualityContextMenuitem(IDocumentContext documentContext, ILevelLineApplication levelApplication)
        {
            return new ContextMenuItem
            {
                Header = Resources.MultiEditMenuContextMenuApplicationDataQuality,
                Command = new ButtonCommand(o =>
                {
                    ChangeLevelApplicationQualityViewModel viewModel = new ChangeLevelApplicationQualityViewModel();

                    viewModel.AbsoluteStandardDeviation = levelApplication.AbsoluteStandardDeviation;
                    viewModel.RelativeStandardDeviation = levelApplication.RelativeStandardDeviation;

                    bool isDifferentialLeveling = levelApplication.Method == LevelMethod.DifferentialLeveling;

                    // A line with no result counts as not adjusted, so its absolute and relative
                    // deviations stay editable.
                    bool levelLineIsAdjusted = levelApplication.Result?.UsedBalanceMethod.IsAdjusted() ?? false;

                    // For example, an adjusted line that is not differentially levelled can edit
                    // only the observation deviation. A differentially levelled line can edit only
                    // the absolute and relative deviations.
                    viewModel.CanEditAbsoluteStandardDeviation = isDifferentialLeveling || !levelLineIsAdjusted;
                    viewModel.CanEditRelativeStandardDeviation = isDifferentialLeveling || !levelLineIsAdjusted;
                    viewModel.CanEditLevelObservationStandardDeviation = !isDifferentialLeveling;

                    // This deferred query flattens every measurement of every setup into one
                    // sequence. It is enumerated only by FirstOrDefault below.
                    IEnumerable<ILevelMeasurement> levelMeasurements = from levelSetup in levelApplication.LevelSetups
                                                                       from levelMeasurement in levelSetup.LevelMeasurements
                                                                       select levelMeasurement;

                    // The dialog shows the first measurement's deviation as the value for the
                    // whole line, because on confirm a changed value is written to every
                    // measurement. A line with no setups or measurements falls back to the level
                    // measurement default from the adjustment settings.
                    viewModel.LevelObservationStandardDeviation = levelMeasurements.FirstOrDefault()?.StandardDeviation ?? viewModel.DefaultAdjustmentSettings.StandardDeviationLevelMeasurement;
                    // Keeps the value as shown so a user edit can be detected after the dialog
                    // closes. Comparing with this value, instead of the measurements themselves,
                    // avoids overwriting differing deviations when the user leaves the field
                    // alone.
                    double shownLevelObservationStandardDeviation = viewModel.LevelObservationStandardDeviation;

                    // NaN deviations on the line are shown as the level line defaults from the
                    // adjustment settings, and on confirm those defaults are written back to the
                    // line.
                    if (double.IsNaN(viewModel.AbsoluteStandardDeviation))
                    {
                        viewModel.AbsoluteStandardDeviation = viewModel.DefaultAdjustmentSettings.StandardDeviationLevelLineAbsolute;
                    }

                    if (double.IsNaN(viewModel.RelativeStandardDeviation))
                    {
                        viewModel.RelativeStandardDeviation = viewModel.DefaultAdjustmentSettings.StandardDeviationLevelLineRelative;
                    }

                    var showRadWindow = IoC.Get<ISproutWindowManager>().ShowRadWindow(viewModel, DialogStyle.ButtonsBoth);

                    if (showRadWindow == true)
                    {
                        // Measurements are enumerated again from the boxed view model's setups, so
                        // that deviation changes go through the object that is committed below.
                        LevelLineApplicationViewModel levelLineApplicationViewModel = SproutDomainViewModel.TryBox<LevelLineApplicationViewModel>(levelApplication);

                        levelLineApplicationViewModel.AbsoluteStandardDeviation = viewModel.AbsoluteStandardDeviation;
                        levelLineApplicationViewModel.RelativeStandardDeviation = viewModel.RelativeStandardDeviation;

                        // This query is also deferred and only runs inside the loop when a change
                        // has to be applied.
                        IEnumerable<ILevelMeasurement> editedLevelMeasurements = from levelSetup in levelLineApplicationViewModel.LevelSetups
                                                                                 from levelMeasurement in levelSetup.LevelMeasurements
                                                                                 select levelMeasurement;

                        // When the dialog could edit the deviation and it was changed, every
                        // measurement in every setup gets the same value. Any deviations that
                        // differed before are then overwritten.
                        if (viewModel.CanEditLevelObservationStandardDeviation && !viewModel.LevelObservationStandardDeviation.Equals(shownLevelObservationStandardDeviation))
                        {
                            // For example, if the first measurement showed 0.5 and the user
                            // entered 0.3, every measurement is set to 0.3. Because double.Equals
                            // treats NaN as equal to NaN, an unchanged NaN does not trigger the
                            // overwrite.
                            foreach (ILevelMeasurement levelMeasurement in editedLevelMeasurements)
                            {
                                levelMeasurement.StandardDeviation = viewModel.LevelObservationStandardDeviation;
                            }
                        }

                        // Commit comes after both the line-level and the measurement-level
                        // assignments, so that one modify operation is built from all of them.
                        levelLineApplicationViewModel.Commit();

                        Operation changeOperation = Operation.Factory.NewModifyOperation(levelLineApplicationViewModel);

                        // A null operation leaves the history unchanged, as in the GNSS handler.
                        if (changeOperation != null)
                        {
                            documentContext.Catalog.History.Do(changeOperation);
                        }
                    }
                }),

            };
        }

        #endregion
    }
}

/*
 * Builds the context-menu trees for time series point results, TPS instrument setups and TPS
 * measurements. Each menu is a titled NodeViewModel whose Children hold the entries, and entries
 * appear in the order they are added. Results and setups each have a single-selection and a
 * multi-selection variant, and the multi-selection setup variant hands a lone setup to the
 * single-selection path. Some entries depend on license checkouts for TPS processing and imaging,
 * and some on data looked up through documentContext.QueryCache.
 */
namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    using System.Collections.Generic;
    using System.Linq;
    using Caliburn;
    using ComponentModel;
    using Contracts;
    using Contracts.CommandParameters;
    using Data;
    using Dom;
    using Dom.Analysis;
    using Dom.Tps;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Dom.Imaging;
    using Math;
    using Model;
    using Windows.ViewModels;
    using ApplicationCommand = Alrinor.Sprout.Windows.ApplicationCommand;
    using Properties;
    using Alrinor.Sprout.Windows.Controls;

    public sealed partial class EntityContextMenuFactory
    {
        /// <summary>
        /// Single-selection menu for one time series point result. When the item's metadata is not
        /// an ITimeSeriesPointResult, only the titled header is returned, with no children.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetTimeSeriesPointResultContextMenu(MenuItem menuItem)
        {
            var result = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("Time Series Point"));

            // The as cast yields null for any other metadata type, so the check below returns
            // instead of throwing.
            var timeSeriesPointResult = menuItem.MetadataProvider as ITimeSeriesPointResult;

            if (timeSeriesPointResult is null)
            {
                return result;
            }

            // The report entry is added only when the factory returns one.
            result.Children.AddIfNotNull(NewTimeSeriesPointReportMenuItem(documentContext, new[] { timeSeriesPointResult }));

            // The single result is wrapped in a one-element parameter array, the same shape the
            // multi-selection overload passes.
            result.Children.Add(NewTimeSeriesPointChartNodeViewModel(documentContext, new[] { CommandParametersFactory.NewTimeSeriesPointChartParameters(documentContext, timeSeriesPointResult, null) }));

            // The direct cast requires the result to also implement IEntity.
            result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, (IEntity)timeSeriesPointResult)));

            // The select entry is added only in the single-selection menu.
            AddSelectItemContextMenu(result, timeSeriesPointResult);

            return result;
        }

        private NodeViewModel<ContextMenuItemViewModel> GetTimeSeriesPointResultContextMenu(IEnumerable<MenuItem> arg)
        {
            // Non-result items become null and are dropped. For example, three selected items of
            // which one is a result give a menu for that one result.
            var timeSeriesPointResults = arg.ToList().Select(it => it.MetadataProvider as ITimeSeriesPointResult).WhereNotNull().ToList();

            var result = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("Time Series Point"));

            if (timeSeriesPointResults.Count == 0)
            {
                return result;
            }

            result.Children.AddIfNotNull(NewTimeSeriesPointReportMenuItem(documentContext, timeSeriesPointResults));

            result.Children.Add(NewTimeSeriesPointChartNodeViewModel(documentContext, timeSeriesPointResults.Select(tpr => CommandParametersFactory.NewTimeSeriesPointChartParameters(documentContext, tpr, null))));

            // OfType skips any result that is not an IEntity, so only entities are handed to the
            // delete item.
            result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, timeSeriesPointResults.OfType<IEntity>())));

            return result;
        }

        /// <summary>
        /// Full menu for one setup, in this order: metadata entries, licensed wizards, accuracy and
        /// PPM edits, image grouping, report, COGO, delete and select.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetTpsInstrumentSetupContextMenu(ITPSInstrumentSetup tpsInstrumentSetup)
        {
            var result = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("Instrument Setup"));

            result.Children.AddRange(GetMetadataProviderContextMenu(tpsInstrumentSetup).Children);

            // Without the Processing_TPS checkout, no separator or wizard entries are added, and
            // the accuracy entry follows the metadata entries directly.
            if (LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.Processing_TPS))
            {
                AddSeparator(result.Children);

                result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewSetupWizardMenuItem(documentContext, tpsInstrumentSetup)));

                // Append optional application wizard items.

                if (tpsInstrumentSetup.SetsOfAnglesApplication != null)
                {
                    result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewSetsOfAnglesWizardMenuItem(documentContext, tpsInstrumentSetup)));
                }

                // Both null and an empty collection skip the foresight wizard.
                if (tpsInstrumentSetup.MeasureForesightApplications != null && tpsInstrumentSetup.MeasureForesightApplications.Count > 0)
                {
                    var measureForesightWizardMenuItem = ContextMenuItemFactory.NewTpsMeasureForesightWizardMenuItem(documentContext, tpsInstrumentSetup);
                    // The foresight submenu is added only when it is non-null and has at least one
                    // child, so no empty submenu is shown.
                    if (measureForesightWizardMenuItem != null && measureForesightWizardMenuItem.Children.Count > 0)
                    {
                        result.Children.Add(measureForesightWizardMenuItem);
                    }
                }
            }

            // The lambda captures the setup, and the accuracy edit runs only when the entry is
            // invoked.
            result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Resources.ContextMenu_Edit_Accuracy, "edit", "Edit Accuracy", new DelegateCommand(_ => MultiEdits.MultiEditProvider.Instance.EditTpsSetupQuality(documentContext, new[] { tpsInstrumentSetup })))));

            // Reduced measurements are excluded, and ToList fixes the set when the menu is built.
            // For example, five measurements of which two are reduced leave three. The commands
            // then keep only concrete TPSMeasurement instances.
            var measurementListWithoutReduced = documentContext.QueryCache.SetupToTPSMeasurement[tpsInstrumentSetup].Where(it => !(it is TPSReducedMeasurement)).ToList();
            if (measurementListWithoutReduced.Count > 0)
            {
                result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Resources.TPSInstrumentSetupViewModel_ContextMenu_Edit_geometrical_PPM, "edit", "Edit PPM", new DelegateCommand(_ => MultiEdits.MultiEditProvider.Instance.ChangeGeometricalPpmOfMeasurements(documentContext, measurementListWithoutReduced.OfType<TPSMeasurement>().ToList())))));

                result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Resources.TPSInstrumentSetupViewModel_ContextMenu_Edit_Atmospheric_PPM, "edit", "Edit PPM", new DelegateCommand(_ => MultiEdits.MultiEditProvider.Instance.ChangeAtmosphericPpmOfMeasurements(documentContext, measurementListWithoutReduced.OfType<TPSMeasurement>().ToList())))));
            }

            // The && short-circuits, so the image lookup runs only after the Imaging checkout
            // succeeds. The lookup requires at least one image that is valid for an image group.
            // The separator is added even if both grouping submenus later turn out empty.
            if (LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.Imaging)
                && documentContext.QueryCache.SetupToImage[tpsInstrumentSetup].Where(it => it.IsValidForImageGroup()).ToList().Count != 0)
            {
                AddSeparator(result.Children);

                var addToImageGroupContextMenu = GetAddToImageGroupContextMenu(tpsInstrumentSetup);
                // Empty grouping submenus are left out.
                if (addToImageGroupContextMenu.Children.Any())
                {
                    result.Children.Add(addToImageGroupContextMenu);
                }

                var removeFromImageGroupingContextMenu = GetRemoveFromImageGroupNode(tpsInstrumentSetup);
                if (removeFromImageGroupingContextMenu.Children.Any())
                {
                    result.Children.Add(removeFromImageGroupingContextMenu);
                }
            }

            result.Children.AddIfNotNull(NewTPSInstrumentSetupReportMenuItem(documentContext, new[] { tpsInstrumentSetup }));

            // The setup is passed as IEntity, and the COGO entry is added only when the factory
            // returns one.
            result.Children.AddIfNotNull(NewCogoShiftRotateScaleMenuItem(documentContext, new[] { tpsInstrumentSetup as IEntity }));

            AddSeparator(result.Children);

            // The delete entry is offered only when the setup is a concrete Entity.
            var entity = tpsInstrumentSetup as Entity;
            if (entity != null)
            {
                result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, entity)));
            }

            AddSelectItemContextMenu(result, tpsInstrumentSetup);

            return result;
        }

        private NodeViewModel<ContextMenuItemViewModel> GetTpsInstrumentSetupContextMenu(IEnumerable<IMetadataProvider> arg)
        {
            // Only ITPSInstrumentSetup items are kept. Exactly one setup returns the full
            // single-selection menu.
            var tpsInstrumentSetups = arg.OfType<ITPSInstrumentSetup>().ToList();
            if (tpsInstrumentSetups.Count == 1)
            {
                return GetTpsInstrumentSetupContextMenu(tpsInstrumentSetups[0]);
            }

            // Two or more setups, or none, get a reduced menu with no wizards, PPM edits, delete
            // or select entries.
            var result = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("Instrument Setup"));

            // The accuracy edit receives the whole filtered list of setups.
            result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Resources.ContextMenu_Edit_Accuracy, "edit", "Edit Accuracy", new DelegateCommand(_ => MultiEdits.MultiEditProvider.Instance.EditTpsSetupQuality(documentContext, tpsInstrumentSetups)))));

            if (LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.Imaging))
            {
                // Unlike the single path, this does not check image validity before building the
                // grouping submenus.
                var addToImageGroupContextMenu = GetAddToImageGroupContextMenu(tpsInstrumentSetups);
                if (addToImageGroupContextMenu.Children.Any())
                {
                    result.Children.Add(addToImageGroupContextMenu);
                }

                var removeFromImageGroupingContextMenu = GetRemoveFromImageGroupNode(tpsInstrumentSetups);
                if (removeFromImageGroupingContextMenu.Children.Any())
                {
                    result.Children.Add(removeFromImageGroupingContextMenu);
                }

                if (result.Children.Count > 0)
                {
                    AddSeparator(result.Children);
                }
            }

            // The report and COGO entries are added only when their factories return an item.
            result.Children.AddIfNotNull(NewTPSInstrumentSetupReportMenuItem(documentContext, tpsInstrumentSetups));

            result.Children.AddIfNotNull(NewCogoShiftRotateScaleMenuItem(documentContext, tpsInstrumentSetups.OfType<IEntity>()));

            // Metadata entries go last here, while the single-selection menu puts them first.
            result.Children.AddRange(GetMetadataProviderContextMenu(tpsInstrumentSetups).Children);

            return result;
        }

        private NodeViewModel<ContextMenuItemViewModel> GetTPSMeasurementContextMenu(MenuItem menuItem)
        {
            // The direct cast requires the menu item's metadata to be an ITPSMeasurement.
            var measurementPoint = (ITPSMeasurement)menuItem.MetadataProvider;

            var isReducedTPSMeasurement = measurementPoint is ITPSReducedMeasurement;

            var result = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("Measurement"));

            result.Children.AddRange(GetMetadataProviderContextMenu(measurementPoint).Children);

            // Reduced measurements get no edit or forward-intersection entries.
            if (!isReducedTPSMeasurement)
            {
                // The edit and intersection factories take a list, so the single measurement is
                // wrapped in a one-element list.
                var list = new List<ITPSMeasurement> { measurementPoint };
                result.Children.AddRange(ContextMenuItemFactory.NewEditTPSMeasurementMenuItem(documentContext, list).Select(it => new NodeViewModel<ContextMenuItemViewModel>(it)));
                result.Children.Add(NewCogoComputeForwardIntersectionMenuItem(documentContext, list));
            }

            // The pattern match also rejects null, so the recover entry appears only for a
            // TechnicalPoint whose raw data is deleted.
            if (measurementPoint.TargetTechnicalPoint() is TechnicalPoint technicalPoint && technicalPoint.IsRawDataDeleted())
            {
                AddSeparator(result.Children);

                // The undelete parameters carry the target technical point in a one-element list.
                var list = new List<ITechnicalPoint> { measurementPoint.TargetTechnicalPoint() };
                result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
                    Resources.EntityContextMenuFactory_GetTechnicalPointContextMenu_Recover,
                    UnDeleteMenuItemIconKey,
                    UnDeleteMenuItemText,
                    ApplicationCommand.Create(CommandNames.UnDeleteTechnicalPoint, false),
                    new UndeleteTechnicalPointParameters(documentContext, list))));
            }

            // The generic measurement entries for the same menu item follow after a separator.
            AddSeparator(result.Children);

            result.Children.AddRange(GetMeasurementContextMenu(menuItem).Children);

            return result;
        }
    }
}

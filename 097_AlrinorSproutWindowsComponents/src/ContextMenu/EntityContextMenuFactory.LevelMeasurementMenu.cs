/*
 * Builds the context menu for one level measurement by first finding where it is stored in the
 * document's cached level applications, then adding edit, library and report items that depend on
 * where it was found. Measure applications are searched first and line application setups second,
 * and the result is an object reference rooted at the owning application. If nothing matches, an
 * empty root menu is returned. Otherwise the edit items are added only when the level processing
 * feature can be checked out, and a selection item is appended in either case.
 */
using Alrinor.Sprout.Workspace;
using System.Linq;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Level.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Adjustment;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Operations.Gnss;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Operations.Mvs;
using Alrinor.Sprout.Operations.Pcl;
using Alrinor.Sprout.Windows.Events;
using System.Linq.Expressions;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    public sealed partial class EntityContextMenuFactory
    {
        /// <summary>
        /// Matching uses deep equality rather than reference identity, so a structurally identical
        /// copy of a stored measurement still resolves to a stored location.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetLevelMeasurementContextMenu(ILevelMeasurement levelMeasurement)
        {
            // The root node uses the fully qualified method path for both of its first two string
            // arguments, and the items built below are attached as its children.
            var contextMenu = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel($"{nameof(Alrinor.Sprout.Windows.Components)}.{nameof(Alrinor.Sprout.Windows.Components.ContextMenu)}.{nameof(Alrinor.Sprout.Windows.Components.ContextMenu.EntityContextMenuFactory)}.{nameof(GetLevelMeasurementContextMenu)}", $"{nameof(Alrinor.Sprout.Windows.Components)}.{nameof(Alrinor.Sprout.Windows.Components.ContextMenu)}.{nameof(Alrinor.Sprout.Windows.Components.ContextMenu.EntityContextMenuFactory)}.{nameof(GetLevelMeasurementContextMenu)}", (string)null));

            // Both values stay null until a match is found; objectReference doubles as the found
            // flag that ends every loop.
            IObjectReference objectReference = null;
            // Set only when the match comes from a line application, and it alone decides whether
            // the report item is offered.
            ILevelLineApplication levelLineApplication = null;
            // Null applications are skipped, and the first match in cache order wins, so equal
            // measurements in two applications resolve to the earlier one.
            foreach (var levelMeasureApplication in documentContext.QueryCache.LevelMeasureApplications.Where(x => x !=null))
            {
                for (int index = 0; index < levelMeasureApplication.Measurements.Count; index++)
                {
                    var item = levelMeasureApplication.Measurements[index];
                    if (item != null && Alrinor.Sprout.Model.DomainObject.AreDomainObjectsDeepEqual(item, levelMeasurement))
                    {
                        // The path expression captures the loop variable index itself, and the
                        // break right after it keeps index at the matched position, for example 2
                        // when Measurements[2] matched.
                        objectReference = ObjectReference.Create(levelMeasureApplication, (LevelMeasureApplication la) => la.Measurements[index]);
                        break;
                    }
                }

                // Propagates the inner break so that no later application can overwrite the
                // reference.
                if (objectReference != null)
                {
                    break;
                }
            }

            // Line applications are searched only when no measure application held an equal
            // measurement.
            if (objectReference == null)
            {
                foreach (var levelLineApp in documentContext.QueryCache.LevelLineApplications)
                {
                    // Offset and corner measurement line applications are skipped, so a
                    // measurement stored only in them returns an empty menu.
                    if (levelLineApp.Method == LevelMethod.OffsetMeasurements || levelLineApp.Method == LevelMethod.CornerMeasurements)
                    {
                        continue;
                    }
                    if (levelLineApp.LevelSetups.Count > 0)
                    {
                        for (int indexSetup = 0; indexSetup < levelLineApp.LevelSetups.Count; indexSetup++)
                        {
                            var setup = levelLineApp.LevelSetups[indexSetup];
                            if (setup != null)
                            {
                                if (setup.Measurements.Count > 0)
                                {
                                    for (int indexObservation = 0; indexObservation < setup.Measurements.Count; indexObservation++)
                                    {
                                        var item = setup.Measurements[indexObservation];
                                        if (item != null && Alrinor.Sprout.Model.DomainObject.AreDomainObjectsDeepEqual(item, levelMeasurement))
                                        {
                                            // Both indexSetup and indexObservation are captured,
                                            // and the breaks leave them at the match, for example
                                            // setup 1 and observation 3 for
                                            // LevelSetups[1].Measurements[3].
                                            objectReference = ObjectReference.Create(levelLineApp, (LevelLineApplication la) => la.LevelSetups[indexSetup].Measurements[indexObservation]);
                                            levelLineApplication = levelLineApp;
                                            break;
                                        }
                                    }
                                    // This break and the one below unwind the setup loop and then
                                    // the application loop.
                                    if (objectReference != null)
                                    {
                                        break;
                                    }
                                }
                            }
                        }

                        if (objectReference != null)
                        {
                            break;
                        }
                    }
                }
            }

            // When the measurement is found nowhere, even the selection item is omitted.
            if (objectReference == null)
            {
                return contextMenu;
            }

            // for licensing check
            if (LicenseMonitor.Instance.TryCheckOut(Sprout.Branding.Product.Features.Processing_Level))
            {
                // The root type chooses the items: line applications get standard deviation, staff
                // correction and target code editing, while measure applications get target code
                // editing only.
                if (objectReference.RootType == typeof(LevelLineApplication))
                {
                    // Line app
                    contextMenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
                        Properties.Resources.MultiEditProvider_EditStandardDeviation,
                        "Editing_LevelMeasurementStdDev",
                        $"Alrinor.Sprout.Interactivity.Reporting.thirdpage_fpr",
                        new DelegateCommand(x => MultiEdits.MultiEditProvider.Instance.EditStandardDeviation(new Alrinor.Sprout.Utility.Pair<System.Collections.Generic.IEnumerable<IObjectReference>, IDocumentContext>(new[] { objectReference }, this.documentContext))))));
                    // Like the standard deviation item, this passes a one-element reference list
                    // with the document context to the shared multi-edit provider.
                    contextMenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_EditStaffCorrection, "Editing_LevelStaffCorrection", $"Alrinor.Sprout.Interactivity.Reporting.thirdpage_fpr", new DelegateCommand(x => MultiEdits.MultiEditProvider.Instance.EditLevelStaffCorrection(new Alrinor.Sprout.Utility.Pair<System.Collections.Generic.IEnumerable<IObjectReference>, IDocumentContext>(new[] { objectReference }, documentContext))))));
                    // The generic arguments pair each application type with its view model, so the
                    // target code item edits through the matching application.
                    contextMenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewEditLevelMeasurementTargetCodeMenuItem<LevelLineApplication, LevelLineApplicationViewModel>(documentContext, objectReference)));
                }
                else if (objectReference.RootType == typeof(LevelMeasureApplication))
                {
                    contextMenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewEditLevelMeasurementTargetCodeMenuItem<LevelMeasureApplication, LevelMeasureApplicationViewModel>(documentContext, objectReference)));
                }

                // Adding to library points is offered only when the measured target resolves to a
                // virtual technical point, whichever application type holds the measurement.
                if (levelMeasurement.TargetTechnicalPoint() is VirtualTechnicalPoint)
                {
                    contextMenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_AddToLibraryPoints, "Alrinor.Sprout.Interactivity.Reporting.thirdpage_fpr", "Alrinor.Sprout.Interactivity.Reporting.thirdpage_fpr", Alrinor.Sprout.Windows.Controls.Commands.LevelMeasuredVirtualPointToLibraryPoint, new LevelLineApplicationParameters(documentContext, null, null, new[] { objectReference }))));
                }

                // The report item covers the single owning line application, and AddIfNotNull
                // drops it when the factory returns no item.
                if (levelLineApplication != null)
                {
                    contextMenu.Children.AddIfNotNull(NewLevelApplicationReportMenuItem(documentContext, new[] { levelLineApplication }));
                }
            }

            // Runs whether or not the license checkout succeeded, so an unlicensed user still gets
            // the selection item.
            AddSelectItemContextMenu(contextMenu, objectReference);
            return contextMenu;
        }
    }
}

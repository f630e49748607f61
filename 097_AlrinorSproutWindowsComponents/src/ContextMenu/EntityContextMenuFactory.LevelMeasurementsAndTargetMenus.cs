#pragma warning disable SA1402 // Disable multiple build-in types in one file
#pragma warning disable SA1649 // Disable file name does not match first type name
#pragma warning disable IDE1006 // Disable naming rules violation
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Gnss;
using Alrinor.Sprout.Dom.Windows.Level.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    public sealed partial class EntityContextMenuFactory
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Maintainability",
            "CA1502:Avoid excessive complexity",
            Justification = "Split up: 2021-09-29;Mustermann: Use factory pattern to handle creation")]
        private NodeViewModel<ContextMenuItemViewModel> GetLevelMeasurementContextMenu(IEnumerable<IMetadataProvider> arg)
        {
            // Only level measurements count; any other provider in the selection is ignored, so a
            // mixed selection builds the menu from its measurements alone.
            var levelMeasurements = arg.OfType<LevelMeasurement>().ToList();

            var contextMenu = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("Level Measurements"));

            // A single measurement is delegated to the single-item overload before the licence
            // check below, so that path applies its own rules.
            if (levelMeasurements.Count == 1)
            {
                return this.GetLevelMeasurementContextMenu(levelMeasurements.FirstOrDefault());
            }

            // Multi-selection needs the level processing licence; without it the menu has only its
            // header and no items.
            if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_Level))
            {
                return contextMenu;
            }

            var levelMeasurementReferences = new List<IObjectReference>();
            var levelLineApplications = new EntitySet<ILevelLineApplication>();

            foreach (var levelLineApplication in this.documentContext.QueryCache.LevelLineApplications)
            {
                // Double-Z and unknown-method lines are skipped here; unknown-method measurements
                // are looked up among measure applications further down.
                if (levelLineApplication.Method is LevelMethod.DoubleZ or LevelMethod.Unknown)
                {
                    continue;
                }

                if (levelLineApplication.LevelSetups.Count == 0)
                {
                    continue;
                }

                for (int setupIndex = 0; setupIndex < levelLineApplication.LevelSetups.Count; setupIndex++)
                {
                    var levelSetup = levelLineApplication.LevelSetups[setupIndex];
                    if (levelSetup is null || levelSetup.Measurements.Count == 0)
                    {
                        continue;
                    }

                    for (int observationIndex = 0; observationIndex < levelSetup.Measurements.Count; observationIndex++)
                    {
                        var currentlevelMeasurement = levelSetup.Measurements[observationIndex];

                        // Matching is by reference, not by value, so two equal measurements on
                        // different setups resolve to their own positions.
                        if (currentlevelMeasurement is null || !levelMeasurements.Any(o => ReferenceEquals(o, currentlevelMeasurement)))
                        {
                            continue;
                        }

                        // The loop indices are copied so each lambda keeps its own setup and
                        // observation index instead of the shared loop variable's final value.
                        int setup = setupIndex;
                        int observation = observationIndex;

                        // The reference stores a path from the application down to the
                        // measurement, not the measurement object itself.
                        levelMeasurementReferences.Add(
                            ObjectReference.Create(
                                levelLineApplication,
                                o => o.LevelSetups[setup].Measurements[observation]));

                        // The owning application is recorded per matched measurement and later
                        // feeds the report item.
                        levelLineApplications.Add(levelLineApplication);
                    }

                    // Searching stops once every selected measurement has a reference; these two
                    // checks end the setup loop and then the application loop.
                    if (levelMeasurementReferences.Count == levelMeasurements.Count)
                    {
                        break;
                    }
                }

                if (levelMeasurementReferences.Count == levelMeasurements.Count)
                {
                    break;
                }
            }

            // The fallback search runs only when some selected measurements were not found on a
            // level line, and it looks only at unknown-method measure applications.
#if OTHER_DOMAIN_VERSION
            if (levelMeasurementReferences.Count < levelMeasurements.Count)
            {
                foreach (var current in this.documentContext.QueryCache.LevelMeasureApplications.Where(o => o.Method == LevelMethod.Unknown))
                {
                    for (int measurementIndex = 0; measurementIndex < current.Measurements.Count; measurementIndex++)
                    {
                        var currentlevelMeasurement = current.Measurements[measurementIndex];
                        if (currentlevelMeasurement is null)
                        {
                            continue;
                        }

                        if (levelMeasurements.Any(o => ReferenceEquals(o, currentlevelMeasurement)))
                        {
                            // The index is copied for the same closure reason as above.
                            int index = measurementIndex;

                            levelMeasurementReferences.Add(
                                ObjectReference.Create(
                                    current,
                                    o => o.Measurements[index]));
                        }

                        if (levelMeasurementReferences.Count == levelMeasurements.Count)
                        {
                            break;
                        }
                    }

                    if (levelMeasurementReferences.Count == levelMeasurements.Count)
                    {
                        break;
                    }
                }
            }
#endif

            // If no selected measurement could be located, only the header is returned.
            if (levelMeasurementReferences.Count == 0)
            {
                return contextMenu;
            }

            // This is a deferred query: it is re-evaluated on every enumeration, including when a
            // command below runs, so it reflects the continuum at that moment.
            IEnumerable<IObjectReference> measurementReferencesByLevelLineApplication =
                levelMeasurementReferences.Where(o => o.ToRootReference().TryGetObject(documentContext.Resolver) is ILevelLineApplication);

            // Standard deviation, staff correction and level-line target code edits are offered
            // only for measurements that resolve to a level line application.
            if (measurementReferencesByLevelLineApplication.Any())
            {
                contextMenu.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(
                            text: Properties.Resources.MultiEditProvider_EditStandardDeviation,
                            automationId: "EditStandardDeviation",
                            imageKey: "ModifyPointOnLevelLineStandardDeviation",
                            command: new DelegateCommand(o => MultiEdits.MultiEditProvider.Instance.EditStandardDeviation(new Alrinor.Sprout.Utility.Pair<IEnumerable<IObjectReference>, IDocumentContext>(measurementReferencesByLevelLineApplication, documentContext))))));

                contextMenu.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(
                            text: Properties.Resources.MultiEditProvider_EditStaffCorrection,
                            automationId: "EditStaffCorrection",
                            imageKey: "ModifyPointOnLevelLineStandardDeviation",
                            command: new DelegateCommand(o => MultiEdits.MultiEditProvider.Instance.EditLevelStaffCorrection(new Alrinor.Sprout.Utility.Pair<IEnumerable<IObjectReference>, IDocumentContext>(measurementReferencesByLevelLineApplication, documentContext))))));

                contextMenu.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        ContextMenuItemFactory.NewEditLevelMeasurementTargetCodeMenuItem<LevelLineApplication, LevelLineApplicationViewModel>(
                            documentContext,
                            measurementReferencesByLevelLineApplication)));
            }

            // Also deferred; resolves references that point into level measure applications, whose
            // only edit here is the target code.
            IEnumerable<IObjectReference> measurementReferencesByLevelMeasureApplication =
                levelMeasurementReferences.Where(o => o.ToRootReference().TryGetObject(documentContext.Resolver) is LevelMeasureApplication);

            if (measurementReferencesByLevelMeasureApplication.Any())
            {
                contextMenu.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        ContextMenuItemFactory.NewEditLevelMeasurementTargetCodeMenuItem<LevelMeasureApplication, LevelMeasureApplicationViewModel>(
                            documentContext,
                            measurementReferencesByLevelMeasureApplication)));
            }

            // Adding to the library needs at least one measurement with a known method, but the
            // parameters carry every located reference, including any found in measure
            // applications.
#if OTHER_DOMAIN_VERSION
            if (levelMeasurements.Any(o => o.Method != LevelMethod.Unknown))
            {
                contextMenu.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(
                            Properties.Resources.ContextMenuItem_AddToLibraryPoints,
                            "Ctrl + Shift + L",
                            "AddLibraryPoints",
                            ApplicationCommand.Create(CommandName.AddSpatialObjectToLibrary, false),
                            new LevelLineApplicationParameters(documentContext, null, null, levelMeasurementReferences))));
            }
#endif

            // The report covers only level line applications; measurements found solely in measure
            // applications do not produce a report item.
            if (levelLineApplications.Count > 0)
            {
                contextMenu.Children.AddIfNotNull(NewLevelApplicationReportMenuItem(this.documentContext, levelLineApplications));
            }

            return contextMenu;
        }

        /// <summary>
        /// Builds the menu for one level target by locating the level line measurement whose target
        /// deep-equals it.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetLevelTargetContextMenu(ILevelTarget levelTarget)
        {
            NodeViewModel<ContextMenuItemViewModel> contextMenu
                = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("Level Target"));

            IObjectReference setupObjectReference = null;
            ILevelLineApplication levelLineApplication = null;
            // Holds whether the matched measurement is a foresight on a setup other than the last,
            // which is where a line can be split.
            bool multiFS = false;

            foreach (var current in this.documentContext.QueryCache.LevelLineApplications)
            {
                // Double-Z and unknown-method lines are not searched, so targets on them get a
                // menu with only its header.
                if (current.Method is LevelMethod.DoubleZ or LevelMethod.Unknown)
                {
                    continue;
                }

                if (current.LevelSetups.Count == 0)
                {
                    continue;
                }

                for (int setupIndex = 0; setupIndex < current.LevelSetups.Count; setupIndex++)
                {
                    var levelSetup = current.LevelSetups[setupIndex];
                    if (levelSetup is null || levelSetup.Measurements.Count == 0)
                    {
                        continue;
                    }

                    for (int indexObservation = 0; indexObservation < levelSetup.Measurements.Count; indexObservation++)
                    {
                        var levelMeasurement = levelSetup.Measurements[indexObservation];

                        if (levelMeasurement is null)
                        {
                            continue;
                        }

                        // Recomputed for every measurement; the value kept is the one for the
                        // matched measurement because the loops break right after the match.
                        multiFS = levelMeasurement.IsForesightMeasurement()
                            && setupIndex != current.LevelSetups.Count - 1;

                        // Deep equality is used, so the first structurally equal target wins even
                        // if another measurement holds the same object.
                        if (DomainObject.AreDomainObjectsDeepEqual(
                            levelMeasurement.Target,
                            levelTarget))
                        {
                            // The reference points at the target inside the measurement, and is
                            // what split, library and select items act on.
                            setupObjectReference
                                = ObjectReference.Create(
                                    current,
                                    o => o.LevelSetups[setupIndex].Measurements[indexObservation].Target);

                            levelLineApplication = current;
                            break;
                        }
                    }

                    if (setupObjectReference is not null)
                    {
                        break;
                    }
                }

                if (setupObjectReference is not null)
                {
                    break;
                }
            }

            // An unmatched target yields only the header.
            if (setupObjectReference is not null)
            {
                // The licence gates splitting and adding to the library; the report and select
                // items below are offered without it.
                if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_Level))
                {
                    // A foresight on the final setup ends the line, so splitting is offered only
                    // for earlier setups.
                    if (multiFS)
                    {
                        contextMenu.Children.Add(
                            new NodeViewModel<ContextMenuItemViewModel>(
                                new ContextMenuItemViewModel(
                                    Properties.Resources.ContextMenuItem_SplitLevelLine,
                                    CommandName.SplitLevelLine,
                                    "SplitLevelLine",
                                    ApplicationCommand.Create(CommandName.SplitLevelLine, false),
                                    new LevelLineApplicationParameters(
                                        documentContext,
                                        null,
                                        new[] { setupObjectReference },
                                        null))));
                    }

                    // Only targets on virtual technical points can be added to the library.
                    if (levelTarget.TechnicalPoint is VirtualTechnicalPoint)
                    {
                        contextMenu.Children.Add(
                            new NodeViewModel<ContextMenuItemViewModel>(
                                new ContextMenuItemViewModel(
                                    Properties.Resources.ContextMenuItem_AddToLibraryPoints,
                                    "Ctrl + Shift + L",
                                    "AddLibraryPoints",
                                    ApplicationCommand.Create(CommandName.AddSpatialObjectToLibrary, false),
                                    new LevelLineApplicationParameters(
                                        documentContext,
                                        null,
                                        new[] { setupObjectReference },
                                        null))));
                    }
                }

                // The report is built for the single line that holds the target.
                contextMenu.Children.AddIfNotNull(NewLevelApplicationReportMenuItem(this.documentContext, new[] { levelLineApplication }));
                AddSelectItemContextMenu(contextMenu, setupObjectReference);
            }

            return contextMenu;
        }
    }
}

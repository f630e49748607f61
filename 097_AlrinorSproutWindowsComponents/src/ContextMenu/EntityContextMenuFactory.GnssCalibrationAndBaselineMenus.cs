/*
 * Builds the project tree's context menus for GNSS antenna calibration items and GNSS baseline
 * items, each in a single-item and a multi-select form. The calibration menus resolve each item's
 * entity reference and parent antenna from the document's query cache. When either GNSS processing
 * license checks out, they offer an "add to calibration set" submenu listing agency names the
 * antenna does not yet hold for the same correction kind, followed by a "new set" entry. A delete
 * entry is added for non-predefined calibrations. The baseline menus stitch together metadata
 * provider entries, edit entries, a separator and the measurement entries in that order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.UI;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using static Alrinor.Sprout.Windows.Components.Extensions;
using static Alrinor.Sprout.Windows.Controls.Commands;
using Alrinor.Sprout.Windows.Controls.Primitives;
using System.Windows;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.Behaviors;

namespace Alrinor.Sprout.Windows.Components.ContextMenu;

/// <summary>
/// Defines the context menu on the project tree.
/// </summary>
public sealed partial class EntityContextMenuFactory
{
    /// <summary>
    /// Returns null when the item's provider is not a calibration, when no entity reference can be
    /// resolved, or when its antenna is not found in the query cache.
    /// </summary>
    private NodeViewModel<ContextMenuItemViewModel> GetGNSSAntennaCalibrationContextMenu(MenuItem menuItem)
    {
        if (menuItem.MetadataProvider is not GNSSAntennaCalibration gnssAntennaCalibration)
        {
            return null;
        }
        
        // Prefers the explicit ObjectReference and falls back to the view model's ERef; both may
        // be missing.
        var itemEntityReference = menuItem.ObjectReference ?? menuItem.DomainItemViewModel?.ERef;

        if (itemEntityReference is null)
        {
            return null;
        }

        // Get the parent antenna.
        GNSSAntenna antenna = this.documentContext.QueryCache.GNSSAntennas.Find(itemEntityReference.RootId);
        // The antenna is looked up by the reference's RootId, so the calibration is treated as
        // belonging to the antenna with that id.
        if (antenna is null)
        {
            return null;
        }

        // Setup Context.
        NodeViewModel<ContextMenuItemViewModel> root = new(
            new ContextMenuItemViewModel(
                Properties.Resources.ContextMenuItem_Expand,
                "ContextMenuItem.View"));
        // Either license enables the submenu; because of short-circuiting, the Single feature is
        // only tried when the Dual checkout fails.
        if (LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.Processing_GNSS_Dual)
            || LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.Processing_GNSS_Single))
        {
            NodeViewModel<ContextMenuItemViewModel> addToCalibrationSet = new(
                new ContextMenuItemViewModel(
                    Properties.Resources.ContextMenuItem_AddToCalibrationSet,
                    "ContextMenuItem.Insert",
                    "AddToCalibrationSet48px"));
            // Agencies already used on this antenna for the same correction kind, compared
            // case-insensitively.
            var existingNames = antenna.Calibrations.Where(c => c.CorrectionKind == gnssAntennaCalibration.CorrectionKind).Select(static c => c.Agency).ToHashSet(StringComparer.InvariantCultureIgnoreCase);
            // Agencies from every calibration of every cached antenna, regardless of correction
            // kind.
            var allNames = this.documentContext.QueryCache.GNSSAntennas.SelectMany(static a => a.Calibrations).Select(static c => c.Agency).ToHashSet(StringComparer.InvariantCultureIgnoreCase);

            // Example: the antenna has {"A"} for this kind and the cache has {"A","B"}, so only
            // "B" is offered as a set to add to.
            allNames.RemoveRange(existingNames);
            
            foreach (string name in allNames)
            {
                // The set name combines the agency with the correction kind and is used for both
                // the header and the second label argument.
                string header = GNSSAntennaCalibrationExtensions.GetGNSSAntennaCalibrationSetName(name,
                    gnssAntennaCalibration.CorrectionKind);

                addToCalibrationSet.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
                    header,
                    header,
                    "ContextMenuItem.Edit",
                    ApplicationCommand.Create("GNSSAntennaCalibration.Add"),
                    new GNSSAntennaCalibrationParameters(
                        this.documentContext,
                        new[] { itemEntityReference },
                        name,
                        gnssAntennaCalibration.CorrectionKind))));
            }

            // The new-set entry passes an empty agency name and is added even when no existing set
            // is offered.
            addToCalibrationSet.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
                Properties.Resources.ContextMenuItem_NewCalibrationSet,
                Properties.Resources.ContextMenuItem_NewCalibrationSet,
                "ContextMenuItem.New",
                ApplicationCommand.Create("GNSSAntennaCalibration.New"),
                new GNSSAntennaCalibrationParameters(
                    this.documentContext,
                    new[] { itemEntityReference },
                    string.Empty,
                    gnssAntennaCalibration.CorrectionKind))));

            root.Children.Add(addToCalibrationSet);
        }

        // Predefined calibrations get no delete entry.
        if (!gnssAntennaCalibration.IsPredefined())
        {
            root.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(
                this.documentContext, itemEntityReference)));
        }

        // Selection entries are appended after the add and delete entries.
        AddSelectItemContextMenu(root, itemEntityReference);

        return root;
    }

    /// <summary>
    /// Handle multi-select scenario.
    /// </summary>
    private NodeViewModel<ContextMenuItemViewModel> GetGNSSAntennaCalibrationContextMenu(IEnumerable<MenuItem> arg)
    {
        // Collects the accepted menu items: calibrations with a non-Absolute correction kind and a
        // resolvable reference.
        var selectedEntityReferences = new List<MenuItem>();
        // Absolute works as an "unset" marker because Absolute calibrations are skipped below, so
        // the first accepted item always replaces it.
        var selectedCorrectionKind = AntennaCorrectionKind.Absolute;
        var correctionKindSame = true;
        foreach (var v in arg)
        {
            if (v.MetadataProvider is not GNSSAntennaCalibration gnssAntennaCalibration)
            {
                continue;
            }

            if (gnssAntennaCalibration.CorrectionKind == AntennaCorrectionKind.Absolute)
            {
                continue;
            }

            var itemEntityReference = v.ObjectReference ?? v.DomainItemViewModel?.ERef;
            if (itemEntityReference is null) { continue; }

            if (selectedCorrectionKind == AntennaCorrectionKind.Absolute)
            {
                selectedCorrectionKind = gnssAntennaCalibration.CorrectionKind;
            }
            else if (selectedCorrectionKind != gnssAntennaCalibration.CorrectionKind)
            {
                // Once any accepted item's kind differs from the first, the flag stays false for
                // the rest of the loop.
                correctionKindSame = correctionKindSame && false;
            }

            selectedEntityReferences.Add(v);
        }

        if (selectedEntityReferences.Count == 0)
        {
            return null;
        }

        // A single accepted item uses the single-item menu, which also filters by that antenna's
        // existing sets and adds the selection entries.
        if (selectedEntityReferences.Count == 1)
        {
            return GetGNSSAntennaCalibrationContextMenu(selectedEntityReferences[0]);
        }

        NodeViewModel<ContextMenuItemViewModel> root = new(new ContextMenuItemViewModel(
            Properties.Resources.ContextMenuItem_Expand,
            "ContextMenuItem.View"));
        var items = selectedEntityReferences.Select(static m => m.ObjectReference ?? m.DomainItemViewModel?.ERef).ToList();

        // With mixed correction kinds no add-to-set submenu is built, and the root may be returned
        // with only a delete entry or with no children.
        if (correctionKindSame)
        {
            if (LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.Processing_GNSS_Dual)
                || LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.Processing_GNSS_Single))
            {
                // Unlike the single-item menu, the names are not reduced up front; each name is
                // filtered against every antenna below.
                var allNames = this.documentContext.QueryCache.GNSSAntennas
                    .SelectMany(static a => a.Calibrations).Select(static c => c.Agency)
                    .ToHashSet(StringComparer.InvariantCultureIgnoreCase);

                NodeViewModel<ContextMenuItemViewModel> addToCalibrationSet = new(
                    new ContextMenuItemViewModel(
                        Properties.Resources.ContextMenuItem_AddToCalibrationSet,
                        "ContextMenuItem.Insert",
                        "AddToCalibrationSet48px"));

                // Get all IDs that have the same correction type.
                var antennaCalibrationSetById = new Dictionary<string, HashSet<string>>();
                foreach (var itemEntityReference in items)
                {
                    GNSSAntenna antenna = this.documentContext.QueryCache.GNSSAntennas.Find(itemEntityReference.RootId);
                    if (antenna is null)
                    {
                        continue;
                    }

                    // One agency set per antenna id, so several selected calibrations of the same
                    // antenna share a single set.
                    var calibrationSet = antennaCalibrationSetById.GetOrAdd(antenna.Id, static _ => new HashSet<string>());
                    foreach (var calibration in antenna.Calibrations
                                 .Where(calibration => calibration.CorrectionKind == selectedCorrectionKind))
                    {
                        calibrationSet.Add(calibration.Agency);
                    }
                }

                // generate context menu.
                foreach (var name in allNames)
                {
                    // Check for the presence in sequence.
                    if (!antennaCalibrationSetById.Any(pair => !pair.Value.Contains(name)))
                    {
                        // A name is skipped only when every antenna already has it. Example: X has
                        // {A,B} and Y has {A}, so A is skipped and B is offered. If no antenna was
                        // found, the dictionary is empty and every name is skipped.
                        continue;
                    }

                    string header = GNSSAntennaCalibrationExtensions
                        .GetGNSSAntennaCalibrationSetName(name, selectedCorrectionKind);

                    addToCalibrationSet.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
                        header,
                        header,
                        "ContextMenuItem.Edit",
                        ApplicationCommand.Create("GNSSAntennaCalibration.Add"),
                        new GNSSAntennaCalibrationParameters(
                            this.documentContext,
                            items,
                            name,
                            selectedCorrectionKind))));
                }

                // Once the kinds match and a license is held, the new-set entry is always added
                // for all selected references.
                addToCalibrationSet.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
                        Properties.Resources.ContextMenuItem_NewCalibrationSet,
                        Properties.Resources.ContextMenuItem_NewCalibrationSet,
                        "ContextMenuItem.New",
                        ApplicationCommand.Create("GNSSAntennaCalibration.New"),
                        new GNSSAntennaCalibrationParameters(
                            this.documentContext,
                            items,
                            string.Empty,
                            selectedCorrectionKind))));

                root.Children.Add(addToCalibrationSet);
            }
        }

        // Delete is offered if at least one selection is non-predefined, and it receives every
        // accepted reference, including predefined ones.
        if (selectedEntityReferences.Any(static m =>
                m.MetadataProvider is GNSSAntennaCalibration c && !c.IsPredefined()))
        {
            root.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(
                this.documentContext, items)));
        }

        return root;
    }

    private NodeViewModel<ContextMenuItemViewModel> GetGNSSBaselineContextMenu(MenuItem menuItem)
    {
        // A direct cast, so a provider that is not an IGNSSBaseline throws InvalidCastException.
        IGNSSBaseline metadataProvider = (IGNSSBaseline)menuItem.MetadataProvider;
        NodeViewModel<ContextMenuItemViewModel> root = new(
            new ContextMenuItemViewModel(
                Properties.Resources.ContextMenuItem_Convert,
                "ContextMenuItem.View"));
        // Metadata entries come first, then the edit entries, a separator, and then the
        // measurement entries.
        root.Children.AddRange(GetMetadataProviderContextMenu(metadataProvider).Children);
        root.Children.AddRange(
            ContextMenuItemFactory.NewEditGNSSBaselineMenuItem(
            this.documentContext,
            new List<IGNSSBaseline>() { metadataProvider }).Select(static c => new NodeViewModel<ContextMenuItemViewModel>(c)));
        AddSeparator(root.Children);
        root.Children.AddRange(GetMeasurementContextMenu(menuItem).Children);
        return root;
    }

    private NodeViewModel<ContextMenuItemViewModel> GetGNSSBaselineContextMenu(IEnumerable<MenuItem> menuItems)
    {
        // OfType keeps only GNSSBaseline providers, so the edit entries act on those alone.
        var metadataProviders = menuItems.Select(static m => m.MetadataProvider).OfType<GNSSBaseline>().ToList();
        NodeViewModel<ContextMenuItemViewModel> root = new(
            new ContextMenuItemViewModel(
                Properties.Resources.ContextMenuItem_Convert,
                "ContextMenuItem.View"));
        // Metadata provider entries are shown only when exactly one baseline is selected.
        if (metadataProviders.Count == 1)
        {
            root.Children.AddRange(GetMetadataProviderContextMenu(metadataProviders.FirstOrDefault()).Children);
        }

        root.Children.AddRange(
            ContextMenuItemFactory.NewEditGNSSBaselineMenuItem(
            this.documentContext,
            metadataProviders).Select(static c => new NodeViewModel<ContextMenuItemViewModel>(c)));
        AddSeparator(root.Children);
        // The measurement entries receive all the menu items, not just the ones filtered to
        // baselines.
        root.Children.AddRange(GetMeasurementContextMenu(menuItems).Children);
        return root;
    }
}

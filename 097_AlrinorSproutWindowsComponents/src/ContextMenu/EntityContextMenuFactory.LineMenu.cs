#pragma warning disable SA1649 // File name should match first type name
#pragma warning disable SA1402 // File may only contain a single class
#pragma warning disable SA1600 // Elements should be documented
#pragma warning disable IDE0063 // Use simple 'using' statement

using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Mutators;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace.Project;
using NLog;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    public sealed partial class EntityContextMenuFactory
    {
        /// <summary>
        /// Builds the context menu for a line. Library lines get editing entries (add points,
        /// continue with, split, reverse, convert, edit code, rename). Other lines get
        /// copy-to-library entries instead. Both kinds get surface entries, metadata entries, a
        /// report and delete. The ray is optional, and entries that need a picked segment or
        /// position are only added when it is present.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetLineContextMenu(Line line, Ray3? ray)
        {
            var menuItem = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(
                    "LayerAdd",
                    Properties.Resources.ContextMenuItem_Add,
                    (ICommand)null));

            var perspective = (ProjectPerspective)documentContext.Perspective;

            var addToMenuItem = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Add_points_to, null, "ImageAddFeature", null, line));

            addToMenuItem.Children.Add(
                new NodeViewModel<ContextMenuItemViewModel>(
                    new ContextMenuItemViewModel(
                        Properties.Resources.ContextMenuItem_StartOfLine,
                        null,
                        "ImageEntityToLinePoint",
                        ApplicationCommand.Create("AddToStart"),
                        new AddToStartParameters(line))));

            addToMenuItem.Children.Add(
            new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(
                    Properties.Resources.ContextMenuItem_EndOfLine,
                    null,
                    "ImageEntityToLinePoint",
                    ApplicationCommand.Create("AddToEnd"),
                    new AddToEndParameters(line))));

            NodeViewModel<ContextMenuItemViewModel> addMaterialSurfaceMenuItem = null;

            // Built here so that both branches below can place it. Library lines get it after the
            // convert entries, and other lines get it before the copy menu. Requires at least one
            // road and an Infrastructure license checkout.
            if (documentContext.QueryCache.Roads.Any() && LicenseMonitor.Instance.TryCheckOut(Product.Features.Infrastructure))
            {
                addMaterialSurfaceMenuItem = GetAddToMaterialSurfaceContextMenu(line);
                // An empty submenu is dropped. The later null checks rely on this, so no childless
                // parent entry is ever added.
                if (addMaterialSurfaceMenuItem.Children.Count == 0)
                {
                    addMaterialSurfaceMenuItem = null; 
                }
            }

            var materialSurfaces = documentContext.QueryCache.LibrarySurfaces.OrderBy(entity => entity.FeatureId).ToList();

            // add to Surface
            if (materialSurfaces.Count > 0 && LicenseMonitor.Instance.TryCheckOut(Product.Features.SurfaceVolumes))
            {
                // Surfaces the line already belongs to, plus every library surface flagged
                // IsInFeatureVolume. These make up the removal list. Distinct runs after the union
                // and sort, so a surface in both sets is listed once and the alphabetical order is
                // kept.
#if OTHER_DOMAIN_VERSION
                var volumeSurfaces = documentContext.QueryCache.LineToSurface[line].Union(materialSurfaces.Where(surface => surface.IsInFeatureVolume)).OrderBy(entity => entity.FeatureId).Distinct().ToList();
#else
                var volumeSurfaces = documentContext.QueryCache.LineToSurface[line].OrderBy(entity => entity.FeatureId).Distinct().ToList();
#endif

                if (volumeSurfaces.Any())
                {
                    var removeMenuItem =
                        new NodeViewModel<ContextMenuItemViewModel>(
                            new ContextMenuItemViewModel(
                                Properties.Resources.ContextMenuItem_Remove_from,
                                Properties.Resources.ContextMenuItem_RemoveFromAllSurfaces,
                                "LayerRemove"));

                    foreach (var surface in volumeSurfaces)
                    {
                        var representation = perspective.RepresentationProvider.GetRepresentation(surface);
                        // Each surface gets its own command instance. Entries whose command
                        // reports it cannot execute are left out, rather than shown disabled.
                        var command = ApplicationCommand.Create(CommandIds.RemoveBreaklineToSurface, true);
                        var parameterObject = new RemoveBreaklineToSurfaceParameters(documentContext, ObjectReference.Create(surface), line);
                        if (command.CanExecute(parameterObject))
                        {
                            var surfaceItem = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(representation.Label, representation.Label, representation.ImageKey, command, parameterObject));
                            removeMenuItem.Children.Add(surfaceItem);
                        }
                    }

                    // The parent entry is only added when at least one surface passed CanExecute.
                    // The same rule applies to the three add submenus below.
                    if (removeMenuItem.Children.Any())
                    {
                        menuItem.Children.Add(removeMenuItem);
                    }
                }

                var assignBreaklineToSurfaceMenuItem = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetLineContextMenu_Add_to_Surface_as_Breakline, Properties.Resources.ContextMenuItem_AddToSurface_Desc, "ImageSurface"));
                var assignBoundaryToSurfaceMenuItem = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetAreaContextMenu_Assign_to_Surface_as_boundary, Properties.Resources.ContextMenuItem_AssignToSurface_Desc, "ImageSurface"));
                var addToMaterialSurfaceMenuItem = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetAreaContextMenu_Add_to_surface, Properties.Resources.ContextMenuItem_AddToSurfaceAsBoundry, "ImageSurface"));

                // Offer adding only to surfaces not already in the removal list. EntityIdComparer
                // matches by id rather than by reference, so a surface reached through
                // LineToSurface and the same surface from LibrarySurfaces count as equal.
                foreach (var surface in materialSurfaces.Except(volumeSurfaces, EntityIdComparer<Surface>.Instance))
                {
                    var surfaceRepresentation = perspective.RepresentationProvider.GetRepresentation(surface);
                    var surfaceReference = ObjectReference.Create(surface);

                    var addBreaklineToSurfaceParameters = new AddBreaklineToSurfaceParameters(documentContext, surfaceReference, line);
                    var command = ApplicationCommand.Create(CommandIds.AddBreaklineToSurface, true);

                    if (command.CanExecute(addBreaklineToSurfaceParameters))
                    {
                        assignBreaklineToSurfaceMenuItem.Children.Add(
                            new NodeViewModel<ContextMenuItemViewModel>(
                                new ContextMenuItemViewModel(
                                    surfaceRepresentation.Label,
                                    surfaceRepresentation.Label,
                                    surfaceRepresentation.ImageKey,
                                    command,
                                    addBreaklineToSurfaceParameters)));
                    }

                    // One parameters object is shared by both the assign-boundary and add-boundary
                    // commands for this surface. If either command changes Features, the other
                    // sees the change.
                    var addBoundariesParameters = new ModifySurfaceBoundariesParameters(documentContext, surfaceReference);
                    addBoundariesParameters.Features.Add(line);

                    command = ApplicationCommand.Create(CommandIds.AssignBoundariesToSurface, true);
                    if (command.CanExecute(addBoundariesParameters))
                    {
                        assignBoundaryToSurfaceMenuItem.Children.Add(
                            new NodeViewModel<ContextMenuItemViewModel>(
                                new ContextMenuItemViewModel(
                                    surfaceRepresentation.Label,
                                    surfaceRepresentation.Label,
                                    surfaceRepresentation.ImageKey,
                                    command,
                                    addBoundariesParameters)));
                    }

                    command = ApplicationCommand.Create(CommandIds.AddBoundariesToSurface, true);
                    if (command.CanExecute(addBoundariesParameters))
                    {
                        addToMaterialSurfaceMenuItem.Children.Add(
                            new NodeViewModel<ContextMenuItemViewModel>(
                                new ContextMenuItemViewModel(
                                    surfaceRepresentation.Label,
                                    surfaceRepresentation.Label,
                                    surfaceRepresentation.ImageKey,
                                    command,
                                    addBoundariesParameters)));
                    }
                }

                if (assignBreaklineToSurfaceMenuItem.Children.Any())
                {
                    menuItem.Children.Add(assignBreaklineToSurfaceMenuItem);
                }

                if (assignBoundaryToSurfaceMenuItem.Children.Any())
                {
                    menuItem.Children.Add(assignBoundaryToSurfaceMenuItem);
                }

                if (addToMaterialSurfaceMenuItem.Children.Any())
                {
                    menuItem.Children.Add(addToMaterialSurfaceMenuItem);
                }
            }

            if (line.IsLibraryObject())
            {
                // Adding between points needs the picked position. Without a ray, only the start
                // and end entries remain.
                if (ray != null)
                {
                    var addBetweenOptions = new AddBetweenParameters(line, ray.Value);

                    addToMenuItem.Children.Add(
                        new NodeViewModel<ContextMenuItemViewModel>(
                            new ContextMenuItemViewModel(
                                Properties.Resources.ContextMenuItem_BetweenPoints,
                                null,
                                null,
                                ApplicationCommand.Create(CommandIds.ModifyPointComponents),
                                addBetweenOptions)));
                }

                // The add-points submenu is only attached for library lines. For other lines it is
                // built and then discarded.
                menuItem.Children.Add(addToMenuItem);

                var modifyShapeMenu = new NodeViewModel<ContextMenuItemViewModel>(
                    new ContextMenuItemViewModel(
                        Properties.Resources.ContextMenuItem_ContinueWith,
                        null,
                        (ICommand)null));

                var shapeChangeOptions = new BeginCreateFeatureParameters(null, line);
                var currentShapeMutator = GeometryEditor.Instance.CurrentShapeMutator;

                // An area edit delegates to its boundary mutator. Unwrapping it lets the checks
                // below compare against the shape type actually being drawn.
                if (currentShapeMutator is AreaMutator boundaryMutator)
                {
                    currentShapeMutator = boundaryMutator.BoundaryMutator;
                }

                // Each continue-with entry is hidden when the active mutator already draws that
                // shape. If a line, arc or spline is in progress, only the other two shapes are
                // offered. All three entries share one parameters object.
                if (!(currentShapeMutator is LineMutator))
                {
                    modifyShapeMenu.Children.Add(
                        new NodeViewModel<ContextMenuItemViewModel>(
                            new ContextMenuItemViewModel(
                                Properties.Resources.ContextMenuItem_ContinueWith_Line,
                                null,
                                "ImageContinueLine",
                                ApplicationCommand.Create(CommandIds.ModifyShape),
                                shapeChangeOptions)));
                }

                if (!(currentShapeMutator is ArcMutator))
                {
                    modifyShapeMenu.Children.Add(
                        new NodeViewModel<ContextMenuItemViewModel>(
                            new ContextMenuItemViewModel(
                                Properties.Resources.ContextMenuItem_ContinueWith_Arc,
                                null,
                                "ImageArc",
                                ApplicationCommand.Create(CommandIds.ModifyShape),
                                shapeChangeOptions)));
                }

                if (!(currentShapeMutator is SplineMutator))
                {
                    modifyShapeMenu.Children.Add(
                        new NodeViewModel<ContextMenuItemViewModel>(
                            new ContextMenuItemViewModel(
                                Properties.Resources.ContextMenuItem_ContinueWith_Spline,
                                null,
                                "ImageSpline",
                                ApplicationCommand.Create(CommandIds.ModifyShape),
                                shapeChangeOptions)));
                }

                menuItem.Children.Add(modifyShapeMenu);

                menuItem.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(
                            Properties.Resources.ContextMenuItem_SplitLine,
                            null,
                            "ImageSplit",
                            ApplicationCommand.Create(CommandIds.SplitLine),
                            new SplitFeaturesParameters(line))));

                menuItem.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(
                            Properties.Resources.ContextMenuItem_ReversShape,
                            null,
                            "ImageLineRevers",
                            ApplicationCommand.Create(CommandIds.RenderLineClockwise),
                            new ReverseShapeParameters(line))));

                var convertToMenu = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_ConvertTo, null, (ICommand)null));

                convertToMenu.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(
                            Properties.Resources.ContextMenuItem_ConvertToLine,
                            null,
                            "ConvertToLine",
                            ApplicationCommand.Create(CommandIds.ConvertLine),
                            new ConvertToLineParameters(line))));

                convertToMenu.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(
                            Properties.Resources.ContextMenuItem_ConvertToSpline,
                            null,
                            "ConvertToSpline",
                            ApplicationCommand.Create(CommandIds.ConvertSplineSegment),
                            new ConvertToSplineParameters(line))));

                menuItem.Children.Add(convertToMenu);

                // Converting a single segment needs the ray to pick the segment. The whole-line
                // conversions above always appear for library lines.
                if (ray != null)
                {
                    var convertSegmentToMenu = new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(
                            Properties.Resources.ContextMenuItem_ConvertSegmentTo,
                            null,
                            (ICommand)null));

                    convertSegmentToMenu.Children.Add(
                        new NodeViewModel<ContextMenuItemViewModel>(
                            new ContextMenuItemViewModel(
                                Properties.Resources.ContextMenuItem_ConvertSegmentToLine,
                                null,
                                "ConvertSegmentToLine",
                                ApplicationCommand.Create(CommandIds.ConvertLine),
                                new ConvertToLineParameters(line, ray))));

                    convertSegmentToMenu.Children.Add(
                        new NodeViewModel<ContextMenuItemViewModel>(
                            new ContextMenuItemViewModel(
                                Properties.Resources.ContextMenuItem_ConvertSegmentToSpline,
                                null,
                                "ConvertSegmentToSpline",
                                ApplicationCommand.Create(CommandIds.ConvertSplineSegment),
                                new ConvertToSplineParameters(line, ray))));

                    menuItem.Children.Add(convertSegmentToMenu);
                }

                if (addMaterialSurfaceMenuItem != null)
                {
                    menuItem.Children.Add(addMaterialSurfaceMenuItem);
                }

                // The separator closes the branch-specific group, before the shared metadata
                // entries are added.
                AddSeparator(menuItem.Children);
            }
            else
            {
                if (addMaterialSurfaceMenuItem != null)
                {
                    menuItem.Children.Add(addMaterialSurfaceMenuItem);
                }

                var copyMenu = new NodeViewModel<ContextMenuItemViewModel>(
                    new ContextMenuItemViewModel(
                        Properties.Resources.ContextMenuItem_CopyFromCad,
                        null,
                        (ICommand)null));

                copyMenu.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(
                            Properties.Resources.ContextMenuItem_CopyToLibrary,
                            null,
                            "ImageCopyFromCad",
                            ApplicationCommand.Create(CommandIds.CopyFeatureToLibrary),
                            new CopyFeatureToLibraryParameters(documentContext, line))));

                copyMenu.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(
                            Properties.Resources.ContextMenuItem_CopyPointsToLibrary,
                            null,
                            "ImageCopyFromCad",
                            ApplicationCommand.Create(CommandIds.CopyPointsToLibrary),
                            new CopyFeaturePointsToLibraryParameters(
                                documentContext,
                                line))));

                copyMenu.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(
                            Properties.Resources.ContextMenuItem_CopyAllFromLayerToLibrary,
                            null,
                            "ImageCopyFromCad",
                            ApplicationCommand.Create(CommandIds.CopyAllFromLayerToLibrary),
                            new CopyAllFromLayerToLibraryParameters(
                                documentContext,
                                line))));

                copyMenu.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(
                            Properties.Resources.ContextMenuItem_CopyAllPointsFromLayerToLibrary,
                            null,
                            "ImageCopyFromCad",
                            ApplicationCommand.Create(CommandIds.CopyAllPointsFromLayerToLibrary),
                            new CopyAllPointsFromLayerToLibraryParameters(
                                documentContext,
                                line))));

                copyMenu.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(
                            Properties.Resources.ContextMenuItem_CopyToAlignmentLibrary,
                            null,
                            null,
                            ApplicationCommand.Create(CommandIds.CopyFeatureToAlignmentLibrary),
                            new CopyFeatureToAlignmentLibraryParameters(documentContext, line))));

                copyMenu.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(
                            Properties.Resources.ContextMenuItem_CopyToRoadLibrary,
                            null,
                            null,
                            ApplicationCommand.Create(CommandIds.CopyFeatureToRoadLibrary),
                            new CopyFeatureToRoadLibraryParameters(documentContext, line))));

                menuItem.Children.Add(copyMenu);

                AddSeparator(menuItem.Children);
            }

            // The metadata entries are merged flat into this menu rather than nested under their
            // own parent.
            menuItem.Children.AddRange(GetMetadataProviderContextMenu(line).Children);

            AddSeparator(menuItem.Children);

            // Editing the code and renaming are only offered for library lines.
            if (line.IsLibraryObject())
            {
                menuItem.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(
                            Properties.Resources.ContextMenu_Edit_code,
                            null,
                            null,
                            new DelegateCommand((param) => { MultiEdits.MultiEditProvider.Instance.EditCode(documentContext, new FeatureEntity[] { line }, CodeViewModelProvider.Instance.LineCodes); }))));

                menuItem.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(
                            Properties.Resources.Ribbon_Rename,
                            null,
                            "DialogRename",
                            ApplicationCommand.Create(CommandIds.RenameFeature),
                            new RenameToolParameters(
                                documentContext,
                                new SelectedItem(line)))));
            }

            // The report entry is skipped when the factory returns null.
            menuItem.Children.AddIfNotNull(NewLineAreaReportMenuItem(documentContext, new[] { line }));

            // The delete entry is only added when the line is an IEntity.
            if (line is IEntity lineToDelete)
            {
                menuItem.Children.Add(
                new NodeViewModel<ContextMenuItemViewModel>(
                    ContextMenuItemFactory.NewDeleteMenuItem(documentContext, lineToDelete)));
            }

            // The select-item entries are added last so they sit at the end of the menu.
            AddSelectItemContextMenu(menuItem, line);

            return menuItem;
        }

    }
}

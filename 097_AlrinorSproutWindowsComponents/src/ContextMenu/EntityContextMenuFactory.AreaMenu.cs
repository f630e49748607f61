/*
 * Builds the right-click menu tree for one area: a root node with nested child nodes, each item
 * pairing a label and icons with a command and its parameter object. Surface entries come first,
 * and only when the library holds surfaces and the surface-volume license check succeeds. They
 * offer removal from surfaces that already use the area as a boundary, and adding or assigning it
 * to every other library surface. The menu then branches on whether the area is a library object:
 * library areas get editing and conversion commands, other areas get copy-to-library commands.
 * Metadata, code and rename, report, delete and select entries follow, with separators between the
 * groups.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Service;
using MenuNode = Alrinor.Sprout.Windows.ViewModels.NodeViewModel<Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel>;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
	public sealed partial class EntityContextMenuFactory
	{
		/// <summary>
		/// Returns a root node whose own item has no command and only groups the children. When ray
		/// is null, the point-insert and segment-conversion entries are left out; the whole-area
		/// entries do not depend on it.
		/// </summary>
		private MenuNode GetAreaContextMenu(Area area, Ray3? ray)
		{
			// A direct cast, so a perspective of any other type throws InvalidCastException here,
			// before any menu is built.
			ProjectPerspective perspective = (ProjectPerspective) documentContext.Perspective;
			MenuNode areaContextMenu = new MenuNode(new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_NewAreaContextMenu, "ContextMenu/Area_32", (ICommand)null));

			ICollectionCacheRule<Surface> librarySurfaces = documentContext.QueryCache.LibrarySurfaces;
			// The && short-circuits, so the license check is only attempted when at least one
			// library surface exists.
			if (librarySurfaces.Any() && LicenseMonitor.Instance.TryCheckOut(Product.Features.SurfaceVolumes))
			{
				// Sorting by FeatureId keeps the submenu order stable between openings. ToList
				// fixes the result because it is enumerated three times: by Any, by the foreach,
				// and by Except further down.
				var containingSurfaces = documentContext.QueryCache.AreaToSurface[area].OrderBy(surface => surface.FeatureId).ToList();
				if (containingSurfaces.Any())
				{
					var removeFromSurfaceMenu = new MenuNode(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Remove_from, "ContextMenu/Surface_Boundary_All_16", "ApplyButton_16.png"));
					foreach (var containingSurface in containingSurfaces)
					{
						var surfaceRepresentation = perspective.RepresentationProvider.GetRepresentation(containingSurface);
						// The boundary matched is the first one made from this area, and it decides
						// between hole and soft edge; an area matching no boundary adds nothing
						// for that surface.
						Alrinor.Sprout.Dom.Features.IBoundary boundary = containingSurface.Boundaries.FirstOrDefault(b => Equals(b.Feature, area));
						if (boundary != null)
						{
							if (boundary.BoundaryKind == BoundaryKind.Void)
							{
								// The item is added only when CanExecute accepts these parameters,
								// so surfaces where the hole cannot be deleted get no entry. The
								// parameters name the containing surface and carry this area as
								// the single feature to act on.
								ICommand deleteHoleBoundaryCommand = ApplicationCommand.Create(ApplicationCommands.DeleteHole, forcePrepareCanExecuteData: true);
								var commandParameters = new ModifySurfaceBoundariesParameters(documentContext, ObjectReference.Create(containingSurface));
								commandParameters.Features.Add(area);
								if (deleteHoleBoundaryCommand.CanExecute(commandParameters))
								{
									MenuNode contextMenuItem = new MenuNode(new ContextMenuItemViewModel(surfaceRepresentation.Label, surfaceRepresentation.Label, surfaceRepresentation.ImageKey, deleteHoleBoundaryCommand, commandParameters));
									removeFromSurfaceMenu.Children.Add(contextMenuItem);
								}
							}
							else if (boundary.BoundaryKind == BoundaryKind.SoftBreak)
							{
								// This mirrors the hole case for soft breaks. Boundaries of any
								// other kind, such as an outer boundary, produce no removal entry.
								ICommand removeSoftEdgeCommand = ApplicationCommand.Create(ApplicationCommands.RemoveSoftEdge, forcePrepareCanExecuteData: true);
								var commandParameters = new ModifySurfaceBoundariesParameters(documentContext, ObjectReference.Create(containingSurface));
								commandParameters.Features.Add(area);
								if (removeSoftEdgeCommand.CanExecute(commandParameters))
								{
									MenuNode contextMenuItem = new MenuNode(new ContextMenuItemViewModel(surfaceRepresentation.Label, surfaceRepresentation.Label, surfaceRepresentation.ImageKey, removeSoftEdgeCommand, commandParameters));
									removeFromSurfaceMenu.Children.Add(contextMenuItem);
								}
							}

						}
					}

					// Add if not empty.
					if (removeFromSurfaceMenu.Children.Any())
					{
						areaContextMenu.Children.Add(removeFromSurfaceMenu);
					}
				}

				var addToSurfaceMenu = 
					new MenuNode(new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetAreaContextMenu_Add_to_surface, "ContextMenu/Surface_Boundary_All_16", "AddButton_16.png"));
				var addBoundarySurfaceMenu = 
					new MenuNode(new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetAreaContextMenu_Assign_to_Surface_as_boundary, "ContextMenu/Surface_Boundary_All_16", "AddButton_16.png"));
				// These are the library surfaces not yet using the area, matched by
				// EntityIdComparer rather than by reference. For example, with library surfaces
				// S1, S2 and S3 and the area already in S2, the loop visits S1 and then S3, in
				// FeatureId order.
				foreach (var nonContainingSurface in librarySurfaces.Except(containingSurfaces, EntityIdComparer<Surface>.Instance).OrderBy(surface => surface.FeatureId).ToList())
				{
					var surfaceRepresentation = perspective.RepresentationProvider.GetRepresentation(nonContainingSurface);
					// One parameter object is shared by both the add item and the assign item for
					// this surface.
					var commandParameters = new ModifySurfaceBoundariesParameters(documentContext, ObjectReference.Create(nonContainingSurface));
					commandParameters.Features.Add(area);
					addToSurfaceMenu.Children.Add(new MenuNode(new ContextMenuItemViewModel(surfaceRepresentation.Label, surfaceRepresentation.Label, surfaceRepresentation.ImageKey, ApplicationCommand.Create(ApplicationCommands.AddToSurface), commandParameters)));
					// Assigning as the overall boundary is offered only when the surface has no
					// Outer boundary yet. All returns true for an empty collection, so a surface
					// with no boundaries qualifies.
					if (nonContainingSurface.Boundaries.All(b => b.BoundaryKind != BoundaryKind.Outer))
					{
						addBoundarySurfaceMenu.Children.Add(new MenuNode(new ContextMenuItemViewModel(surfaceRepresentation.Label, surfaceRepresentation.Label, surfaceRepresentation.ImageKey, ApplicationCommand.Create(ApplicationCommands.AssignAsOverallBoundary), commandParameters)));
					}
				}
				// Every non-containing surface adds an add item, so this test is false only when
				// the area is already in all library surfaces. The assign submenu is attached
				// under the same test and can appear with no children when every candidate already
				// has an outer boundary.
				if (addToSurfaceMenu.Children.Any())
				{
					areaContextMenu.Children.Add(addToSurfaceMenu);
					areaContextMenu.Children.Add(addBoundarySurfaceMenu);
				}
			}

			// Only library areas get geometry-editing entries; areas outside the library get the
			// copy submenu in the else branch instead.
			if (area.IsLibraryObject())
			{
				if (ray != null)
				{
					// The ray marks where the user clicked, and ray.Value is safe only because of
					// the null check above.
					areaContextMenu.Children.Add(new MenuNode(
						new ContextMenuItemViewModel(
							Properties.Resources.ContextMenuItem_Add_point_to_area,
							"ContextMenu/Area_32",
							"AddButton_16.png",
							ApplicationCommand.Create(ApplicationCommands.AddPointLabel),
							new AddBetweenParameters(area, ray.Value)
				)));
				}

				// Split, reverse and the Convert to submenu act on the whole area, so they are
				// added whether or not a ray exists.
				areaContextMenu.Children.Add(new MenuNode(new ContextMenuItemViewModel(
					Properties.Resources.ContextMenuItem_SplitArea, 
					"ContextMenu/Area_32",
					"AreaSplitter_16",
					ApplicationCommand.Create(ApplicationCommands.SplitFeatures), 
					new SplitFeaturesParameters(area))
				));
					
				areaContextMenu.Children.Add(new MenuNode(new ContextMenuItemViewModel(
					Properties.Resources.ContextMenuItem_ReversShape, 
					"ContextMenu/Area_32",
					"Reverse_16",
					ApplicationCommand.Create(ApplicationCommands.ReverseFeatureGeometry),
					new ReverseShapeParameters(area))
				));
					
				var convertingMenu = new MenuNode(new ContextMenuItemViewModel(
					Properties.Resources.ContextMenuItem_ConvertTo, 
					"ContextMenu/Area_32",
					(ICommand)null));

				convertingMenu.Children.Add(new MenuNode(new ContextMenuItemViewModel(
					Properties.Resources.ContextMenuItem_ConvertToLine, 
					"ContextMenu/Line_32",
					"ContextMenu/Line_16",
					ApplicationCommand.Create(ApplicationCommands.ConvertToLine), 
					new ConvertToLineParameters(area))
				));
					
				convertingMenu.Children.Add(new MenuNode(new ContextMenuItemViewModel(
					Properties.Resources.ContextMenuItem_ConvertToSpline, 
					"ContextMenu/Spline_32",
					"ContextMenu/Spline_16",
					ApplicationCommand.Create(ApplicationCommands.ConvertToSpline), 
					new ConvertToSplineParameters(area))
				));
					
				areaContextMenu.Children.Add(convertingMenu);
					
				if (ray != null)
				{	
					var convertingSegmentMenu = new MenuNode(new ContextMenuItemViewModel(
						Properties.Resources.ContextMenuItem_ConvertSegmentTo,
						"ContextMenu/Area_32",
						(ICommand)null));

					// Unlike the whole-area conversions above, these pass the ray into the
					// parameters, so the conversion applies to the segment at the clicked
					// location.
					convertingSegmentMenu.Children.Add(new MenuNode(new ContextMenuItemViewModel(
						Properties.Resources.ContextMenuItem_ConvertSegmentToLine,
						"ContextMenu/Line_32",
						"ContextMenu/Line_16",
						ApplicationCommand.Create(ApplicationCommands.ConvertToLine),
						new ConvertToLineParameters(area, ray))
					));
					
					convertingSegmentMenu.Children.Add(new MenuNode(new ContextMenuItemViewModel(
                        Properties.Resources.ContextMenuItem_ConvertSegmentToSpline,
	                    "ContextMenu/Spline_32",
						"ContextMenu/Spline_16",
                        ApplicationCommand.Create(ApplicationCommands.ConvertToSpline),
                        new ConvertToSplineParameters(area, ray))
					));
					
					areaContextMenu.Children.Add(convertingSegmentMenu);
				}

				AddSeparator(areaContextMenu.Children);
			}
			else
			{
				// This parent node gets no command and only groups the four copy actions. Each
				// action receives the document context along with the area.
				var copyMenu = new MenuNode(new ContextMenuItemViewModel(
					Properties.Resources.ContextMenuItem_CopyFromCad, 
					"ContextMenu/Area_32",
					"CopyToLibrary_16"));

				copyMenu.Children.Add(new MenuNode(new ContextMenuItemViewModel(
					Properties.Resources.ContextMenuItem_CopyToLibrary, 
					"ContextMenu/Area_32",
					"CopyToLibrary_16", 
					ApplicationCommand.Create(ApplicationCommands.CopyFeatureToLibrary), 
					new CopyFeatureToLibraryParameters(documentContext, area))
				));
					
				copyMenu.Children.Add(new MenuNode(new ContextMenuItemViewModel(
					 Properties.Resources.ContextMenuItem_CopyPointsToLibrary,
					 "ContextMenu/Area_32",
					 "CopyPointsToLibrary_16",
					 ApplicationCommand.Create(ApplicationCommands.CopyFeaturePointsToLibrary),
					 new CopyFeaturePointsToLibraryParameters(documentContext, area))
				 ));
					
				copyMenu.Children.Add(new MenuNode(new ContextMenuItemViewModel(
					Properties.Resources.ContextMenuItem_CopyAllFromLayerToLibrary, 
					"ContextMenu/Area_32",
					"CopyAllToLibrary_16",
					ApplicationCommand.Create(ApplicationCommands.CopyAllFromLayerToLibrary), 
					new CopyAllFromLayerToLibraryParameters(documentContext, area))
				));
					
				copyMenu.Children.Add(new MenuNode(new ContextMenuItemViewModel(
					 Properties.Resources.ContextMenuItem_CopyAllPointsFromLayerToLibrary,
					 "ContextMenu/Area_32",
					 "CopyAllPointsToLibrary_16",
					 ApplicationCommand.Create(ApplicationCommands.CopyAllPointsFromLayerToLibrary),
					 new CopyAllPointsFromLayerToLibraryParameters(documentContext, area))
				));

				areaContextMenu.Children.Add(copyMenu);

				AddSeparator(areaContextMenu.Children);
			}

			// The metadata provider's children are spliced directly into the root instead of being
			// nested under a submenu of their own.
			areaContextMenu.Children.AddRange(GetMetadataProviderContextMenu(area).Children);

			AddSeparator(areaContextMenu.Children);

			if (area.IsLibraryObject())
			{
				// Code editing runs through a DelegateCommand that calls the multi-edit provider
				// with a one-element array, restricted to the area code list.
				areaContextMenu.Children.Add(new MenuNode(new ContextMenuItemViewModel(Properties.Resources.ContextMenu_Edit_code, "ContextMenu/Edit_32", "Edit_16", new DelegateCommand(_ => MultiEdits.MultiEditProvider.Instance.EditCode(documentContext, new FeatureEntity[] { area }, CodeViewModelProvider.Instance.AreaCodes)))));
				areaContextMenu.Children.Add(new MenuNode(new ContextMenuItemViewModel(Properties.Resources.Ribbon_Rename, "DataMaintenance/Rename_32","Data_MaintenanceRename_16", ApplicationCommand.Create(ApplicationCommands.Rename,forcePrepareCanExecuteData: false ),new RenameToolParameters(documentContext, new SelectedItem(area)))));
			}

			// AddIfNotNull skips the report entry whenever the factory returns null for this area.
			areaContextMenu.Children.AddIfNotNull(NewLineAreaReportMenuItem(documentContext, new[] { area }));

			// The delete entry appears only when the area also implements IEntity; otherwise the
			// menu ends without it.
			IEntity entity = area as IEntity;
			if (entity != null)
			{
				areaContextMenu.Children.Add(new MenuNode(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, entity)));
			}

			// Select all in this context.
			AddSelectItemContextMenu(areaContextMenu, area);

			// The selection entries are the last items added, so they always close the menu.
			return areaContextMenu;
		}
	}
}

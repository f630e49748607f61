using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    public sealed partial class EntityContextMenuFactory
	{
		#region IFC objects

		/// <summary>
		/// Creates a context menu for one or multiple <see cref="IIfcObject"/>s.
		/// </summary>
		/// <param name="selectedItems">All selected <see cref="MenuItem"/>s that should be considered.</param>
		/// <returns>A <see cref="NodeViewModel{ContextMenuItemViewModel}"/> representing a context menu entry.</returns>
		private Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel> GetIfcObjectContextMenu(IEnumerable<EntityContextMenuFactory.MenuItem> selectedItems)
		{
			// Items whose provider is not an IIfcObject are dropped, so a mixed selection acts
			// only on its model objects.
			var ifcObjectsFromSelectedItems = selectedItems.Where(menuItem => menuItem.MetadataProvider is IIfcObject).ToList();
			var ifcObjectReferencesFromSelectedItems = ifcObjectsFromSelectedItems.Select(uc => (IObjectReference)uc.MetadataProvider).ToList();

			var contextMenu = new Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>(
					new ContextMenuItemViewModel("Ifc Object", Properties.Resources.ContextMenu_IFCObject_16));

			// Copy, shift/rotate/scale and delete appear only when at least one selected object is
			// imported; otherwise the header is returned with no children.
#if OTHER_DOMAIN_VERSION
			if (ifcObjectsFromSelectedItems.Any(menuItem => menuItem.MetadataProvider is IImportedIfcObject))
			{
				// References that cannot be turned into a provider are skipped, so the copy and
				// shift/rotate/scale entries may act on fewer objects than delete, which gets
				// every reference.
				var ifcObjectProviders = ifcObjectReferencesFromSelectedItems.Select(ObjectProvider<IIfcObject>.TryCreate)
					.WhereNotNull().ToList();

				contextMenu.Children.Add(NewCopyToLibraryMenuItem(this.documentContext, null, ifcObjectProviders, null));

				contextMenu.Children.Add(
					new Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>(
						new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_ShiftRotateScale,
							Properties.Resources.ContextMenuItem_CogoShiftRotateScaleWizard,
							Properties.Resources.ContextMenu_ShiftRotateScale_16,
							ApplicationCommand.Create(CommandNames.CogoShiftRotateScaleWizard, false),
							new CogoShiftRotateScaleWizardParameters(this.documentContext, ifcObjectProviders))));
			
				contextMenu.Children.Add(new Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(this.documentContext, ifcObjectReferencesFromSelectedItems)));
			}
#endif

			return contextMenu;
		}

		#endregion

		#region Images

		/// <summary>
		/// Creates a context menu for <see cref="MenuItem"/>s containing an <see cref="IImage"/> as metadata provider.
		/// </summary>
		/// <param name="menuItem">The <see cref="MenuItem"/> which should contain a valid<see cref="IImage"/> metadata provider.</param>
		/// <returns>A <see cref="NodeViewModel{ContextMenuItemViewModel}"/> representing a context menu entry.</returns>
		private Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel> GetImageContextMenu(MenuItem menuItem)
		{
			// The header node is returned even when the provider is not an image, so callers
			// always get a menu, possibly with no children.
			var contextMenu = new Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>(
					new ContextMenuItemViewModel("Image Reference", Properties.Resources.ContextMenu_ImageReference_16));

			var image = menuItem.MetadataProvider as IImage;
			if (image is null) return contextMenu;

			// Position entries need a known pose: camera poses always qualify, cylindrical scans
			// only when the technical point has X, Y and Z.
#if OTHER_DOMAIN_VERSION
			if (image.InstrumentSetup is ICameraPose || (image.ImageKind == ImageKind.CylindricalTpsImage && image.InstrumentSetup?.TechnicalPoint?.HasXYZ() == true))
#else
			if (image.InstrumentSetup is ICameraPose)
#endif
			{
				// Add position context menu items also to cylindrical images if the instrument has all 3 components.
				contextMenu.Children.AddRange(
					GetMetadataProviderContextMenu(image).Children);
			}

			// Transient images get only the viewer entry and the select items below; grouping,
			// linking, georeferencing, export, rename, calibration and delete require a persisted
			// image.
			if (!image.IsTransientNoThrow()) // Do not show any camera specific entries for transient images.
			{
				// ImageGroups
				var imageGroups = this.documentContext.QueryCache.ImageToImageGroup[image].OrderBy(ig => ig.Name, NaturalStringComparer.DefaultInstance).ToList();

				if (imageGroups.Count > 0)
				{
					// With two or more groups the viewer and new-point entries become submenus
					// with one child per group; with exactly one group they are direct commands on
					// that group.
					if (imageGroups.Count > 1)
					{
						var imageGroupExpanderMenuItem = new Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>(
							new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_ImageGroup_OpenViewer,
								ImageGroupContext,
								Properties.Resources.ContextMenu_ImageGroup_16));
						contextMenu.Children.Add(imageGroupExpanderMenuItem);

						var imageGroupPointCollectionExpanderMenuItem = new Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>(
							new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_ImageGroup_Create_New_Point,
								NewImageGroupPointContext,
								Properties.Resources.ContextMenu_PointImageEstimation_16));
						contextMenu.Children.Add(imageGroupPointCollectionExpanderMenuItem);

						foreach (var imageGroup in imageGroups)
						{
							var representation = imageGroup.Representation(this.documentContext.Perspective);

							imageGroupExpanderMenuItem.Children.Add(
								new Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>(
									new ContextMenuItemViewModel(representation.Label, ImageGroupContext + representation.Label,
										Properties.Resources.ContextMenu_ImageDocument,
										ApplicationCommand.Create(CommandNames.ViewImageGroup, false),
										new ImageGroupViewerParameters(this.documentContext,
											ObjectProvider<IImageGroup>.TryCreate(imageGroup),
											ObjectProvider<IImage>.TryCreate(image),
											false))));

							imageGroupPointCollectionExpanderMenuItem.Children.Add(
								new Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>(
									new ContextMenuItemViewModel(representation.Label, NewImageGroupPointContext + representation.Label,
										Properties.Resources.ContextMenu_ImageDocument,
										ApplicationCommand.Create(CommandNames.ViewImageGroup, false),
										new ImageGroupViewerParameters(this.documentContext,
											ObjectProvider<IImageGroup>.TryCreate(imageGroup),
											ObjectProvider<IImage>.TryCreate(image),
											true))));
						}
					}
					else
					{
						contextMenu.Children.Add(
							new Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>(
								new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_ImageGroup_OpenViewer,
									ImageGroupContext,
									Properties.Resources.ContextMenu_ImageGroup_16,
									ApplicationCommand.Create(CommandNames.ViewImageGroup, false),
									new ImageGroupViewerParameters(this.documentContext,
										ObjectProvider<IImageGroup>.TryCreate(imageGroups.FirstOrDefault()),
										ObjectProvider<IImage>.TryCreate(image),
										false))));
						
						contextMenu.Children.Add(
							new Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>(
								new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_ImageGroup_Create_New_Point,
									NewImageGroupPointContext,
									Properties.Resources.ContextMenu_PointImageEstimation_16,
									ApplicationCommand.Create(CommandNames.ViewImageGroup, false),
									new ImageGroupViewerParameters(this.documentContext,
										ObjectProvider<IImageGroup>.TryCreate(imageGroups.FirstOrDefault()),
										ObjectProvider<IImage>.TryCreate(image),
										true))));
					}

					AddSeparator(contextMenu.Children);
				}

				// The link entry may be null and is then left out, while unlink and the
				// georeferencing wizard are always added.
				contextMenu.Children.AddIfNotNull(NewLinkImageMenuItem(this.documentContext, image));
				contextMenu.Children.Add(new Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewUnlinkImageMenuItem(this.documentContext, image)));
				contextMenu.Children.Add(new Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewGeoreferencingWizardMenuItem(this.documentContext, image)));

				// Centring and zooming need a georeferenced position, so they are offered only
				// then.
				if (image.IsGeoreferenced())
				{
					AddSeparator(contextMenu.Children);
					contextMenu.Children.Add(new Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewCenterToMenuItem(image)));
					contextMenu.Children.Add(new Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewZoomToMenuItem(image)));
				}

				AddSeparator(contextMenu.Children);

				contextMenu.Children.Add(
					new Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>(
						new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Export_To_Global, Properties.Resources.ExportImageToGlobal16, Properties.Resources.ExportImageToGlobal32, ApplicationCommand.Create(CommandNames.ExportToGlobal, false),
							new ImageParameters(this.documentContext, (ObjectProvider<Alrinor.Sprout.Dom.Imaging.Image>)(Alrinor.Sprout.Dom.Imaging.Image)image))));
				
				contextMenu.Children.Add(
					new Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>(
						new ContextMenuItemViewModel(Properties.Resources.Ribbon_Rename, Properties.Resources.Image_Rename16,
							Properties.Resources.Image_Rename32, ApplicationCommand.Create(CommandNames.Rename, false),
							new RenameToolParameters(this.documentContext, new SelectedItem(image)))));

				AddSeparator(contextMenu.Children);

				// Group membership and calibration editing require a checked-out imaging licence;
				// without it the menu skips straight to the viewer entry.
				if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Imaging))
				{
					if (image.IsValidForImageGroup())
					{
						// The add and remove submenus are attached only when they have children,
						// so no empty submenu is shown.
						var addToContextMenu = GetAddToImageGroupContextMenu(image);
						if (addToContextMenu.Children.Any())
						{
							contextMenu.Children.Add(addToContextMenu);
						}
					}

					var removeFromContextMenu = GetRemoveFromImageGroupNode(image);
					if (removeFromContextMenu.Children.Any())
					{
						contextMenu.Children.Add(removeFromContextMenu);
					}

					// Calibration can be edited only while the image has no MVS processing result.
					if (image.MvsProcessingResult is null)
					{
						contextMenu.Children.Add(
							new Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>(
								new ContextMenuItemViewModel(Properties.Resources.EditCameraCalibration_DisplayName,
									Properties.Resources.Edit16,
									Properties.Resources.Edit_32,
									new DelegateCommand(delegate
									{
#if OTHER_DOMAIN_VERSION
										// The tab is opened through the mediator with just the
										// image id, so the image object itself is not kept by the
										// command.
										Mediator.Instance.NotifyColleagues(MediatorMessages.OpenEditCameraCalibrationTab, image.Id);
#else
										MultiEdits.MultiEditProvider.Instance.EditInteriorOrientation(this.documentContext, new[] { image });
#endif
									}))));
					}

					AddSeparator(contextMenu.Children);
				}
				contextMenu.Children.Add(NewShowImageViewerNodeViewModel(this.documentContext, new[] { image }));

				// Delete is offered only when the image is also an entity.
				if (image is IEntity entity)
				{
					contextMenu.Children.Add(new Windows.ViewModels.NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(this.documentContext, entity)));
				}
			}
			else
			{
				contextMenu.Children.Add(NewShowImageViewerNodeViewModel(this.documentContext, new[] { image }));
			}
			
			// Select entries are appended in both branches, including for transient images.
			AddSelectItemContextMenu(contextMenu, image);

			return contextMenu;
		}

		#endregion
	}
}

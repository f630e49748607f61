/*
 * Builds the context menu trees shown for GNSS tracks, horizontal alignments, horizontal alignment
 * segments and IFC infrastructure objects. Each method creates a titled root node and appends
 * child items. Which items appear depends on license feature checkouts, the kind of entity, and
 * whether the timeline or infrastructure tool is active. All of them read the shared
 * documentContext and its QueryCache, and most end with separators and a select item. The
 * multi-selection segment overload filters its input and hands a single segment to the single-item
 * overload.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Resources;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Img = Alrinor.Sprout.Windows.Components.Properties.Resources.Images;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    public sealed partial class EntityContextMenuFactory 
    {
        #region private_methods
        private NodeViewModel<ContextMenuItemViewModel> GetGNSSTrackContextMenu(GNSSTrack track)
        {
            // One reference is created here and shared by all six GNSS mode items below.
            var trackEntityReference = ObjectReference.Create(track);
            // The track's intervals are looked up once and reused to classify the track, to assign
            // a control point and to reach the instrument setup for metadata items.
            var intervals = documentContext.QueryCache.GNSSTrackToGNSSIntervals[track];
            // The derived kind gates the antenna height, control point and metadata items further
            // down.
            var kind = track.TrackKind(intervals);

            var viewModel = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("GNSS Track", "Icon_Tool_Gnss_Small"));
            // Because of the short-circuiting ||, a Single checkout is only attempted when the
            // Dual checkout fails. Without either license, the mode and processing items are left
            // out entirely.
            if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Dual) ||
                LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Single))
            {
                viewModel.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        ContextMenuItemFactory.NewSetGNSSModeRoverMenuItem(documentContext, trackEntityReference)));

                viewModel.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        ContextMenuItemFactory.NewSetGNSSModeReferenceMenuItem(documentContext, trackEntityReference)));

                viewModel.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        ContextMenuItemFactory.NewSetGNSSModeSPPMenuItem(documentContext, trackEntityReference)));

                viewModel.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        ContextMenuItemFactory.NewSetGNSSModeAutoProcessingMenuItem(documentContext, trackEntityReference)));

                viewModel.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        ContextMenuItemFactory.NewResetGNSSModeMenuItem(documentContext, trackEntityReference)));

                viewModel.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        ContextMenuItemFactory.NewResetAllGNSSModeMenuItem(documentContext, trackEntityReference)));

                // The separator keeps the per-track mode items apart from the document-level
                // processing items added after it.
                AddSeparator(viewModel.Children);

                viewModel.Children.AddRange(NewGNSSProcessingMenuItems(documentContext));
            }

            // The download items are added regardless of the license check above. The virtual
            // RINEX item is skipped when its factory returns null.
            viewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDownloadGNSSDataMenuItem(documentContext, track)));
            viewModel.Children.AddIfNotNull(NewGNSSDownloadVirtualRinexNodeViewModel(documentContext));

            AddSeparator(viewModel.Children);

            // The factory takes a list, so the single track is wrapped in a one-element list.
            viewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewEditAntennaMenuItem(new List<GNSSTrack> { track }, documentContext)));

            // Reference network tracks get no antenna height item; every other kind does.
            if (kind != GNSSTrackKind.ReferenceNetwork)
            {
                viewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewEditAntennaHeightMenuItem(documentContext, new List<GNSSTrack> { track })));
            }
            // Only GPR tracks can have a control point assigned to their instrument setup.
            if (kind == GNSSTrackKind.Gpr)
            {
                viewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewAssignControlPointToGNSSInstrumentSetupMenuItem(documentContext, intervals)));
            }

            AddSeparator(viewModel.Children);

            // The timeline export may be absent or have a null value. Comparing with true treats
            // both cases as an inactive timeline, so the zoom item is then omitted.
            var timelineGovernor = ServiceProvider.Current.GetExport<ITimelineGovernor>();
            if (timelineGovernor != null && timelineGovernor.Value?.IsTimelineActive == true)
            {
                viewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewZoominTimelineMenuItem(track)));
            }

            if (kind == GNSSTrackKind.Gpr)
            {
                // The metadata items come from the first instrument setup of the track's first
                // interval, or from null when that interval has no setup. Only the children are
                // copied, so the metadata menu's own root is dropped.
                viewModel.Children.AddRange(GetMetadataProviderContextMenu(documentContext.QueryCache.GNSSIntervalToGNSSInstrumentSetups[intervals.First()].FirstOrDefault()).Children);
            }

            // The report item is added only when its factory returns a node for these intervals.
            viewModel.Children.AddIfNotNull(NewGNSSIntervalsReportMenuItem(documentContext, documentContext.QueryCache.GNSSTrackToGNSSIntervals[track]));

            // Separators isolate the delete item, so that select item stays last in the menu.
            AddSeparator(viewModel.Children);
            viewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, track)));
            AddSeparator(viewModel.Children);
            viewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewSelectItemMenuItem(documentContext, track)));

            return viewModel;
        }

        private NodeViewModel<ContextMenuItemViewModel> GetHorizontalAlignmentContextMenu(MenuItem menuItem)
        {
            var menu = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("Horizontal Alignment", "Icon_Tool_Gnss_Small"));

            // An explicit reference is preferred over the view model's ERef. The null-conditional
            // lets an item with neither reach the empty-menu return.
            var objReference = menuItem.ObjectReference ?? menuItem.DomainItemViewModel?.ERef;
            if (objReference == null)
            {
                return menu;
            }

            // The alignment is found by the reference's RootId. When nothing is found, the
            // metadata items and their separator are skipped, but the edit and select items can
            // still be added.
            var horizontalAlignment = documentContext.QueryCache.Alignments.Find(objReference.RootId);
            if (horizontalAlignment != null)
            {
                menu.Children.AddRange(GetMetadataProviderContextMenu(horizontalAlignment).Children);
                AddSeparator(menu.Children);
            }

            // The edit item needs the Infrastructure license. Its parameters carry a provider
            // built from the reference typed as IHorizontalAlignment.
            if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Infrastructure))
            {
                menu.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(Properties.Resources.ContextMenu_Edit,
                            ImageNames.IconSmallHorAligmEditor,
                            ApplicationCommand.Create(CommandNames.EditInfrastructureCommand, false),
                            new InfrastructureParameters(documentContext,
                                ObjectProvider<IHorizontalAlignment>.TryCreate(objReference)))));

            }

            // The select item is appended whether or not the license check succeeded.
            AddSelectItemContextMenu(menu, objReference);
            return menu;
        }

        private NodeViewModel<ContextMenuItemViewModel> GetHorizontalAlignmentSegmentContextMenu(MenuItem menuItem)
        {
            var menu = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("Horizontal Element", "Icon_Tool_Gnss_Small"));

            // Zoom and center use the same choice as elsewhere: the explicit reference first,
            // otherwise the view model's ERef.
            menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewZoomToMenuItem(menuItem.ObjectReference ?? menuItem.DomainItemViewModel.ERef)));
            menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewCenterToMenuItem(menuItem.ObjectReference ?? menuItem.DomainItemViewModel.ERef)));
            AddSeparator(menu.Children);

            // The tool state is read once and reused by both checks below. Only a result equal to
            // true enables the dependent items.
            var isInfrastructureToolActive = IsInfrastructureToolActive();

            // Adding segments above or below requires both the Infrastructure license and an
            // active infrastructure tool.
            if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Infrastructure))
            {
                if (isInfrastructureToolActive == true)
                {
                    menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.Add_Above,
                            Img.IconSmallHorAlignmentSegmentAddAbove,
                            ApplicationCommand.Create(CommandNames.AddAlignmentSegmentCommandAbove, false),
                            new GenericCommandParameters(documentContext))));

                    menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.Add_Below,
                            Img.IconSmallHorAlignmentSegmentAddBelow,
                            ApplicationCommand.Create(CommandNames.AddAlignmentSegmentCommandBelow, false),
                            new GenericCommandParameters(documentContext))));
                }
            }

            // Deletion depends only on the active tool, not on the license.
            if (isInfrastructureToolActive == true)
            {
                menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, menuItem.ObjectReference ?? menuItem.DomainItemViewModel.ERef)));
            }

            AddSeparator(menu.Children);

            // When there is no explicit reference, the view model itself is passed. The cast to
            // object gives both operands of ?? one type.
            AddSelectItemContextMenu(menu, menuItem.ObjectReference ?? (object)menuItem.DomainItemViewModel);
            return menu;
        }

        private NodeViewModel<ContextMenuItemViewModel> GetHorizontalAlignmentSegmentContextMenu(IEnumerable<MenuItem> arg)
        {
            // Items whose metadata provider is not a horizontal alignment segment are ignored. For
            // example, a selection of two segments and one point yields two items here.
            var menuItems = arg.Where(a => a.MetadataProvider is Alrinor.Sprout.Dom.Infrastructure.IHorizontalAlignmentSegment).ToList();

            var menu = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("Horizontal Element", "Icon_Tool_Gnss_Small"));
            // A selection without segments gets an empty titled menu.
            if (menuItems.Count == 0)
            {
                return menu;
            }

            if (menuItems.Count == 1)
            {
                // A single segment gets the full single-item menu, including zoom, center and
                // select.
                return GetHorizontalAlignmentSegmentContextMenu(menuItems[0]);
            }

            // The multi-segment menu has no zoom, center or select items. Here the tool state is
            // only queried after the license checks out.
            if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Infrastructure))
            {
                var isInfrastructureToolActive = IsInfrastructureToolActive();
                if (isInfrastructureToolActive == true)
                {
                    menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.Add_Above,
                            Img.IconSmallHorAlignmentSegmentAddAbove,
                            ApplicationCommand.Create(CommandNames.AddAlignmentSegmentCommandAbove, false),
                            new GenericCommandParameters(documentContext))));

                    menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.Add_Below,
                            Img.IconSmallHorAlignmentSegmentAddBelow,
                            ApplicationCommand.Create(CommandNames.AddAlignmentSegmentCommandBelow, false),
                            new GenericCommandParameters(documentContext))));
                }
            }

            // An explicit object reference wins over the one carried by the view model, as in the
            // single segment menu.
            var objRefs = menuItems
                .Select(a => a.ObjectReference ?? a.DomainItemViewModel?.ERef)
                .WhereNotNull()
                .ToList();

            // Items without any reference are dropped, so with two segments of which one lacks a
            // reference, delete receives one reference. Delete is offered whenever a reference
            // remains, without the active-tool condition used for a single segment.
            if (objRefs.Count > 0)
            {
                menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, objRefs)));
            }

            return menu;
        }

        private NodeViewModel<ContextMenuItemViewModel> GetIfcObjectContextMenu(MenuItem menuItem)
        {
            var menu = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("Infrastructure Element", "Icon_Tool_Gnss_Small"));

            // do not offer context menu for an IFC category
            if (menuItem.DomainItemViewModel is IfcCategoryGridViewModel)
            {
                return menu;
            }

            // The reference follows the same explicit-first fallback as the alignment menus.
            var objReference = menuItem.ObjectReference ?? menuItem.DomainItemViewModel?.ERef;

            // Every action needs a reference, so without one the menu stays empty.
            if (objReference != null)
            {
                menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewZoomToMenuItem(objReference)));
                menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewCenterToMenuItem(objReference)));
                AddSeparator(menu.Children);


                // The one-element provider array is shared by the copy-to-library and
                // shift/rotate/scale items.
                var ifcObjectProvider = new[]
                { ObjectProvider<IIfcObject>.TryCreate(objReference) };


                // Only the IFC object provider is supplied; the other two arguments are null. This
                // factory already returns a node, so no wrapping is needed.
                menu.Children.Add(NewCopyToLibraryMenuItem(documentContext, null, ifcObjectProvider, null));
                menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_ShiftRotateScale, ImageNames.IconLibrary, ApplicationCommand.Create(CommandNames.CogoShiftRotateScaleIfcObjectCommand, false), new CogoShiftRotateScaleWizardParameters(documentContext, ifcObjectProvider))));

                // Delete and select act on the same reference used for zoom and center.
                menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, objReference)));
                AddSelectItemContextMenu(menu, objReference);
            }
            return menu;
        }


        #endregion
    }
}

/*
 * Builds the context menus for station equations and stereo point pairs, as labeled node trees of
 * ContextMenuItemViewModel entries that share the documentContext field. A station equation's
 * commands are gated by an infrastructure license check-out and by whether the infrastructure tool
 * is active. The multi-selection overloads either delegate to the single-item builder or offer a
 * reduced set of items. Stereo pairs have no reference of their own, so each one is located inside
 * an image group from the document's query cache. That group and the pair's index then give the
 * object reference that the Delete and Select entries act on.
 */
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    public sealed partial class EntityContextMenuFactory
    {
        /// <summary>
        /// Single-item menu: the target reference is menuItem.ObjectReference, falling back to the
        /// view model's ERef, and this same fallback feeds Delete, Edit and Select.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetStationEquationContextMenu(MenuItem menuItem)
        {
            // build some context menus
            var viewModel = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel("Station Equation"));

            var projectItemIsActive = IsInfrastructureToolActive();
            // If the check-out fails, no edit or delete entries are added and the menu holds only
            // the title and the select-item entries.
            if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Infrastructure))
            {
                // Comparing with true sends every other result to the Edit branch, so Add above,
                // Add below and Delete appear only while the infrastructure tool is active.
                if (projectItemIsActive == true)
                {
                    viewModel.Children.Add(
                        new NodeViewModel<ContextMenuItemViewModel>(
                            new ContextMenuItemViewModel(
                                Properties.Resources.Add_Above,
                                "Add above",
                                "AddAbove",
                                ApplicationCommand.Create(Contracts.ApplicationCommandKeys.EditInfrastructureAddAbove),
                                new GenericCommandParameters(documentContext))));

                    viewModel.Children.Add(
                        new NodeViewModel<ContextMenuItemViewModel>(
                            new ContextMenuItemViewModel(
                                Properties.Resources.Add_Below,
                                "Add below",
                                "AddBelow",
                                ApplicationCommand.Create(Contracts.ApplicationCommandKeys.EditInfrastructureAddBelow),
                                new GenericCommandParameters(documentContext))));

                    // Delete is the only entry in this branch that targets the specific station
                    // equation; the Add commands carry only the document context.
                    viewModel.Children.Add(
                        new NodeViewModel<ContextMenuItemViewModel>(
                            ContextMenuItemFactory.NewDeleteMenuItem(documentContext, menuItem.ObjectReference ?? menuItem.DomainItemViewModel.ERef)));
                }
                else
                {
                    // The reference is wrapped in an ObjectProvider typed as IStationEquation, so
                    // the Edit command receives the object through its parameters.
                    viewModel.Children.Add(
                        new NodeViewModel<ContextMenuItemViewModel>(
                            new ContextMenuItemViewModel(
                                Properties.Resources.ContextMenu_Edit,
                                "Switch pdb visiblity on",
                                "Edit",
                                ApplicationCommand.Create(Contracts.ApplicationCommandKeys.EditInfrastructure),
                                new InfrastructureParameters(documentContext,
                                ObjectProvider<Dom.Infrastructure.IStationEquation>.TryCreate(
                                     menuItem.ObjectReference ?? menuItem.DomainItemViewModel.ERef)))));
                }

                // The separator divides the license-gated entries from the select-item entries
                // added below.
                AddSeparator(viewModel.Children);
            }


            // The cast to object lets ?? choose between an object reference and a view model of
            // unrelated type; when ObjectReference is null, the view model itself is passed.
            AddSelectItemContextMenu(viewModel, (object)menuItem.ObjectReference ?? menuItem.DomainItemViewModel);

            return viewModel;
        }

        /// <summary>
        /// Multi-selection overload: items without a DomainItemViewModel are dropped first, since
        /// the fallback reference reads from it.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetStationEquationContextMenu(IEnumerable<MenuItem> arg)
        {
            // build some context menus
            var menuItems = arg.Where(m => m.DomainItemViewModel != null).ToList();

            var viewModel = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel("Station Equation"));

            // After filtering, an empty selection yields only the titled menu with no entries.
            if (menuItems.Count == 0)
            {
                return viewModel;
            }

            // With one remaining item the full single-item menu is returned, so selecting one
            // station equation inside a mixed selection still offers Edit or Add.
            if (menuItems.Count == 1)
            {
                return GetStationEquationContextMenu(menuItems[0]);
            }

            // build some context menus
            var objectReferences = menuItems.Select(m => m.ObjectReference ?? m.DomainItemViewModel.ERef).WhereNotNull().ToList();
            // Only Delete is offered for several items, and only when at least one of them carries
            // a reference, its own or its view model's, as in the single-item menu.
            if (objectReferences.Count > 0)
            {


                // A single Delete covers all collected references; for example, three items where
                // one lacks a reference produce a Delete for two.
                viewModel.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        ContextMenuItemFactory.NewDeleteMenuItem(documentContext, objectReferences)));
            }

            return viewModel;
        }
        /// <summary>
        /// Multi-selection stereo menu; each pair is resolved to a reference rooted in the image
        /// group that holds it.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetStereoPairContextMenu(IEnumerable<IStereoPair> stereoPairs)
        {

            // build context menu
            var viewModel = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("Stereo Point Pairs"));

            var objectReferences = new List<IObjectReference>();
            var imageGroupCache = documentContext.QueryCache.ImageGroups;
            // Each pair scans every cached image group, and the first group whose stereo pair list
            // contains it wins.
            foreach (var stereoPair in stereoPairs)
            {
                IObjectReference btObjectReference = null;
                foreach (var imageGroup in imageGroupCache)
                {
                    if (imageGroup.StereoPairApplication != null)
                    {
                        var index = imageGroup.StereoPairApplication.StereoPairs.FindIndex(it => it == stereoPair);
                        if (index >= 0)
                        {
                            // The reference is built from the owning image group plus a path
                            // through its StereoPairs at the found index, not from the pair object
                            // itself.
                            btObjectReference = ObjectReference.Create(imageGroup, it => it.StereoPairApplication.StereoPairs[index]);
                            break;
                        }
                    }
                }
                // A pair found in no group still adds null, so the list has one entry per pair and
                // is non-empty whenever any pair was given.
                objectReferences?.Add(btObjectReference);
            }

            if (objectReferences.Any())
            {
                // Only pairs with a technical point feed the report, and AddIfNotNull skips the
                // report entry when the factory returns null.
                viewModel.Children.AddIfNotNull(
                    NewImagePointsReportMenuItem(
                        documentContext,
                        stereoPairs.Select(it => it.TechnicalPoint).WhereNotNull()));

                viewModel.Children.Add(
                        new NodeViewModel<ContextMenuItemViewModel>(
                            ContextMenuItemFactory.NewDeleteMenuItem(documentContext, objectReferences)));
            }

            return viewModel;
        }

        /// <summary>
        /// Single stereo pair menu; imageGroup and btObjectReference are set together, so both are
        /// null or both are set after the search.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetStereoPairContextMenu(IStereoPair stereoPair)
        {
            // build context menu
            var viewModel = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("Stereo Point Pair"));

            var imageGroupCache = documentContext.QueryCache.ImageGroups;

            IObjectReference btObjectReference = null;
            IImageGroup imageGroup = null;
            foreach (var candidate in imageGroupCache)
            {
                if (candidate.StereoPairApplication != null)
                {
                    var index = candidate.StereoPairApplication.StereoPairs.FindIndex(it => it == stereoPair);
                    if (index >= 0)
                    {
                        imageGroup = candidate;
                        btObjectReference = ObjectReference
                            .Create(
                                candidate,
                                it => it.StereoPairApplication.StereoPairs[index]);
                        break;
                    }
                }
            }


            // A pair that no cached image group holds gets a menu with only its title.
            if (btObjectReference != null)
            {
                // Centering and zooming need a technical point, so these two entries and their
                // separator are left out without one.
                if (stereoPair.TechnicalPoint != null)
                {
                    viewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                        ContextMenuItemFactory.NewCenterToMenuItem(stereoPair.TechnicalPoint)));

                    viewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                        ContextMenuItemFactory.NewZoomToMenuItem(stereoPair.TechnicalPoint)));

                    AddSeparator(viewModel.Children);
                }

                // View and Edit share the ShowImageObservations command and the same group and
                // pair providers; only the final flag differs, false here.
                viewModel.Children.Add(
                        new NodeViewModel<ContextMenuItemViewModel>(
                            new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_StereoPointPair_ViewImageObservations,
                                                            "View Image Observations",
                                                            "View",
                                                            ApplicationCommand.Create(ApplicationCommands.ShowImageObservations),
                                                            new ImageGroupViewerParameters(
                                                                    documentContext,
                                                                        ObjectProvider<IImageGroup>.TryCreate(imageGroup),
                                                                        ObjectProvider<IStereoPair>.TryCreate(stereoPair),
                                                                        false))));

                // Same parameters as View, with the final flag set to true.
                viewModel.Children.Add(
                        new NodeViewModel<ContextMenuItemViewModel>(
                            new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_StereoPointPair_EditImageObservations,
                                                            "Edit Image Observations",
                                                            "Edit",
                                                            ApplicationCommand.Create(ApplicationCommands.ShowImageObservations),
                                                            new ImageGroupViewerParameters(
                                                                    documentContext,
                                                                        ObjectProvider<IImageGroup>.TryCreate(imageGroup),
                                                                        ObjectProvider<IStereoPair>.TryCreate(stereoPair),
                                                                        true))));

                AddSeparator(viewModel.Children);

                // The report is built from this pair's technical point alone and is omitted if the
                // factory returns null.
                viewModel.Children.AddIfNotNull(
                    NewImagePointsReportMenuItem(
                        documentContext,
                        new[] { stereoPair.TechnicalPoint }));

                viewModel.Children.Add(
                        new NodeViewModel<ContextMenuItemViewModel>(
                            ContextMenuItemFactory.NewDeleteMenuItem(documentContext, btObjectReference)));


                // The select entries receive the image-group-based reference, the same one Delete
                // uses.
                AddSelectItemContextMenu(viewModel, btObjectReference);
            }

            return viewModel;
        }
    }
}

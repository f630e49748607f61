/*
 * Builds the right-click menus for transformation sets, TPS traverse applications, vertical
 * alignments and vertical alignment segments. Each builder starts from a header node and appends
 * child items according to the selection, the perspective, license checkouts and whether the
 * infrastructure tool is active. The group builders filter the selection and hand a single
 * surviving item to the matching single builder, so one selected element gets the same menu
 * whichever path it came from. Every command item is built against the shared documentContext
 * field, so that context must be set before any builder runs.
 */
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    public sealed partial class EntityContextMenuFactory
    {
		/// <summary>
		/// Ritorna il menu contestuale di un insieme di trasformazione
		/// </summary>
		/// <param name="transformationSet"></param>
		/// <returns></returns>
		private NodeViewModel<ContextMenuItemViewModel> GetTransformationSetContextMenu(ITransformationSet transformationSet)
        {
            // TransformationSets
            //
            var result = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(
                    Properties.Resources.ContextMenuItem_Text_ContextMenuHeader,
                    DevIconMoonspoon.Context_image, (string)null
                ));

            // A null set yields a menu that holds only the header, with no commands.
            if (transformationSet != null)
            {
                // get entity?
                var entity = transformationSet as IEntity;

                // Aggiunge il comando Visualizza report
                result.Children.AddIfNotNull(NewTransformationSetReportMenuItem(documentContext, new[] { transformationSet }));

                // Aggiunge il comando Elimina
                if (transformationSet.IsMaster() == false && transformationSet.HasOwners() == false && entity != null)
                {
                    // Delete is offered only when the set is not the master, has no owners and is
                    // also an IEntity; the earlier `as` cast leaves entity null otherwise.
                    result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                        ContextMenuItemFactory.NewDeleteMenuItem(documentContext, entity)));
                }

                // Inserisci nella lista dei comandi dei sistemi globali principali nel caso di Project
                if (documentContext?.Perspective is ProjectPerspective)
                {
                    // Export and set-master are added only in the Project perspective; the
                    // null-conditional means a missing document context skips both items instead
                    // of throwing. The export command receives the set itself as its parameter.
                    result.Children.Add(
                        new NodeViewModel<ContextMenuItemViewModel>(
                            new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Export_To_Global,
                                DevIconMoonspoon.Earth_image, FontAwesome_color.Green, ApplicationCommand.Create(CommandNames.ExportToGlobal),
                                transformationSet)));

                    // Se il sistema non è transiente e non è già primario puo essere impostato come primario
                    if (!transformationSet.IsTransient() && !transformationSet.IsMaster())
                    {
                        // The set-master command receives a pair of the set and the document
                        // context, so it knows which document's master system to change.
                        result.Children.Add(
                            new NodeViewModel<ContextMenuItemViewModel>(
                                new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_SetMaster,
                                    DevIconMoonspoon.Physics_image, null, ApplicationCommand.Create(Contracts.ApplicationCommandKeys.SetMasterCoordinateSystem),
                                    new Utility.Pair<ITransformationSet, IDocumentContext>(transformationSet, documentContext))));
                    }
                }

                // Seleziona Element
                AddSelectItemContextMenu(result, transformationSet);
            }

            // The header node is returned whether or not any child items were added.
            return result;
        }

        /// <summary>
        /// Ritorna il menu contestuale di gruppo degli insiemi di trasformazione
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        private NodeViewModel<ContextMenuItemViewModel> GetTransformationSetContextMenu(IEnumerable<IMetadataProvider> arg)
        {
            // Only instances of the concrete TransformationSet class are kept, and any other
            // metadata providers in the selection are ignored. For example, selecting one set and
            // two points leaves a list of one item.
            var items = arg.OfType<TransformationSet>().ToList();

            // A single surviving set gets the full single menu, including set-master and select
            // items that the group menu does not build.
            if (items.Count == 1)
                return GetTransformationSetContextMenu(items[0]);

            // The group menu is built for zero items or for two or more items.
            var result = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(
                    Properties.Resources.ContextMenuItem_Text_ContextMenuHeader,
                    DevIconMoonspoon.Context_image, (string)null
                ));

            // Aggiunge il comando Visualizza report
            result.Children.AddIfNotNull(NewTransformationSetReportMenuItem(documentContext, items));

            // Aggiunge il comando Elimina
            var entities = items.Where(c => !c.IsMaster()).OfType<IEntity>().ToList();

            // The group check excludes only master sets, without the owner test used by the single
            // menu. For example, with three selected sets of which one is master, Delete receives
            // the other two.
            if (entities.Count > 0)
            {
                // One delete item covers all eligible entities at once.
                result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                    ContextMenuItemFactory.NewDeleteMenuItem(documentContext, entities)));
            }

            // This export item is not gated by the Project-perspective check used in the single
            // menu, and its parameter is the whole filtered list rather than a single set.
            result.Children.Add(
                new NodeViewModel<ContextMenuItemViewModel>(
                    new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Export_To_Global,
                        DevIconMoonspoon.Earth_image, FontAwesome_color.Green, ApplicationCommand.Create(CommandNames.ExportToGlobal),
                        items)));

            // The returned menu holds the report, delete and export items that applied.
            return result;
        }

        /// <summary>
        /// Ritorna il menu contestuale per un traverso TPS
        /// </summary>
        /// <param name="tpsTraverseApplication"></param>
        /// <returns></returns>
        private NodeViewModel<ContextMenuItemViewModel> GetTraverseApplicationContextMenu(ITPSTraverseApplication tpsTraverseApplication)
        {
            // TPS Traverse
            //
            var result = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(
                    Properties.Resources.ContextMenuItem_Text_ContextMenuHeader,
                    DevIconMoonspoon.Context_image, (string)null
                ));

            // Metadata menu items (DescriptionString, UserString)
            result.Children.AddRange(GetMetadataProviderContextMenu(tpsTraverseApplication).Children);

            // The separator and traverse wizard appear only when the TPS processing feature can be
            // checked out; without the license the menu goes straight from the metadata items to
            // the report.
            if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_TPS))
            {
                // Add a separator line
                AddSeparator(result.Children);

                // The wizard item is built for this traverse in the current document.
                result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                    ContextMenuItemFactory.NewTraverseWizardMenuItem(documentContext, tpsTraverseApplication)));
            }

            // Aggiunge il comando Stampa report
            result.Children.AddIfNotNull(NewTPSTraverseApplicationReportMenuItem(documentContext, new[] { tpsTraverseApplication }));

            // Delete is offered only when the traverse is an instance of the concrete Entity
            // class.
            if (tpsTraverseApplication is Entity entity)
            {
                // The pattern variable gives the delete command the traverse typed as an Entity.
                result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                    ContextMenuItemFactory.NewDeleteMenuItem(documentContext, entity)));
            }

            // Seleziona Element
            AddSelectItemContextMenu(result, tpsTraverseApplication);

            // The menu always ends with the select items.
            return result;
        }

        /// <summary>
        /// Ritorna il menu contestuale di un elemento infrastruttura allineamento altimetrico
        /// </summary>
        /// <param name="menuItem"></param>
        /// <returns></returns>
        private NodeViewModel<ContextMenuItemViewModel> GetVerticalAlignmentContextMenu(MenuItem menuItem)
        {
            // The header is created first so that an item without a reference still returns a
            // valid, header-only menu.
            var result =
                new NodeViewModel<ContextMenuItemViewModel>(
                    new ContextMenuItemViewModel(
                        Properties.Resources.ContextMenuItem_Text_ContextMenuHeader,
                        DevIconMoonspoon.Context_image, (string)null));

            // An explicit object reference takes priority. The null-conditional lets an item with
            // neither a reference nor a view model fall through to null instead of throwing.
            var entityReference = menuItem.ObjectReference ?? menuItem.DomainItemViewModel?.ERef;
            // Without a reference no command can target anything.
            if (entityReference == null)
            {
                // The caller receives only the header in this case.
                return result;
            }

            // The alignment is looked up by the reference's root id in the query cache. If it is
            // not found, only the metadata items and their separator are skipped; edit, delete and
            // select are still built from the reference.
            var verticalAlignment = documentContext.QueryCache.Alignments.Find(entityReference.RootId);

            // Aggiunge la menu items relativi ai metadata
            if (verticalAlignment != null)
            {
                // Only the child items of the metadata menu are copied, not its own header.
                result.Children.AddRange(GetMetadataProviderContextMenu(verticalAlignment).Children);

                // Aggiunge la linea di separazione
                AddSeparator(result.Children);
            }

            // Aggiunge il comando Modify
            if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Infrastructure))
            {
                // Edit needs the infrastructure license. Its parameter pairs the document context
                // with a vertical-alignment provider created from the reference.
                result.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(
                            Properties.Resources.ContextMenu_Edit,
                            DevIconMoonspoon.NotTransform_image, ApplicationCommand.Create(Contracts.ApplicationCommandKeys.EditInfrastructure),
                            new InfrastructureParameters(documentContext, ObjectProvider<IVerticalAlignment>.TryCreate(entityReference)))));
            }

            // Aggiunge il comando Elimina
            result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                ContextMenuItemFactory.NewDeleteMenuItem(documentContext, entityReference)));

            // Seleziona Element
            AddSelectItemContextMenu(result, entityReference);

            // The returned menu holds whichever metadata, edit, delete and select items applied.
            return result;
        }

        /// <summary>
        /// Ritorna il menu contestuale di un modulo di allineamento altimetrico
        /// </summary>
        /// <param name="menuItem"></param>
        /// <returns></returns>
        private NodeViewModel<ContextMenuItemViewModel> GetVerticalAlignmentSegmentContextMenu(MenuItem menuItem)
        {
            // Allineamento altimetrico
            //
            var result =
                new NodeViewModel<ContextMenuItemViewModel>(
                    new ContextMenuItemViewModel(
                        Properties.Resources.ContextMenuItem_Text_ContextMenuHeader,
                        DevIconMoonspoon.Context_image, (string)null
                    ));

            // Aggiunge il comando Zoom to
            result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewZoomToMenuItem(menuItem.ObjectReference ?? menuItem.DomainItemViewModel.ERef)));

            // Aggiunge il comando Center to
            result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewCenterToMenuItem(menuItem.ObjectReference ?? menuItem.DomainItemViewModel.ERef)));

            // Aggiunge la linea di separazione
            AddSeparator(result.Children);

            // The tool state is read once and reused for both the add gate and the delete gate. It
            // is compared with true, so any other result disables those items.
            var act = IsInfrastructureToolActive();

            // Aggiunge il comando  Add Above
            if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Infrastructure) && act == true)
            {
                // Add Above and Add Below need both the license and an active tool. Their
                // parameters carry only the document context, not the segment.
                result.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(
                            Properties.Resources.Add_Above,
                            DevIconMoonspoon.ArrowLineUp_image, FontAwesome_color.Blue, ApplicationCommand.Create(Contracts.ApplicationCommandKeys.EditInfrastructureAddAbove),
                            new GenericCommandParameters(documentContext))));

                // Aggiunge il comando  Add Below
                result.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(
                            Properties.Resources.Add_Below,
                            DevIconMoonspoon.ArrowLineDown_image, FontAwesome_color.Blue, ApplicationCommand.Create(Contracts.ApplicationCommandKeys.EditInfrastructureAddBelow),
                            new GenericCommandParameters(documentContext))));
            }

            // Aggiunge il comando Elimina
            if (act == true)
            {
                // Segment delete depends only on the active tool, with no license check.
                result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                    ContextMenuItemFactory.NewDeleteMenuItem(documentContext, menuItem.ObjectReference ?? menuItem.DomainItemViewModel.ERef)));
            }

            // Aggiunge la linea di separazione
            AddSeparator(result.Children);

            // Seleziona Element
            AddSelectItemContextMenu(result, (object)menuItem.ObjectReference ?? menuItem.DomainItemViewModel);

            // Zoom, center, the two separators and select are always present; only add and delete
            // vary.
            return result;
        }

        /// <summary>
        /// Ritorna il menu contestuale di gruppo dei moduli degli allineamenti altimetrici
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        private NodeViewModel<ContextMenuItemViewModel> GetVerticalAlignmentSegmentContextMenu(IEnumerable<MenuItem> arg)
        {
            // Moduli degli allineamenti altimetrici
            //
            var items = arg.Where(c => c.ObjectReference != null || c.DomainItemViewModel != null).ToList();
            // The items kept are those that have an object reference or a view model to resolve
            // one from.
            var result = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(
                    Properties.Resources.ContextMenuItem_Text_ContextMenuHeader,
                    DevIconMoonspoon.Context_image, (string)null));

            // An empty filtered selection yields a header-only menu.
            if (items.Count == 0)
            {
                // No group commands are built when nothing remains.
                return result;
            }

            // A single item uses the fuller single-segment menu.
            if (items.Count == 1)
            {
                // That menu also adds zoom, center and select items, which the group menu lacks.
                return GetVerticalAlignmentSegmentContextMenu(items[0]);
            }

            // Here the tool state is queried inline, under the same license-and-tool rule as in
            // the single menu.
            if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Infrastructure) && IsInfrastructureToolActive() == true)
            {
                // Aggiunge il comando  Add Above
                result.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(
                            Properties.Resources.Add_Above,
                            DevIconMoonspoon.ArrowLineUp_image, FontAwesome_color.Blue, ApplicationCommand.Create(Contracts.ApplicationCommandKeys.EditInfrastructureAddAbove),
                            new GenericCommandParameters(documentContext))));

                // Aggiunge il comando  Add Below
                result.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(
                            Properties.Resources.Add_Below,
                            DevIconMoonspoon.ArrowLineDown_image, FontAwesome_color.Blue, ApplicationCommand.Create(Contracts.ApplicationCommandKeys.EditInfrastructureAddBelow),
                            new GenericCommandParameters(documentContext))));
            }

            // An explicit object reference wins over the one carried by the view model, as in the
            // single-segment menu.
            var arefs = items.Select(c => c.ObjectReference ?? c.DomainItemViewModel?.ERef).WhereNotNull().ToList();
            // A view model whose ERef is null contributes nothing after WhereNotNull, so the count
            // can be smaller than the number of items.
            if (arefs.Count > 0)
            {
                // The group delete is not gated by the tool state and receives every collected
                // reference in one command.
                result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                    ContextMenuItemFactory.NewDeleteMenuItem(documentContext, arefs)));
            }

            // The group menu holds only add and delete items, never zoom, center or select.
            return result;
        }
    }
}

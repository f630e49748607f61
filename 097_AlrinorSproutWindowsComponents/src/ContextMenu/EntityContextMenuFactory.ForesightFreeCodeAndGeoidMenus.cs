using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Core;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Windows.ViewModels;
using GeoidModel = Alrinor.Sprout.Dom.CoordinateSystems.GeoidModel;
using NodeViewModel = Alrinor.Sprout.Windows.ViewModels.NodeViewModel<Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel>;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    public sealed partial class EntityContextMenuFactory
    {
        private NodeViewModel GetForesightApplicationContextMenu(ITPSMeasureForesightApplication tpsMeasureForesightApplication)
        {
            var items = new NodeViewModel(new ContextMenuItemViewModel(PerspectiveWorkspaceContract.ActionContext, PerspectiveWorkspaceContract.ActionUse, command: null));

            // Only a concrete TPSInstrumentSetup gets entries; for any other setup, or none, the
            // menu is returned with no children.
            var setup = Alrinor.Sprout.Dom.TPSMeasureForesightApplicationExtensions.Setup(tpsMeasureForesightApplication) as TPSInstrumentSetup;
            if (setup != null)
            {
                items.Children.Add(new NodeViewModel(ContextMenuItemFactory.NewCenterToMenuItem(setup)));
                items.Children.Add(new NodeViewModel(ContextMenuItemFactory.NewZoomToMenuItem(setup)));
                AddSeparator(items.Children);

                // The reference is rebuilt by position within the setup's list, so it resolves to
                // whatever application sits at that index when the command runs; reordering or
                // removing applications in between shifts it. If the application is not in the
                // list, index is -1.
                int index = setup.MeasureForesightApplications.IndexOf(tpsMeasureForesightApplication);
                var objectReference = Model.ObjectReference.Create(setup, s => s.MeasureForesightApplications[index]);

                // The wizard entry is offered only when a TPS processing licence can be checked
                // out at the moment the menu is built; report, delete and selection entries appear
                // regardless.
                if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_TPS))
                {
                    items.Children.Add(new NodeViewModel(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_OpenMeasureForesightWizard,
                        PerspectiveWorkspaceContract.ActionContext, PerspectiveWorkspaceContract.ActionEdit,
                        ApplicationCommand.Create("OpenTPSMeasureForesightWizard", false),
                        new TPSMeasureForesightApplicationParameters(documentContext, objectReference))));
                }

                items.Children.AddIfNotNull(NewTPSMeasureForesightApplicationReportMenuItem(documentContext, new[] { tpsMeasureForesightApplication }));


                items.Children.Add(new NodeViewModel(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, objectReference)));
                AddSeparator(items.Children);

                AddSelectItemContextMenu(items, objectReference);
            }

            return items;
        }

        /// <summary>
        /// Builds the menu for a selection of foresight applications; with several items only
        /// report and delete are offered.
        /// </summary>
        private NodeViewModel GetForesightApplicationContextMenu(IEnumerable<MenuItem> arg)
        {
            var menuItems = new List<MenuItem>();
            foreach (var menuItem in arg)
            {
                if (menuItem.MetadataProvider is TPSMeasureForesightApplication)
                {
                    // An item counts as usable if it has either its own object reference or one
                    // from its view model; items with neither are dropped before the
                    // single/multiple decision.
                    var objectReference = menuItem.ObjectReference ?? menuItem.DomainItemViewModel?.ERef;

                    if (objectReference != null)
                    {
                        menuItems.Add(menuItem);
                    }
                }
            }

            // Returns null when nothing qualifies, unlike the free-code and geoid menus, which
            // return an empty root; callers must handle both.
            if (menuItems.Count == 0)
            {
                return null;
            }

            // Exactly one usable item falls back to the full single-item menu, which adds
            // centring, zooming, the wizard and selection entries.
            if (menuItems.Count == 1)
            {
                return GetForesightApplicationContextMenu(menuItems[0].MetadataProvider as ITPSMeasureForesightApplication);
            }

            var items = new NodeViewModel(new ContextMenuItemViewModel(PerspectiveWorkspaceContract.ActionContext, PerspectiveWorkspaceContract.ActionUse, command: null));

            items.Children.AddIfNotNull(NewTPSMeasureForesightApplicationReportMenuItem(documentContext, menuItems.Select(it => it.MetadataProvider as ITPSMeasureForesightApplication)));
            // Deletion uses menuItem.ObjectReference, falling back to the view model's reference
            // as accepted above.
            items.Children.Add(new NodeViewModel(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, menuItems.Select(it => it.ObjectReference ?? it.DomainItemViewModel?.ERef))));

            return items;
        }

        private NodeViewModel GetFreeCodeContextMenu(MenuItem menuItem)
        {
            var freeCode = menuItem.MetadataProvider as IFreeCode;

            var items = new NodeViewModel(new ContextMenuItemViewModel(PerspectiveWorkspaceContract.ActionContext, PerspectiveWorkspaceContract.ActionUse, command: null));

            if (freeCode == null)
            {
                return items;
            }

            items.Children.Add(new NodeViewModel(new ContextMenuItemViewModel(Properties.Resources.ContextMenu_Edit_code, PerspectiveWorkspaceContract.ActionFormat, PerspectiveWorkspaceContract.ActionEdit, new DelegateCommand(l =>
            {
                // If no dialog service is registered, the command does nothing.
#if OTHER_DOMAIN_VERSION
                var dialogService = Microkernel.Instance.Resolve<IDialogService>();
                if (dialogService != null)
                {
                    dialogService.ShowDialog(EditDialogTitles.EditFreeCode, new FreeCodesDialogViewModel(freeCode.Coding));
                }
#else
                MultiEdits.MultiEditProvider.Instance.EditCode(documentContext, new[] { freeCode });
#endif
            }))));
            items.Children.Add(new NodeViewModel(new ContextMenuItemViewModel(Properties.Resources.MultiEditProvider_EditTimeOffset, PerspectiveWorkspaceContract.ActionFormat, PerspectiveWorkspaceContract.ActionEdit, new DelegateCommand(l =>
            {
               MultiEdits.MultiEditProvider.Instance.EditTimeOffset(documentContext, new[] { freeCode });
            }))));

            AddSeparator(items.Children);

            // Codes that are not entities get no delete entry, but still get the edit and
            // selection entries.
            if (freeCode is IEntity entity)
            {
                items.Children.Add(new NodeViewModel(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, entity)));
            }

            AddSelectItemContextMenu(items, freeCode);

            return items;
        }

        private NodeViewModel GetFreeCodeContextMenu(IEnumerable<MenuItem> arg)
        {
            // Filters on the concrete FreeCode type, while the single-item menu accepts any
            // IFreeCode.
            var menuItems = arg.Where(it => it.MetadataProvider is FreeCode).ToList();

            var items = new NodeViewModel(new ContextMenuItemViewModel(PerspectiveWorkspaceContract.ActionContext, PerspectiveWorkspaceContract.ActionUse, command: null));

            if (menuItems.Count == 0)
            {
                return items;
            }

            if (menuItems.Count == 1)
            {
                return GetFreeCodeContextMenu(menuItems[0]);
            }

            var freeCodes = menuItems.Select(it => it.MetadataProvider as FreeCode).WhereNotNull().ToList();

            items.Children.Add(new NodeViewModel(new ContextMenuItemViewModel(Properties.Resources.ContextMenu_Edit_code, PerspectiveWorkspaceContract.ActionFormat, PerspectiveWorkspaceContract.ActionEdit, new DelegateCommand(l =>
            {
#if OTHER_DOMAIN_VERSION
                var dialogService = Microkernel.Instance.Resolve<IDialogService>();
                if (dialogService != null)
                {
                    // With several codes selected, the coding dialog opens on the first code's
                    // coding only; the time-offset editor below receives the whole list.
                    dialogService.ShowDialog(EditDialogTitles.EditFreeCode, new FreeCodesDialogViewModel(freeCodes.First().Coding));
                }
#else
                MultiEdits.MultiEditProvider.Instance.EditCode(documentContext, freeCodes);
#endif
            }))));
            items.Children.Add(new NodeViewModel(new ContextMenuItemViewModel(Properties.Resources.MultiEditProvider_EditTimeOffset, PerspectiveWorkspaceContract.ActionFormat, PerspectiveWorkspaceContract.ActionEdit, new DelegateCommand(l =>
            {
                MultiEdits.MultiEditProvider.Instance.EditTimeOffset(documentContext, freeCodes);
            }))));

            AddSeparator(items.Children);

            // Unlike the single-item menu, deletion here is not limited to codes that are
            // entities.
            items.Children.Add(new NodeViewModel(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, freeCodes)));

            return items;
        }

        private NodeViewModel GetGeoidModelContextMenu(IGeoidModel geoidModel)
        {
            var items = new NodeViewModel(new ContextMenuItemViewModel(PerspectiveWorkspaceContract.ActionContext, PerspectiveWorkspaceContract.ActionUse, command: null));

            // Only the concrete GeoidModel type gets entries; other IGeoidModel implementations
            // get an empty menu.
            if (geoidModel is GeoidModel model)
            {
                // A user geoid model can be deleted only while no transformation set refers to it;
                // deleting one in use would leave those sets dangling.
                if (!GeoidModelManager.Instance.IsPredefinedGeoidModel(geoidModel) && documentContext.QueryCache.GeoidModelToTransformationSets[geoidModel].Count == 0)
                {
                    // do not enable removing of predefined geiod models
                    items.Children.Add(new NodeViewModel(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, model)));
                }

                // Copying to the global workspace is only offered from a project perspective. The
                // global perspective may be null when there is no active session, and it is passed
                // on as is.
                if (documentContext?.Perspective is ProjectPerspective)
                {
                    var globalPerspective = SessionManager.Instance.ActiveSession?[Constants.GlobalGuid];
                    var copyCoordinateComponentsParameter = new CopyCoordinateComponentsParameter<GeoidModel>(documentContext.Perspective, globalPerspective, new List<GeoidModel>() { model });
                    items.Children.Add(new NodeViewModel(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Export_To_Global, PerspectiveWorkspaceContract.ActionExport, PerspectiveWorkspaceContract.ActionTo,
                        ApplicationCommand.Create(CommandNames.ExportToGlobal), copyCoordinateComponentsParameter)));
                }

                AddSelectItemContextMenu(items, model);
            }

            return items;
        }

        private NodeViewModel GetGeoidModelContextMenu(IEnumerable<IMetadataProvider> arg)
        {
            // Zero geoid models fall through to the multi-item path and produce a menu with at
            // most the export entry, carrying an empty list.
            var geoidModels = arg.OfType<IGeoidModel>().ToList();
            if (geoidModels.Count == 1)
            {
                return GetGeoidModelContextMenu(geoidModels[0]);
            }
            NodeViewModel items = new NodeViewModel(new ContextMenuItemViewModel(PerspectiveWorkspaceContract.ActionContext, PerspectiveWorkspaceContract.ActionUse, command: null));
            // Same deletion rule as for one model: predefined models and models used by a
            // transformation set are left out, so the delete entry may cover only part of the
            // selection.
            var entities = geoidModels.Where(model => !GeoidModelManager.Instance.IsPredefinedGeoidModel(model) && documentContext.QueryCache.GeoidModelToTransformationSets[model].Count == 0).OfType<IEntity>().ToList();

            if (entities.Count > 0)
            {
                // do not enable removing of predefined geiod models
                items.Children.Add(new NodeViewModel(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, entities)));
            }

            if (documentContext?.Perspective is ProjectPerspective)
            {
                var globalPerspective = SessionManager.Instance.ActiveSession?[Constants.GlobalGuid];
                // The export covers every selected concrete GeoidModel, including predefined and
                // in-use ones that were excluded from deletion.
                var copyCoordinateComponentsParameter = new CopyCoordinateComponentsParameter<GeoidModel>(documentContext.Perspective, globalPerspective, geoidModels.OfType<GeoidModel>());
                items.Children.Add(new NodeViewModel(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Export_To_Global, PerspectiveWorkspaceContract.ActionExport, PerspectiveWorkspaceContract.ActionTo,
                    ApplicationCommand.Create(CommandNames.ExportToGlobal), copyCoordinateComponentsParameter)));
            }

            return items;
        }
    }
}

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Dom.CoordinateSystems;
  using Dom.Features;
  using Dom.Infrastructure.Road;
  using Dom.Persistence;
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Graphics.Xna.Contracts;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
  using Alrinor.Sprout.Workspace;
  using Alrinor.Sprout.Workspace.Project;
  using Alrinor.Sprout.Workspace.Session;
  using Model;
  using Properties;
  using ViewModels;
  using Windows;
  using Alrinor.Sprout.Windows.ViewModels;
  using Alrinor.Sprout.Configuration;

  public sealed partial class EntityContextMenuFactory
  {
    #region Cross Section

    /// <summary>
    /// Builds the menu for one cross section. Locate and zoom come first, then a separator, then
    /// the edit entries, which appear only when an Infrastructure licence can be checked out, then
    /// delete and select. With no reference, the caller gets an empty root menu.
    /// </summary>
    private NodeViewModel<ContextMenuItemViewModel> GetCrossSectionContextMenu(MenuItem menuItem)
    {
      var contextMenuItemViewModel = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(text: Resources.ContextMenu_LocateObject));
      // Falls back to the view model's reference when the menu item carries none. Both may be
      // null, and that case is handled just below.
      var reference = menuItem.ObjectReference ?? menuItem.DomainItemViewModel?.ERef;
      if (reference == null)
      {
        return contextMenuItemViewModel;
      }


      contextMenuItemViewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewCenterToMenuItem(reference)));
      contextMenuItemViewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewZoomToMenuItem(reference)));

      AddSeparator(contextMenuItemViewModel.Children);

      if (LicenseMonitor.Instance.TryCheckOut(Alrinor.Sprout.Branding.Product.Features.Infrastructure))
      {
        contextMenuItemViewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel
          (
          text: Resources.ContextMenu_Edit,
          automationId: null,
          imageKey: Icons.Edit,
          command: ApplicationCommand.Create(Command.ToggleInfrastructure, false),
          commandParameter: new InfrastructureParameters(this.documentContext, ObjectProvider<ICrossSection>.TryCreate(reference))
          )));

        //Only show if cross section has a parent.
        bool addEditConnections = true;
        // Edit Connections is hidden only when the road exists, the leaf resolves and no
        // cross-section node in the road lists it as a child. If the road or the leaf can't be
        // found, the entry is still shown.
        var road = this.documentContext.QueryCache.Roads.Find(reference.RootId);
        if (road != null)
        {
          var crossSection = reference.GetLeaf<ICrossSection>(road);
          if (crossSection != null)
          {
            // A cross section counts as parented when it sits among the children of one of the
            // road's cross-section nodes.
#if OTHER_DOMAIN_VERSION
            addEditConnections = road.CrossSections.Any(crossSectionNode => crossSectionNode.Children.Contains(crossSection));
#endif
          }
        }

        if (addEditConnections)
        {
          contextMenuItemViewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel
            (
            text: Resources.ContextMenu_Edit_Connections,
            automationId: null,
            imageKey: Icons.Edit,
            command: ApplicationCommand.Create(Command.ToggleInfrastructure, false),
            commandParameter: new InfrastructureParameters(this.documentContext, ObjectProvider<ICrossSection>.TryCreate(reference))
            {
              Kind = InfrastructureParametersKind.CrossSectionPointConnections
            }
            )));
        }
      }

      contextMenuItemViewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(this.documentContext, reference)));
      AddSelectItemContextMenu(contextMenuItemViewModel, reference);

      return contextMenuItemViewModel;
    }

    /// <summary>
    /// With exactly one item this forwards to the single-item overload, so the full menu appears.
    /// With several items, only a combined delete is offered, and a list with no references gives
    /// an empty root.
    /// </summary>
    private NodeViewModel<ContextMenuItemViewModel> GetCrossSectionContextMenu(IEnumerable<MenuItem> arg)
    {
      var infrastructureMenuItem = arg.ToList();
      if (infrastructureMenuItem.Count == 1)
      {
        return GetCrossSectionContextMenu(infrastructureMenuItem[0]);
      }

      var contextMenuItemViewModel = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(text: Resources.ContextMenu_LocateObject));
      // An explicit object reference wins over the one carried by the view model, as for a single item.
      var references = infrastructureMenuItem.Select(it => it.ObjectReference ?? it.DomainItemViewModel?.ERef).WhereNotNull().ToList();

      if (references.Count > 0)
      {
        contextMenuItemViewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(this.documentContext, references)));
      }

      return contextMenuItemViewModel;
    }
    #endregion Cross Section

    #region Cs Section

    /// <summary>
    /// Cross Section Template Context Menu.
    /// </summary>
    private NodeViewModel<ContextMenuItemViewModel> GetCrossSectionTemplateContextMenu(ICrossSectionTemplate crossSectionTemplate)
    {
      var contextMenuItemViewModel = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(text: Resources.ContextMenu_LocateObject));

      // Edit and delete need the template to also be an IEntity. Select is added either way.
      var entity = crossSectionTemplate as IEntity;
      if (entity != null)
      {
        if (LicenseMonitor.Instance.TryCheckOut(Alrinor.Sprout.Branding.Product.Features.Infrastructure))
        {
          contextMenuItemViewModel.Children.AddIfNotNull(NewEditCrossSectionTemplateMenuItem(this.documentContext, crossSectionTemplate));
        }

        contextMenuItemViewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(this.documentContext, entity)));
      }

      AddSelectItemContextMenu(contextMenuItemViewModel, crossSectionTemplate);

      return contextMenuItemViewModel;
    }
    #endregion Cs Section

    #region CscsModel Section

    /// <summary>
    /// A single CSCS Model Library ContextMenu creation method.
    /// </summary>
    private NodeViewModel<ContextMenuItemViewModel> GetCscsModelContextMenu(ICscsModel cscsModel)
    {
      var contextMenuItemViewModel = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(text: Resources.ContextMenu_LocateObject));
      var entity = cscsModel as IEntity;
      if (entity != null)
      {
        // Predefined models never get a delete entry. User models get one only while no
        // transformation set refers to them, so a model still in use can't be removed from here.
        if (!CscsModelManager.Instance.IsPredefinedCscsModel(cscsModel))
        {
          // Indexes the cache directly with the model as key, so the cache must hold an entry for
          // every non-predefined model shown.
          if (this.documentContext.QueryCache.CscsModelToTransformationSets[cscsModel].Count == 0)
          {
            contextMenuItemViewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(this.documentContext, entity)));
          }
        }

        AddSelectItemContextMenu(contextMenuItemViewModel, entity);

        // Export to Global is offered only inside a project perspective. The target is the active
        // session's global perspective, and it may be null when no session is active.
        if (this.documentContext?.Perspective is ProjectPerspective)
        {
          var globalPerspective = SessionManager.Instance.ActiveSession?[Constants.GlobalGuid];
          // If the entity is not a concrete CscsModel, the list holds a single null element.
          var parameter = new CopyCoordinateComponentsParameter<CscsModel>(this.documentContext.Perspective, globalPerspective, new List<CscsModel>() { entity as CscsModel });
          contextMenuItemViewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
            Resources.ContextMenuItem_Export_To_Global,
            Command.PasteCsCoordinateComponents,
            MultiResources.LocalToGlobalIconName,
            ApplicationCommand.Create(Command.CopyCsCoordinateComponents, false),
            parameter)));
        }
      }

      return contextMenuItemViewModel;
    }

    /// <summary>
    /// With one model this forwards to the single-model overload. With several, predefined models
    /// are filtered out before the combined delete. Unlike the single-model case, models still used
    /// by transformation sets are not excluded.
    /// </summary>
    private NodeViewModel<ContextMenuItemViewModel> GetCscsModelContextMenu(IEnumerable<IMetadataProvider> arg)
    {
      var arr = arg.OfType<ICscsModel>().ToList();
      if (arr.Count == 1)
      {
        return GetCscsModelContextMenu(arr[0]);
      }

      var contextMenuItemViewModel = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(text: Resources.ContextMenu_LocateObject));
    List<IEntity> cscsModels = arr.Where(it => !CscsModelManager.Instance.IsPredefinedCscsModel(it)).OfType<IEntity>().ToList();
      if (cscsModels.Count > 0)
      {
        contextMenuItemViewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(this.documentContext, cscsModels)));
      }

      if (this.documentContext?.Perspective is ProjectPerspective)
      {
        var globalPerspective = SessionManager.Instance.ActiveSession?[Constants.GlobalGuid];
        // Exports every selected CscsModel, including predefined ones, because the predefined
        // filter above applies only to delete.
        var parameter = new CopyCoordinateComponentsParameter<CscsModel>(this.documentContext.Perspective, globalPerspective, arr.OfType<CscsModel>());
        contextMenuItemViewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
          Resources.ContextMenuItem_Export_To_Global,
          Command.PasteCsCoordinateComponents,
          MultiResources.LocalToGlobalIconName,
          ApplicationCommand.Create(Command.CopyCsCoordinateComponents, false),
          parameter)));
      }

      return contextMenuItemViewModel;
    }

    #endregion CscsModel Section

    #region CutFillMap

    private NodeViewModel<ContextMenuItemViewModel> GetCutFillMapContextMenu(MenuItem menuItem)
    {
      var contextMenuItemViewModel = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(text: Resources.ContextMenu_LocateObject));

      // Only items whose metadata provider is a cut/fill map get entries. Anything else gets an
      // empty root.
      var cutFillMap = menuItem.MetadataProvider as ICutFillMap;
      if (cutFillMap == null)
      {
        return contextMenuItemViewModel;
      }

      // The generic metadata entries come first and are followed by a separator, then the
      // cut/fill-specific rename, report, delete and select.
      contextMenuItemViewModel.Children.AddRange(this.GetMetadataProviderContextMenu(cutFillMap).Children);

      AddSeparator(contextMenuItemViewModel.Children);

      contextMenuItemViewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
        Resources.Ribbon_Rename,
        Command.RenameTool,
        MultiResources.Edit_RenameIconName,
        ApplicationCommand.Create(Command.RenameTool, false),
        new RenameToolParameters(this.documentContext, new Contracts.SelectedItem(cutFillMap)))));

      contextMenuItemViewModel.Children.AddIfNotNull(NewCutFillMapReportMenuItem(this.documentContext, new[] { cutFillMap }));
      // There is no null check on DomainItemViewModel here. When ObjectReference is null, the item
      // must carry a view model.
      contextMenuItemViewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(this.documentContext, menuItem.ObjectReference ?? menuItem.DomainItemViewModel.ERef)));
      AddSelectItemContextMenu(contextMenuItemViewModel, menuItem.ObjectReference ?? menuItem.DomainItemViewModel.ERef);
      return contextMenuItemViewModel;
    }

    private NodeViewModel<ContextMenuItemViewModel> GetCutFillMapContextMenu(IEnumerable<MenuItem> arg)
    {
      var contextMenuItemViewModel = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(text: Resources.ContextMenu_LocateObject));

    // Items that are not cut/fill maps are dropped before counting. No maps gives an empty root,
    // and one map gives the full single-item menu.
    List<MenuItem> items = arg.Where(it => it.MetadataProvider as ICutFillMap != null).ToList();
      if (items.Count == 0)
      {
        return contextMenuItemViewModel;
      }

      if (items.Count == 1)
      {
        return GetCutFillMapContextMenu(items[0]);
      }

      contextMenuItemViewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
        Resources.Ribbon_Rename,
        Command.RenameTool,
        MultiResources.Edit_RenameIconName,
        ApplicationCommand.Create(Command.RenameTool, false),
        new RenameToolParameters(this.documentContext, items.Select(it => new Contracts.SelectedItem((ICutFillMap)it.MetadataProvider)))
        )));

      contextMenuItemViewModel.Children.AddIfNotNull(NewCutFillMapReportMenuItem(
        this.documentContext,
        items.Select(it => it.MetadataProvider as ICutFillMap).WhereNotNull()));

    // With several maps, the generic metadata entries come last, after rename and report. In the
    // single-map menu they come first.
    contextMenuItemViewModel.Children.AddRange(this.GetMetadataProviderContextMenu(items.Select(it => it.MetadataProvider)).Children);
      return contextMenuItemViewModel;
    }
    #endregion CutFillMap
  }
}

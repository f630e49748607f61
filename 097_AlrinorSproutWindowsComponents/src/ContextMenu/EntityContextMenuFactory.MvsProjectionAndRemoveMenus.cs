using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Service.Clients;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Web;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
  /// <summary>
  /// A factory for creating node view models for a entity's context menu.
  /// </summary>
  public sealed partial class EntityContextMenuFactory
  {
    /// <summary>
    /// Gets the context menu for the MVSProcessingResult
    /// </summary>
    /// <returns>
    /// An instance of type <see cref="NodeViewModel"/> holding the context menu items.
    /// </returns>
    private NodeViewModel<ContextMenuItemViewModel> GetMvsProcessingResultContextMenu(IEnumerable<MenuItem> arg)
    {
      // Items whose metadata provider is not an MVS processing result are dropped, so a mixed
      // selection acts only on the results.
      var mvsProcessingResults = arg.Select(it => it.MetadataProvider as IMvsProcessingResult).WhereNotNull().ToList();

      // Null signals that this menu does not apply to the selection.
      if (mvsProcessingResults.Count == 0)
      {
        return null;
      }

      // One result gets the richer single-item menu.
      if (mvsProcessingResults.Count == 1)
      {
        return this.GetMvsProcessingResultContextMenu(mvsProcessingResults[0]);
      }

      // multi-selection
      NodeViewModel<ContextMenuItemViewModel> root = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.MvsProcessingResult, Properties.Resources.Condor3MvsProcessing16, (ICommand)null));
      // Without an imaging license the multi-selection menu is only a title with no entries.
      if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Imaging))
      {
        root.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewStoreMvsProcessingResultMenuItem(this.documentContext, mvsProcessingResults)));
        root.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewClearMvsProcessingResultMenuItem(this.documentContext, mvsProcessingResults)));
        // Separates the store and clear actions from report and delete.
        AddSeparator(root.Children);
        // The report item may be null and is then left out.
        root.Children.AddIfNotNull(NewMvsProcessingReportMenuItem(this.documentContext, mvsProcessingResults));
        // Only results that are also entities are passed to the delete item.
        root.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(this.documentContext, mvsProcessingResults.OfType<Entity>())));
      }

      return root;
    }

    /// <summary>
    /// Gets the context menu for the operation audit log entry.
    /// </summary>
    /// <param name="menuItem">
    /// The operation audit log entry.
    /// </param>
    /// <returns>
    /// An instance of type <see cref="NodeViewModel"/> holding the context menu items.
    /// </returns>
    private NodeViewModel<ContextMenuItemViewModel> GetOperationAuditLogEntryContextMenu(MenuItem menuItem)
    {
      // single selection of audit log entry
       NodeViewModel<ContextMenuItemViewModel> root = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.AuditLogEntry, Properties.Resources.Condor3Audit16, (ICommand)null));

       IOperationAuditLogEntry entry = menuItem.MetadataProvider as IOperationAuditLogEntry;
       // A provider that is not an audit log entry still yields the titled root, but with no
       // entries.
       if (entry == null)
      {
         return root;
      }

      root.Children.AddRange(this.GetMetadataProviderContextMenu(entry).Children);
      // Falls back to the domain item's reference when the menu item carries no object reference
      // of its own.
      root.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(this.documentContext, menuItem.ObjectReference ?? menuItem.DomainItemViewModel.ERef)));

      AddSelectItemContextMenu(root, menuItem.ObjectReference ?? menuItem.DomainItemViewModel.ERef);

      return root;
    }

	/// <summary>
	/// Gets the context menu for the operation audit log entry.
	/// </summary>
	/// <param name="arg">
	/// The operation audit log entry.
	/// </param>
	/// <returns>
	/// An instance of type <see cref="NodeViewModel"/> holding the context menu items.
	/// </returns>
	private NodeViewModel<ContextMenuItemViewModel> GetOperationAuditLogEntryContextMenu(IEnumerable<MenuItem> arg)
    {
      // Only items whose metadata provider is an audit log entry are kept, so mixed selections are
      // reduced to the audit log entries.
      List<MenuItem> operationAuditLogEntries = arg
        .Where(it => it.IsMetadataProvider<IOperationAuditLogEntry>())
        .WhereNotNull()
        .ToList();

      if (operationAuditLogEntries.Count == 0)
      {
        return null;
      }

      if (operationAuditLogEntries.Count == 1)
      {
        return this.GetOperationAuditLogEntryContextMenu(operationAuditLogEntries[0]);
      }

      // multi-selection
      NodeViewModel<ContextMenuItemViewModel> root = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.AuditLogEntry, Properties.Resources.Condor3Audit16, (ICommand)null));
      // Several audit log entries get only the shared metadata provider entries; delete and select
      // are offered for a single entry only.
      root.Children.AddRange(this.GetMetadataProviderContextMenu(operationAuditLogEntries.Select(it => it.MetadataProvider)).Children);

      return root;
    }

    /// <summary>
    /// Gets the context menu for the projection.
    /// </summary>
    /// <param name="projection">
    /// The projection.
    /// </param>
    /// <returns>
    /// An instance of type <see cref="NodeViewModel"/> holding the context menu items.
    /// </returns>
    private NodeViewModel<ContextMenuItemViewModel> GetProjectionContextMenu(IProjection projection)
    {
      // single selection of a projection
      NodeViewModel<ContextMenuItemViewModel> root = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.Entity_GetProjectionContextMenu_Projection, Properties.Resources._16_rci_designer, (ICommand)null));
      IEntity manageableProjection = projection as IEntity;

      if (manageableProjection == null)
      {
        return root;
      }

      // Deletion of predefined projections is still forbidden.
      if (!ProjectionManager.Instance.IsPredefined(projection) && this.documentContext.QueryCache.ProjectionToTransformationSets[projection].Count == 0)
      {
        root.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(this.documentContext, manageableProjection)));
      }

      AddSelectItemContextMenu(root, manageableProjection);

      return root;
    }

    /// <summary>
    /// Gets the context menu for the projection.
    /// </summary>
    /// <param name="arg">
    /// A collection of <see cref="IMetadataProvider"/> holding the projection.
    /// </param>
    /// <returns>
    /// An instance of type <see cref="NodeViewModel"/> holding the context menu items.
    /// </returns>
    private NodeViewModel<ContextMenuItemViewModel> GetProjectionContextMenu(IEnumerable<IMetadataProvider> arg)
    {
      // multi-selection
      List<IProjection> projections = arg.OfType<IProjection>().ToList();

      // single selection of projection
      if (projections.Count == 1)
      {
        return this.GetProjectionContextMenu(projections[0]);
      }

      // Reached for zero or several projections; with none, the root is returned without children
      // rather than null.
      NodeViewModel<ContextMenuItemViewModel> root = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.Entity_GetProjectionContextMenu_Projections, Properties.Resources._16_rci_designer, (ICommand)null));

      // A projection is offered for deletion only when it is not predefined and no transformation
      // set uses it; the same rule as the single-selection overload, applied per projection.
      List<IEntity> deletableEntities = projections.Where(projection => !ProjectionManager.Instance.IsPredefined(projection) && this.documentContext.QueryCache.ProjectionToTransformationSets[projection].Count == 0).OfType<IEntity>().ToList();
      // The delete entry appears only if at least one selected projection is deletable; the others
      // are left out of the deletion silently.
      if (deletableEntities.Count > 0)
      {
        root.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(this.documentContext, deletableEntities)));
      }

      return root;
    }

	/// <summary>
	/// Gets the context menu for the reduce scans process.
	/// </summary>
	/// <returns>
	/// An instance of type <see cref="NodeViewModel"/> holding the context menu items.
	/// </returns>
	private NodeViewModel<ContextMenuItemViewModel> GetReduceScansContextMenu()
    {
      NodeViewModel<ContextMenuItemViewModel> root = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetScanContextMenu_Reduce_points, Properties.Resources.Scanopen16, Properties.Resources.Scanopen32));

      // The reduce-scan entries depend only on the document context, not on any selection.
      IEnumerable<NodeViewModel<ContextMenuItemViewModel>> reduceScansMenuItems = NewReduceScansMenuItems(this.documentContext);
      root.Children.AddRange(reduceScansMenuItems);

      return root;
    }

	/// <summary>
	/// Gets the context menu for removing images from image group.
	/// </summary>
	/// <param name="image">
	/// An object implementing type <see cref="IImage"/>.
	/// </param>
	/// <returns>
	/// An instance of type <see cref="NodeViewModel"/> holding the context menu items.
	/// </returns>
	private NodeViewModel<ContextMenuItemViewModel> GetRemoveFromImageGroupNode(IImage image)
    {
      NodeViewModel<ContextMenuItemViewModel> root = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetContextMenu_Remove_From_ImageGroup, Properties.Resources._16_RemoveFolder, Properties.Resources.b16_delete));

      // The query cache maps each image to the groups it belongs to; an empty set leaves the node
      // without children.
      ISet<ImageGroup> imageGroups = this.documentContext.QueryCache.ImageToImageGroup[image];
      if (imageGroups.Any())
      {
        // Groups are sorted by name in natural order, so "Group 2" comes before "Group 10".
        foreach (ImageGroup imageGroup in imageGroups.OrderBy(it => it.Name, NaturalStringComparer.DefaultInstance))
        {
          root.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewRemoveFromImageGroupMenuItem(this.documentContext, imageGroup, image)));
        }
      }

      return root;
    }

	/// <summary>
	/// Gets the context menu for removing tps instrument setup from image group.
	/// </summary>
	/// <param name="tpsInstrumentSetup">
	/// An object implementing type <see cref="ITPSInstrumentSetup"/>.
	/// </param>
	/// <returns>
	/// An instance of type <see cref="NodeViewModel"/> holding the context menu items.
	/// </returns>
	private NodeViewModel<ContextMenuItemViewModel> GetRemoveFromImageGroupNode(ITPSInstrumentSetup tpsInstrumentSetup)
    {
      NodeViewModel<ContextMenuItemViewModel> root = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetContextMenu_Remove_From_ImageGroup, Properties.Resources._16_RemoveFolder, Properties.Resources.b16_delete));

      ISet<ImageGroup> imageGroups = this.documentContext.QueryCache.SetupToImageGroup[tpsInstrumentSetup];
      if (imageGroups.Any())
      {
        foreach (ImageGroup imageGroup in imageGroups.OrderBy(it => it.Name, NaturalStringComparer.DefaultInstance))
        {
          root.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewRemoveFromImageGroupMenuItem(this.documentContext, imageGroup, tpsInstrumentSetup)));
        }
      }

      return root;
    }

	/// <summary>
	/// Gets the context menu for removing images from image group.
	/// </summary>
	/// <param name="images">
	/// Gets a collection of elements of type <see cref="IImage"/>.
	/// </param>
	/// <returns>
	/// An instance of type <see cref="NodeViewModel"/> holding the context menu items.
	/// </returns>
	private NodeViewModel<ContextMenuItemViewModel> GetRemoveFromImageGroupNode(IEnumerable<IImage> images)
    {
      NodeViewModel<ContextMenuItemViewModel> root = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetContextMenu_Remove_From_ImageGroup, Properties.Resources._16_RemoveFolder, Properties.Resources.b16_delete));

      List<IImage> imageList = images.ToList();

      // Collects the union of groups across all images; a group shared by several images appears
      // once.
      EntitySet<ImageGroup> imageGroups = new EntitySet<ImageGroup>();
      foreach (IImage image in imageList)
      {
        ISet<ImageGroup> groups = this.documentContext.QueryCache.ImageToImageGroup[image];

        if (groups.Any())
        {
          imageGroups.AddRange(groups);
        }
      }

      if (imageGroups.Any())
      {
        foreach (ImageGroup imageGroup in imageGroups.OrderBy(it => it.Name, NaturalStringComparer.DefaultInstance))
        {
          // Each entry removes every selected image from that group, including images that were
          // not in it.
          root.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewRemoveFromImageGroupMenuItem(this.documentContext, imageGroup, imageList)));
        }
      }

      return root;
    }

	/// <summary>
	/// Gets the context menu for removing tps instrument setups from image group.
	/// </summary>
	/// <param name="tpsInstrumentSetups">
	/// Gets a collection of elements of type <see cref="ITPSInstrumentSetup"/>.
	/// </param>
	/// <returns>
	/// An instance of type <see cref="NodeViewModel"/> holding the context menu items.
	/// </returns>
	private NodeViewModel<ContextMenuItemViewModel> GetRemoveFromImageGroupNode(IEnumerable<ITPSInstrumentSetup> tpsInstrumentSetups)
    {
      NodeViewModel<ContextMenuItemViewModel> root = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetContextMenu_Remove_From_ImageGroup, Properties.Resources._16_RemoveFolder, Properties.Resources.b16_delete));

      List<ITPSInstrumentSetup> setups = tpsInstrumentSetups.ToList();

      // A hash set keeps each group once when several setups share it.
      HashSet<IImageGroup> imageGroups = new HashSet<IImageGroup>();
      foreach (ITPSInstrumentSetup setup in setups)
      {
        imageGroups.AddRange(this.documentContext.QueryCache.SetupToImageGroup[setup]);
      }

      if (imageGroups.Any())
      {
        foreach (IImageGroup imageGroup in imageGroups.OrderBy(it => it.Name, NaturalStringComparer.DefaultInstance))
        {
          // Each entry acts on the whole list of setups for the chosen group.
          root.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewRemoveFromImageGroupMenuItem(this.documentContext, imageGroup, setups)));
        }
      }

      return root;
    }

	/// <summary>
	/// Gets the context menu for removing features from technical point.
	/// </summary>
	/// <param name="feature">
	/// An object implementing type <see cref="IFeature"/>.
	/// </param>
	/// <param name="technicalPoint">
	/// An object implementing type <see cref="ITechnicalPoint"/>.
	/// </param>
	/// <returns>
	/// An instance of type <see cref="NodeViewModel"/> holding the context menu items.
	/// </returns>
	private NodeViewModel<ContextMenuItemViewModel> GetRemoveFromNode(IFeature feature, ITechnicalPoint technicalPoint)
    {
      // The cast throws if the current perspective is not a project perspective.
      ProjectPerspective projectPerspective = (ProjectPerspective)this.documentContext.Perspective;

      // The command is dispatched, and asked whether it can run before any menu entry is built.
      ICommand commandRemoveFromNode = ApplicationCommand.Create(Contracts.ApplicationCommandKeys.RemoveFromFeature, true);

      var parameters = new RemoveFromFeatureParameters(
        ObjectProvider<FeatureEntity>.TryCreate(feature),
        technicalPoint);

      // Returns null instead of a disabled entry, so callers must skip a null result.
      if (commandRemoveFromNode.CanExecute(parameters) == false)
      {
        return null;
      }

      EntityRepresentation representation;
      // The feature's representation supplies both the label and the icon for the entry.
      representation = projectPerspective.RepresentationProvider.GetRepresentation(feature);

      return new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(representation.Label, representation.Label, representation.ImageKey, commandRemoveFromNode, parameters, null));
    }
  }
}

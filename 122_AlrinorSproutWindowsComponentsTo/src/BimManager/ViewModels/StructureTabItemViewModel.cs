/*
 * Builds and updates the Structure tab's tree, a single root node whose children are made per IFC
 * model: a project node and an objects category node, with objects grouped by type id. CreateNodes
 * fills the root from the IFC models in the perspective's query cache. Reload applies a
 * model-change event: it removes nodes whose Id contains a removed model's Id, then builds nodes
 * for new models and registers them with the visibility manager. A modified model is handled as a
 * removal followed by an addition.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Bim;
// (namespace in no part) using Alrinor.Sprout.Dom.Bim.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace.Cache;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.BimManager.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Properties = Alrinor.Sprout.Windows.Components.Tools.Properties.Resources;

namespace Alrinor.Sprout.Windows.Components.Tools.BimManager.ViewModels
{
  internal sealed class StructureTabItemViewModel : BimTabItemViewModel
  {
    public StructureTabItemViewModel(BimManagerContext bimManagerContext)
       : base(bimManagerContext)
    {
      // The root is made once here. Every per-model node becomes one of its direct children, which
      // is where Reload looks for nodes to remove.
      this.NodeViewModel = new NodeViewModel<IBaseViewModel>(
        new BaseViewModel(Properties.Resources.BimManager_Header_Structure),
        "BimManagerStructure");
    }

    protected override void CreateNodes()
    {
      var me = this.BimManagerContext;
      // With no perspective, or a disposed one, there is nothing to read, so the root is left as
      // it is.
      if (me.Perspective == null)
        return;
      if (me.Perspective.IsDisposed)
        return;

      // The cast throws InvalidCastException if the perspective's cache is not a QueryCache.
      var ifcModels = ((QueryCache)me.Perspective.QueryCache)
                                                .IfcModels;


      foreach (var ifcModel in ifcModels)
      {
        this.NodeViewModel.Children.AddRange(this.CreateNodeViewModels(ifcModel));
      }
    }

    protected override void Reload(ModelChangedEventArgs modelChangedEventArgs)
    {
      var removedIfcModelList = modelChangedEventArgs.RemovedEntitiesOfType<IfcModel>().ToList();
      var newIfcModelList = modelChangedEventArgs.NewEntitiesOfType<IfcModel>().ToList();
      var modifiedIfcModel = modelChangedEventArgs.ModifiedEntitiesOfType<IfcModel>();

      // Each modified model goes into both lists, so its old nodes are dropped and rebuilt.
      // Removal runs before addition, so the rebuilt nodes are not removed again.
      foreach (IfcModel modifiedIfcModelEntry in modifiedIfcModel)
      {
        removedIfcModelList.Add(modifiedIfcModelEntry);
        newIfcModelList.Add(modifiedIfcModelEntry);
      }

      foreach (IfcModel removedIfcModel in removedIfcModelList)
      {
        // A node matches if its Id contains the model Id anywhere, ignoring case. ToList takes the
        // matches before Children is changed.
        List<NodeViewModel> nodeViewModelsToRemove = this.NodeViewModel.Children.Where(c => c.Id.IndexOf(removedIfcModel.Id, StringComparison.InvariantCultureIgnoreCase) >= 0).ToList();
        if (nodeViewModelsToRemove.Count > 0)
        {
          this.NodeViewModel.Children.RemoveRange(nodeViewModelsToRemove);
          // If there is no visibility manager, only the tree changes.
          this.VisibilityManager?.Remove(nodeViewModelsToRemove);
        }
      }

      foreach (IfcModel newIfcModel in newIfcModelList)
      {
        IList<NodeViewModel> newNodeViewModels = this.CreateNodeViewModels(newIfcModel);
        this.NodeViewModel.Children.AddRange(newNodeViewModels);

        foreach (NodeViewModel newNodeViewModel in newNodeViewModels)
        {
          // Only the top-level nodes of each new model are registered here.
          this.VisibilityManager?.Register(newNodeViewModel);
        }
      }
    }

    private NodeViewModel CreateNodeViewModel(IIfcObject ifcObject, IIfcModel ifcModel)
    {
      var ifcObjectGridViewModel = this.BimManagerContext.GetOrCreateIfcObjectGridViewModel(ifcObject, ifcModel);
      // An object with no Shape gets ExclusivelyByChildren set to true.
      var nodeViewModel = new VisibilityMarkerNodeViewModel<IfcObjectGridViewModel>(
        ifcObjectGridViewModel,
        ifcObjectGridViewModel.ERef)
        {
          ExclusivelyByChildren = ifcObject.Shape == null
        };

      // Decomposing objects become direct child nodes, built recursively. Contained objects are
      // grouped by TypeId under category nodes, each given the containing object's InstanceId in
      // invariant culture.
      ifcObject.TraverseDepth(IfcObject.Components.IsDecomposedBy | IfcObject.Components.Contains, (child, i) => 
      {
        if (child.IsDecomposedBy != null)
        {
          nodeViewModel.Children.AddRange(child.IsDecomposedBy.Select(d => CreateNodeViewModel(d, ifcModel)));
        }

        if (child.Contains != null)
        {
          foreach (var structuredGroup in child.Contains.GroupBy(c => c.TypeId))
          {
            // TypeNames must hold an entry for every TypeId that occurs.
            var groupByNodeViewModel = this.CreateIfcCategoryNodeViewModel(
              ifcModel.TypeNames[structuredGroup.Key],
              structuredGroup.Key,
              ifcModel,
              child.InstanceId.ToString(CultureInfo.InvariantCulture),
              false);

            groupByNodeViewModel.Children.AddRange(structuredGroup.Select(d => CreateNodeViewModel(d, ifcModel)));
            nodeViewModel.Children.Add(groupByNodeViewModel);
          }
        }

        return false;
      });

      return nodeViewModel;
    }

    /// <summary>
    /// Returns at most two nodes per model, the project node and the objects category. A model with
    /// neither gets an empty list.
    /// </summary>
    private IList<NodeViewModel> CreateNodeViewModels(IIfcModel ifcModel)
    {
      List<NodeViewModel> res = new List<NodeViewModel>();
      
      if (ifcModel.Project != null)
      {
        res.Add(this.CreateNodeViewModel(ifcModel.Project, ifcModel));
      }

      if ((ifcModel.Objects != null) && (ifcModel.Objects.Count > 0))
      {
        var ifcObjectsNodeViewModel = this.CreateIfcCategoryNodeViewModel(
          string.Format(Properties.Resources.BimManager_Objects, ifcModel.Name),
          -1,
          ifcModel,
          ifcModel.Id(),
          false);

        // group by type
        foreach (IGrouping<int, IIfcObject> groupedIfcObjects in ifcModel.Objects.GroupBy(i => i.TypeId))
        {
          // There is one type node per distinct TypeId. For example, objects with TypeIds 5, 5 and
          // 7 give two type nodes, with two children and one child.
          var typeNodeViewModel = this.CreateIfcCategoryNodeViewModel(
            ifcModel.TypeNames[groupedIfcObjects.Key],
            groupedIfcObjects.Key,
            ifcModel,
            ifcModel.Id(),
            false);

          typeNodeViewModel.Children.AddRange(groupedIfcObjects.Select(ifcObject => CreateNodeViewModel(ifcObject, ifcModel)));

          ifcObjectsNodeViewModel.Children.Add(typeNodeViewModel);
        }

        res.Add(ifcObjectsNodeViewModel);
      }

      return res;
    }
  }
}

/*
 * Builds a tree of view-model nodes that groups IFC objects under one child node per type name,
 * each holding marker nodes that wrap the objects' grid view models. CreateNodes fills the tree
 * from every IFC model in the perspective's query cache. Reload applies a model-change event by
 * dropping the nodes whose ids start with a removed or modified model's id, then adding nodes
 * again for new and modified models. Adding walks each component and, recursively, the objects it
 * is decomposed into or contains. Type nodes are shared by name across models, a fixed set of type
 * names is skipped, and the visibility manager is kept in step whenever one is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Tools.BimManager.ViewModels
{
    /// <summary>
    ///     <para>
    ///         The <see cref="TypesTabItemViewModel" /> introduces a <see cref="NodeViewModel" />s for the types contained in
    ///         the <see cref="IIfcModel.TypeNames" />.
    ///     </para>
    ///     <para>
    ///         The hierarchy of nodes is depicted below.
    ///     </para>
    ///     <para>
    ///         <see cref="TypesTabItemViewModel" /> : <see cref="NodeViewModel" />
    ///         <list type="bullet">
    ///             <item>
    ///                 'Type name' : <see cref="NodeViewModel" />
    ///                 <list type="bullet">
    ///                     <item>
    ///                         'IIfcObject' : <see cref="IfcObjectGridViewModel" />,
    ///                         grouped by <see cref="IIfcObject.TypeId" />
    ///                     </item>
    ///                 </list>
    ///             </item>
    ///         </list>
    ///     </para>
    ///     <para>
    ///         See also <seealso cref="BimTabItemViewModel" />.
    ///     </para>
    /// </summary>
    // Intentionally (internal) sealed
    internal sealed class TypesTabItemViewModel : BimTabItemViewModel
    {
        /// <summary>
        /// Type names that never get a type node; the set ignores case and culture, so "ifcresult"
        /// is skipped just like "IfcResult".
        /// </summary>
        private readonly HashSet<string> ignoredTypeNames;

        // ReSharper disable twice MemberCanBePrivate.Global
        public TypesTabItemViewModel(BimManagerContext bimManagerContext) : base(bimManagerContext)
        {
            ignoredTypeNames = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase)
            {
                "IfcConstructionEquipmentResource",
                "IfcConstructionMaterialResource",
                "IfcConstructionProductResource",
                "IfcResult"
            };

            NodeViewModel =
                new NodeViewModel<IBaseViewModel>(
                    new BaseViewModel(Properties.Resources.BimManager_Header_Types), // Displayed in tab header
                    "_TypeId"); // Used for grouping and sorting
        }

        protected override void CreateNodes()
        {
            // Without a live perspective there is nothing to read, so the tree is left as it is.
            if (BimManagerContext.Perspective == null || BimManagerContext.Perspective.IsDisposed)
            {
                return;
            }

            foreach (var ifcModel in BimManagerContext.Perspective.QueryCache.IfcModels)
            {
                AddOrCreateNodeViewModels(ifcModel);
            }
        }

        protected override void Reload(ModelChangedEventArgs modelChangedEventArgs)
        {
            // Remove
            var removedIfcModels = modelChangedEventArgs.RemovedEntitiesOfType<IfcModel>().ToList();

            // Add
            var newIfcModels = modelChangedEventArgs.NewEntitiesOfType<IfcModel>().ToList();

            // Update: modified models are removed and added again
            foreach (var modifiedIfcModel in modelChangedEventArgs.ModifiedEntitiesOfType<IfcModel>())
            {
                // A modified model is put in both lists, so its old nodes are removed before fresh
                // ones are built; because all removal runs before any adding, the new nodes
                // survive.
                removedIfcModels.Add(modifiedIfcModel);
                newIfcModels.Add(modifiedIfcModel);
            }

            // Remove all nodes of the removed models
            foreach (var removedIfcModel in removedIfcModels)
            {
                foreach (var ifcCategoryNodeViewModel in NodeViewModel.Children)
                {
                    // A marker belongs to a model when its id begins with that model's id; only
                    // those markers are taken out of this type node.
                    var removedNodeViewModels = ifcCategoryNodeViewModel.Children
                        .Where(o => o.Id.StartsWith(removedIfcModel.Id))
                        .ToList();
                    if (removedNodeViewModels.Count <= 0)
                    {
                        continue;
                    }

                    // The removed markers are gathered into a list first, so removing them does
                    // not disturb the query that found them.
                    ifcCategoryNodeViewModel.Children.RemoveRange(removedNodeViewModels);

                    // Remove the type node once it is empty
                    if (ifcCategoryNodeViewModel.Children.Count == 0)
                    {
                        // A type node left with no markers is dropped from the root, so a later
                        // add for that name creates a new one.
                        NodeViewModel.Children.Remove(ifcCategoryNodeViewModel);

                        if (VisibilityManager != null)
                        {
                            VisibilityManager.Remove(ifcCategoryNodeViewModel);
                        }
                    }
                    else if (VisibilityManager != null)
                    {
                        // When the type node still has other markers, only the removed markers are
                        // unregistered.
                        VisibilityManager.Remove(removedNodeViewModels);
                    }
                }
            }

            foreach (var newModel in newIfcModels)
            {
                AddOrCreateNodeViewModels(newModel);
                if (VisibilityManager == null)
                {
                    continue;
                }

                // The whole root is registered again after each new model's nodes are added, so
                // the new markers become known to the visibility manager.
                VisibilityManager.Register(NodeViewModel);
            }
        }

        private void AddOrCreateNodeViewModels(IIfcModel ifcModel)
        {
            foreach (var ifcObject in ifcModel.Components())
            {
                AddOrCreateNodeViewModels(ifcObject, ifcModel);
            }
        }

        /// <summary>
        /// Adds a marker for the object under its type node, unless its type name is ignored, and
        /// then also handles the objects reached through its decomposition and containment links.
        /// </summary>
        private void AddOrCreateNodeViewModels(IIfcObject ifcObject, IIfcModel ifcModel)
        {
            // Find IfcCategoryViewModel
            NodeViewModel ifcCategoryNodeViewModel = GetIfcCategoryNodeViewModel(ifcModel, ifcObject.TypeId);

            // Ignored component types such as 'IfcResult' get no node
            if (ifcCategoryNodeViewModel != null)
            {
                // Create IfcObjectGridViewModel
                var ifcObjectGridViewModel = (IfcObjectGridViewModel)BimManagerContext.GetOrCreateIfcObjectGridViewModel(ifcObject, ifcModel);

                // The marker is flagged with ExclusivelyByChildren only when the object has no
                // shape.
                ifcCategoryNodeViewModel.Children.Add(
                    new VisibilityMarkerNodeViewModel<IfcObjectGridViewModel>(ifcObjectGridViewModel, ifcObjectGridViewModel.ERef)
                    {
                        ExclusivelyByChildren = ifcObject.Shape == null
                    });
            }

            // For each child met in the traversal, every decomposed and contained object is passed
            // back into this method. This repeats the same steps for those objects and for the
            // objects below them.
            ifcObject.TraverseDepth(
                IfcObject.Components.IsDecomposedBy | IfcObject.Components.Contains,
                (child, level) =>
                {
                    if (child.IsDecomposedBy != null)
                    {
                        child.IsDecomposedBy.ForEach(o => AddOrCreateNodeViewModels(o, ifcModel));
                    }

                    if (child.Contains == null)
                    {
                        return false;
                    }

                    child.Contains.ForEach(o => AddOrCreateNodeViewModels(o, ifcModel));

                    // Add the contained objects to the node of their type
                    foreach (var typeGroup in child.Contains.GroupBy(o => o.TypeId))
                    {
                        var containedCategoryNodeViewModel = GetIfcCategoryNodeViewModel(ifcModel, typeGroup.Key);
                        if (containedCategoryNodeViewModel == null)
                        {
                            continue;
                        }

                        // Grid view models come from the context's get-or-create call, so an
                        // object already seen reuses its existing grid view model.
                        foreach (var containedGridViewModel in typeGroup.Select(o => (IfcObjectGridViewModel)BimManagerContext.GetOrCreateIfcObjectGridViewModel(o, ifcModel)))
                        {
                            containedCategoryNodeViewModel.Children.Add(
                                new VisibilityMarkerNodeViewModel<IfcObjectGridViewModel>(containedGridViewModel, containedGridViewModel.ERef));
                        }
                    }

                    return false;
                });
        }

        /// <summary>
        /// Resolves a type id to its name through the model's TypeNames. It returns null for
        /// ignored names, and otherwise returns the existing child of the root with that name, or
        /// creates and adds one. Because the key is the name, two models that both use "IfcWall"
        /// share a single type node.
        /// </summary>
        private NodeViewModel GetIfcCategoryNodeViewModel(IIfcModel ifcModel, int typeId)
        {
            NodeViewModel ifcCategoryNodeViewModel;

            // Get type name
            string typeName = ifcModel.TypeNames[typeId];

            // Ignore component types such as 'IfcResult'
            if (ignoredTypeNames.Contains(typeName))
            {
                return null;
            }

            // Find or create new IfcCategory node
            if (!NodeViewModel.Children.TryGetValue(typeName, out ifcCategoryNodeViewModel))
            {
                ifcCategoryNodeViewModel = CreateIfcCategoryNodeViewModel(typeName, typeId, ifcModel, string.Empty, true);
                NodeViewModel.Children.Add(ifcCategoryNodeViewModel);
            }

            return ifcCategoryNodeViewModel;
        }
    }
}

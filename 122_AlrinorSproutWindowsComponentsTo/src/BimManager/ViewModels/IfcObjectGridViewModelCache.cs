/*
 * Keeps two concurrent caches of grid view models for IFC data: one for single objects, keyed by
 * the model's Id() followed by the object's InstanceId, and one for category rows, keyed by the
 * model's Id() followed by the category name. Category rows are built from a temporary IfcObject
 * that holds only a name and a type id. Node requests wrap the cached object view model in a new
 * visibility-marker node on every call. Clear empties both caches.
 */
using System;
using System.Collections.Concurrent;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Tools.BimManager.ViewModels
{
    internal sealed class IfcObjectGridViewModelCache
    {
        private readonly DomainItemViewModelContext context;
        private readonly ConcurrentDictionary<string, IfcCategoryGridViewModel> ifcCategoryGridViewModels;
        private readonly ConcurrentDictionary<string, IfcObjectGridViewModel> ifcObjectGridViewModels;

        internal IfcObjectGridViewModelCache(DomainItemViewModelContext context)
        {
            if (context == null) { throw new ArgumentNullException(nameof(context)); }
            context.ThrowIfEmpty();

            this.context = context;

            ifcCategoryGridViewModels = new ConcurrentDictionary<string, IfcCategoryGridViewModel>();
            ifcObjectGridViewModels = new ConcurrentDictionary<string, IfcObjectGridViewModel>();
        }

        public void Clear()
        {
            ifcCategoryGridViewModels.Clear();
            ifcObjectGridViewModels.Clear();
        }

        public IfcCategoryGridViewModel GetOrCreateIfcCategoryGridViewModel(string name, int typeId, IIfcModel ifcModel, bool isCached = true)
        {
            return GetOrAddIfcCategoryGridViewModel(name, typeId, ifcModel, isCached);
        }

        public IfcObjectGridViewModel GetOrCreateIfcObjectGridViewModel(IIfcObject ifcObject, IIfcModel ifcModel)
        {
            // The key has no separator, so a model id "7" with instance 12 gives "712". Under
            // contention GetOrAdd may run the factory more than once, but only one result is
            // stored.
            return ifcObjectGridViewModels.GetOrAdd($"{ifcModel.Id()}{ifcObject.InstanceId}", x => CreateIfcObjectGridViewModel(ifcObject, ifcModel));
        }

        public NodeViewModel GetOrCreateNodeViewModel(IIfcObject ifcObject, IIfcModel ifcModel)
        {
            var ifcObjectViewModel = GetOrCreateIfcObjectGridViewModel(ifcObject, ifcModel);
            // A new node is built on every call. Only the wrapped view model is shared.
            var nodeViewModel = new VisibilityMarkerNodeViewModel<IfcObjectGridViewModel>(ifcObjectViewModel, ifcObjectViewModel.ERef, Array.Empty<string>())
            {
                ExclusivelyByChildren = ifcObject.Shape == null
            };

            return nodeViewModel;
        }

        private IfcCategoryGridViewModel CreateIfcCategoryGridViewModel(IIfcObject ifcObject, IIfcModel ifcModel)
        {
            // The representation is taken from the perspective at creation time. Cached instances
            // keep it until Clear.
            return new IfcCategoryGridViewModel(context, ifcObject, ifcObject.Representation(context.DocumentContext.Perspective), ifcModel);
        }

        private IfcObjectGridViewModel CreateIfcObjectGridViewModel(IIfcObject ifcObject, IIfcModel ifcModel)
        {
            return new IfcObjectGridViewModel(context, ifcObject, ifcObject.Representation(context.DocumentContext.Perspective), ifcModel);
        }

        private IfcCategoryGridViewModel GetOrAddIfcCategoryGridViewModel(string name, int typeId, IIfcModel ifcModel, bool isCached)
        {
            var ifcObject = new IfcObject
            {
                Name = name,
                TypeId = typeId
            };

            // With isCached false, a new view model is returned and the cache is neither read nor
            // written.
            if (!isCached)
            {
                return CreateIfcCategoryGridViewModel(ifcObject, ifcModel);
            }

            // The key has no typeId, so a second call with the same name and a different typeId
            // gets back the first cached row.
            return ifcCategoryGridViewModels.GetOrAdd(ifcModel.Id() + name, x => CreateIfcCategoryGridViewModel(ifcObject, ifcModel));
        }
    }
}

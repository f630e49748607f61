namespace Alrinor.Sprout.Workspace
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Collections;
    using Alrinor.Sprout.Workspace.Project;

    /// <summary>
    /// The Layer Provider holds the layers of a Survey Project. In the GIS Application it provides means to manipulate the loaded layers.
    /// </summary>
    public sealed class LayerProvider
    {
        /// <summary>
        /// Gets the id of the the default layer since v3.4.
        /// </summary>
        public const string DefaultLayerId = "D";

        /// <summary>
        /// Gets the id of the reference layer group
        /// </summary>
        public const string ReferenceLayerId = "R";

        /// <summary>
        /// Gets the id of the survey layer group
        /// </summary>
        public const string SurveyLayerId = "S";

        /// <summary>
        /// Gets the id of the thematic layer group
        /// </summary>
        public const string ThematicLayerId = "T";

        /// <summary>
        /// All the (predefines) layers that should not been shown to the user.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "The collection itself will stay immutable.")]
        private static readonly StringIdSet HiddenLayersIds;

        /// <summary>
        /// The catalog.
        /// </summary>
        private readonly IPersistenceCatalog catalog;

        /// <summary>
        /// The operation factory.
        /// </summary>
        private readonly IOperationFactory operationFactory;

        /// <summary>
        /// The predefined layers.
        /// </summary>
        private readonly PredefinedLayers predefinedLayers;

        /// <summary>
        /// The predefined overlays.
        /// </summary>
        private readonly PredefinedOverlays predefinedOverlays;

        /// <summary>
        /// The query cache.
        /// </summary>
        private readonly IQueryCache queryCache;

        /// <summary>
        /// All the layers.
        /// </summary>
        private Lazy<StringIdDictionary<ILayer>> layers;

        /// <summary>
        /// The virtual layers, i.e., the predefined layers that have been saved with a modified visibility
        /// flag.
        /// </summary>
        private GenericSettings virtualLayers;

        static LayerProvider()
        {
            // Define the list of layers that should not be visible to the user.
            StringIdSet ids = new StringIdSet();
            // The default layer group is hidden along with the predefined layers listed below.
            ids.Add(LayerProvider.DefaultLayerId);
            ids.Add("B");
            ids.Add("A");
            ids.Add("P");
            ids.Add("1");
            ids.Add("4");
            ids.Add("9");
            ids.Add("W");
            ids.Add("N");
            LayerProvider.HiddenLayersIds = ids;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LayerProvider"/> class.
        /// </summary>
        /// <param name="queryCache">
        /// The query cache.
        /// </param>
        /// <param name="catalog">
        /// The catalog.
        /// </param>
        /// <param name="predefinedLayers">
        /// The predefined layers.
        /// </param>
        /// <param name="predefinedOverlays">
        /// The predefined overlays.
        /// </param>
        public LayerProvider(IQueryCache queryCache, IPersistenceCatalog catalog, PredefinedLayers predefinedLayers, PredefinedOverlays predefinedOverlays)
        {
            this.queryCache = queryCache;
            this.catalog = catalog;
            this.predefinedLayers = predefinedLayers;
            this.predefinedOverlays = predefinedOverlays;
            // The operation factory comes from the global service provider rather than from a
            // parameter, so the provider must be set up before a LayerProvider is built.
            var modularity = ServiceProvider.Current.GetExport<IOperationFactoryProvider>().Value;
            this.operationFactory = modularity.CreateFactory();
            // Visibility settings are loaded before Refresh. Loading applies them to the
            // predefined layers and overlays, so the layer dictionary built later reflects the
            // stored visibility.
            this.virtualLayers = this.LoadVirtualLayers();
            // Only installs the lazy builder. The query cache and the predefined sets are first
            // read when the layers are accessed.
            this.Refresh();
        }

        /// <summary>
        /// Gets all the layers of the current project.
        /// </summary>
        public IEnumerable<ILayer> Layers
        {
            get
            {
                return this.layers.Value.Values;
            }
        }

        /// <summary>
        /// Gets all the reference layers.
        /// </summary>
        public IEnumerable<ILayer> ReferenceLayers
        {
            get
            {
                // The filter and ordering by name run again on every enumeration, so each pass
                // reflects the current dictionary.
                return this.Layers.Where(e => e.LayerKind == LayerKind.Reference).OrderBy(e => e.Name);
            }
        }

        /// <summary>
        /// Gets all the survey layers.
        /// </summary>
        public IEnumerable<ILayer> SurveyLayers
        {
            get
            {
                return this.Layers.Where(e => e.LayerKind == LayerKind.Survey).OrderBy(e => e.Name);
            }
        }

        /// <summary>
        /// Gets all the thematic layers.
        /// </summary>
        public IEnumerable<ILayer> ThematicalLayers
        {
            get
            {
                return this.Layers.Where(e => e.LayerKind == LayerKind.Thematic).OrderBy(e => e.Name);
            }
        }

        /// <summary>
        /// Creates an operation that saves changes to the layers.
        /// </summary>
        /// <param name="newLayers">
        /// The new layers.
        /// </param>
        /// <param name="modifiedLayers">
        /// The modified layers.
        /// </param>
        /// <param name="removedLayers">
        /// The removed layers.
        /// </param>
        /// <returns>
        /// An operation that saves changes to the layers.
        /// </returns>
        public IOperation CreateSaveChangesOperation(IList<ILayer> newLayers, IList<ILayer> modifiedLayers, IList<ILayer> removedLayers)
        {
            var aNewLayers = newLayers ?? new List<ILayer>();
            List<ILayer> actualModifiedLayers = new List<ILayer>();
            List<ILayer> virtualModifiedLayers = new List<ILayer>();
            var aRemovedLayers = removedLayers ?? new List<ILayer>();
            // Virtual layers are predefined layers that live only inside the single visibility
            // settings object. They cannot be created or deleted as entities, only modified, so
            // they are rejected here.
            if (aNewLayers.Any(l => l.IsVirtual()))
            {
                throw new InvalidOperationException("~The new layers must not be virtual.");
            }

            if (aRemovedLayers.Any(l => l.IsVirtual()))
            {
                throw new InvalidOperationException("~The removed layers must not be virtual.");
            }

            // Modified layers are split in two. Virtual ones are folded into the visibility
            // settings, and the others are saved as their own entities.
            foreach (var modifiedLayer in modifiedLayers ?? new List<ILayer>())
            {
                if (modifiedLayer.IsVirtual())
                {
                    virtualModifiedLayers.Add(modifiedLayer);
                }
                else
                {
                    actualModifiedLayers.Add(modifiedLayer);
                }
            }

            var operations = new List<IOperation>();
            // All virtual changes become one create or modify operation on the settings, and it is
            // placed before the entity operations. If there are no virtual changes, the settings
            // are left untouched.
            if (virtualModifiedLayers.Count > 0)
            {
                // Set when no layer visibility settings exist yet, so the settings are saved with
                // a create operation instead of a modify operation.
                bool created = false;
                if (this.virtualLayers == null)
                {
                    this.virtualLayers = new GenericSettings(GeneralSettings.LayerVisibility)
                    {
                        Properties = new Dictionary<string, object>()
                    };
                    created = true;
                }

                // The operation gets a writable instance, and that instance also becomes the
                // provider's current settings.
                if (this.virtualLayers.IsReadOnly)
                {
                    this.virtualLayers = this.virtualLayers.Clone();
                }

                foreach (var layer in virtualModifiedLayers)
                {
                    // Entries are keyed by layer id, so saving the same virtual layer again
                    // replaces its earlier entry instead of adding a duplicate.
                    this.virtualLayers.Properties.AddOrUpdate(layer.Id(), layer);
                }

                operations.Add(created
                    ? this.operationFactory.NewCreateOperation(this.virtualLayers)
                    : this.operationFactory.NewModifyOperation(this.catalog, this.virtualLayers));
            }

            // Note: Always delete before modifying, because if a layer is deleted and a layer with the same name is created, then this would break.
            operations.AddRange(aRemovedLayers.Select(layer => (IOperation)this.operationFactory.NewDeleteOperation(layer.Entity())));
            // Modify operations run after deletes and before creates. Together with the deletes
            // coming first, this keeps a recreated layer from clashing with a removed one of the
            // same name.
            operations.AddRange(actualModifiedLayers.Select(layer => (IOperation)this.operationFactory.NewModifyOperation(this.catalog, layer.Entity())));
            operations.AddRange(aNewLayers.Select(layer => (IOperation)this.operationFactory.NewCreateOperation(layer.Entity())));
            // With exactly one change this yields a single operation, and otherwise a composite.
            // If all three lists are null or empty, the list passed in is empty.
            return this.operationFactory.NewSingleOrCompositeOperation(operations);
        }

        /// <summary>
        /// Gets whether the layer is visible.
        /// </summary>
        /// <param name="layerId">
        /// The layer id.
        /// </param>
        /// <returns>
        ///   <c>true</c> if the layer is visible; <c>false</c> otherwise.
        /// </returns>
        public bool IsLayerVisible(string layerId)
        {
            // An unknown id is not handled here and fails on the dictionary lookup. TryGetLayer
            // checks without failing.
            return this.layers.Value[layerId].IsVisible;
        }

        /// <summary>
        /// Indicates whether the layer is displayed to the user.
        /// </summary>
        /// <param name="layerId">
        /// The layer id.
        /// </param>
        /// <returns>
        ///   <c>true</c> if the layer is visible; <c>false</c> otherwise.
        /// </returns>
        public bool IsPublic(string layerId)
        {
            // A null or empty id counts as public.
            if (string.IsNullOrEmpty(layerId))
            {
                return true;
            }

            return !LayerProvider.HiddenLayersIds.Contains(layerId);
        }

        /// <summary>
        /// Loads the layer provider with the layer visibility settings stored in the source catalog.
        /// </summary>
        /// <param name="sourceCatalog">
        /// The source catalog where the default layer visibility settings are stored.
        /// </param>
        public void LoadDefaultLayers(IPersistenceCatalog sourceCatalog)
        {
            // The settings MUST be read from the supplied source catalog.
            using (var swc = sourceCatalog.BeginRead())
            {
                // If the source catalog holds no visibility settings, nothing is copied and the
                // current visibility stays as it is.
                var settings = swc.Get<GenericSettings, string>(GeneralSettings.LayerVisibility);
                if (settings != null)
                {
                    using (var twc = this.catalog.BeginReadWrite())
                    {
                        // The settings are copied into this provider's catalog, and then reloaded
                        // from there. Reloading also applies them to the predefined layers and
                        // overlays.
                        twc.Put(settings, false);
                    }

                    this.virtualLayers = this.LoadVirtualLayers();
                }
            }
        }

        /// <summary>
        /// Refreshes the layers.
        /// </summary>
        /// <param name="newOrModifiedLayers">
        /// The new or modified layers.
        /// </param>
        /// <param name="removedLayers">
        /// The deleted layers.
        /// </param>
        public void Refresh(IEnumerable<ILayer> newOrModifiedLayers, IEnumerable<ILayer> removedLayers)
        {
            AddOrUpdateRange(this.layers.Value, newOrModifiedLayers);
            RemoveRange(this.layers.Value, removedLayers);
        }

        /// <summary>
        /// Saves the changes to the layers within an operation.
        /// </summary>
        /// <param name="newLayers">
        /// The new layers.
        /// </param>
        /// <param name="modifiedLayers">
        /// The modified layers.
        /// </param>
        /// <param name="removedLayers">
        /// The removed layers.
        /// </param>
        public void SaveChanges(IList<ILayer> newLayers, IList<ILayer> modifiedLayers, IList<ILayer> removedLayers)
        {
            // The operation goes through the catalog history, so the whole set of changes is done,
            // and undone, as one step.
            this.catalog.History.Do(this.CreateSaveChangesOperation(newLayers, modifiedLayers, removedLayers));
        }

        /// <summary>
        /// Saves the layers in the provider as the layers that will be loaded by default.
        /// </summary>
        /// <param name="targetCatalog">
        /// The catalog in which the layers will be stored.
        /// </param>
        public void SaveLayersAsDefault(IPersistenceCatalog targetCatalog)
        {
            // With settings present they are written to the target catalog. With none, any stored
            // entry is removed, so the target falls back to the factory visibility.
            if (this.virtualLayers != null)
            {
                using (var twc = targetCatalog.BeginReadWrite())
                {
                    twc.Put(this.virtualLayers, true);
                }
            }
            else
            {
                using (var twc = targetCatalog.BeginReadWrite())
                {
                    twc.Remove(typeof(GenericSettings), GeneralSettings.LayerVisibility);
                }
            }
        }

        /// <summary>
        /// Tries to get the layer with the specified id.
        /// </summary>
        /// <param name="layerId">
        /// The layer id.
        /// </param>
        /// <param name="layer">
        /// The found layer.
        /// </param>
        /// <returns>
        /// <c>true</c> if the layer was found; <c>false</c> otherwise.
        /// </returns>
        public bool TryGetLayer(string layerId, out ILayer layer)
        {
            return this.layers.Value.TryGetValue(layerId, out layer);
        }

        /// <summary>
        /// Updates the layer provider with new visibility information from the settings.
        /// </summary>
        /// <param name="settings">
        /// The settings with the layer visibility information.
        /// </param>
        public void UpdateFromSettings(IGenericSettings settings)
        {
            // Update the predefined layers from the visibility settings as well.
            if (settings != null && settings.IsPredefinedLayers())
            {
                // Only IPredefinedLayer values in the settings are used, and any other property
                // values are ignored. The loop works on a clone of the list.
                var updatedLayers =
                    ((IDictionary<string, object>)settings.Properties)
                    .Values.OfType<IPredefinedLayer>().ToList().Clone();

                // Both predefined sets are reset first, so a layer missing from the settings goes
                // back to its factory state instead of keeping an older value.
                this.predefinedLayers.Reset();
                this.predefinedOverlays.Reset();
                using (var enumerator = updatedLayers.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        var updatedLayer = enumerator.Current;
                        // Each entry is offered to the predefined layers first. It goes to the
                        // overlays only when the layer set does not accept it.
                        if (!this.predefinedLayers.UpdateLayer(updatedLayer))
                        {
                            this.predefinedOverlays.UpdateOverlay(updatedLayer);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resets the layer provider to the state defined by the factory.
        /// </summary>
        public void Reset()
        {
            // Predefined layers and overlays go back to factory state, and then any visibility
            // settings stored in this provider's catalog are applied again.
            this.predefinedLayers.Reset();
            this.predefinedOverlays.Reset();
            this.virtualLayers = this.LoadVirtualLayers();
        }

        /// <summary>
        /// Adds or updates a range of layers, i.e., it either adds the layer to the dictionary or replaces the layer in the dictionary with the new one. 
        /// </summary>
        /// <param name="layers">
        /// The dictionary to update.
        /// </param>
        /// <param name="layersToUpdate">
        /// The range of layers.
        /// </param>
        private static void AddOrUpdateRange(StringIdDictionary<ILayer> layers, IEnumerable<ILayer> layersToUpdate)
        {
            // The four group entries are created even when the input is empty, so the dictionary
            // always holds the group ids.
            var defaultGroup = GetOrAddLayerGroup(layers, DefaultLayerId);
            var systemGroup = GetOrAddLayerGroup(layers, ReferenceLayerId);
            var thematicGroup = GetOrAddLayerGroup(layers, ThematicLayerId);
            var surveyGroup = GetOrAddLayerGroup(layers, SurveyLayerId);
            // Each layer is filed under the group for its kind, and any kind other than reference,
            // survey or thematic goes to the default group. Every layer is also put in the flat
            // dictionary, so Layers returns the groups as well as their members.
            foreach (var group in layersToUpdate.GroupBy(l => l.LayerKind))
            {
                ILayerGroup layerGroup;
                switch (group.Key)
                {
                    case LayerKind.Reference:
                        layerGroup = systemGroup;
                        break;
                    case LayerKind.Survey:
                        layerGroup = surveyGroup;
                        break;
                    case LayerKind.Thematic:
                        layerGroup = thematicGroup;
                        break;
                    default:
                        layerGroup = defaultGroup;
                        break;
                }

                foreach (var layer in group)
                {
                    layerGroup.Layers.AddOrUpdate(layer);
                    layers.AddOrUpdate(layer.Id(), layer);
                }
            }
        }

        /// <summary>
        /// Gets or the adds the specified layer group if it is not yet included.
        /// </summary>
        /// <param name="layers">
        /// The dictionary of layers.
        /// </param>
        /// <param name="layerId">
        /// The id of the layer to add.
        /// </param>
        /// <returns>
        /// The layer group with the specified layer id.
        /// </returns>
        private static LayerGroup GetOrAddLayerGroup(Dictionary<string, ILayer> layers, object layerId)
        {
            ILayer layer;
            // Ids are compared as strings, so any object whose ToString gives a group id finds
            // that group.
            if (!layers.TryGetValue(layerId.ToString(), out layer))
            {
                var group = new LayerGroup(layerId.ToString());
                layers.Add(layerId.ToString(), group);
                return group;
            }

            // The entry found under a group id is cast to LayerGroup. A layer under one of these
            // ids that is not a LayerGroup causes an InvalidCastException.
            return (LayerGroup)layer;
        }

        /// <summary>
        /// Removes a range of layers, i.e., it tries to remove them from both the dictionary of layers and the internal layer groups.
        /// </summary>
        /// <param name="layers">
        /// The dictionary to update.
        /// </param>
        /// <param name="layersToRemove">
        /// The range of layers.
        /// </param>
        private static void RemoveRange(Dictionary<string, ILayer> layers, IEnumerable<ILayer> layersToRemove)
        {
            // The groups are looked up, or created, before removing, so removal has the same
            // grouping as AddOrUpdateRange.
            var defaultGroup = GetOrAddLayerGroup(layers, DefaultLayerId);
            var systemGroup = GetOrAddLayerGroup(layers, ReferenceLayerId);
            var thematicGroup = GetOrAddLayerGroup(layers, ThematicLayerId);
            var surveyGroup = GetOrAddLayerGroup(layers, SurveyLayerId);
            foreach (var group in layersToRemove.GroupBy(l => l.LayerKind))
            {
                ILayerGroup layerGroup;
                switch (group.Key)
                {
                    case LayerKind.Reference:
                        layerGroup = systemGroup;
                        break;
                    case LayerKind.Survey:
                        layerGroup = surveyGroup;
                        break;
                    case LayerKind.Thematic:
                        layerGroup = thematicGroup;
                        break;
                    default:
                        layerGroup = defaultGroup;
                        break;
                }

                foreach (var layer in group)
                {
                    // A layer is removed from its kind's group and from the flat dictionary. The
                    // group entries themselves always remain.
                    layerGroup.Layers.Remove(layer);
                    layers.Remove(layer.Id());
                }
            }
        }

        /// <summary>
        /// Loads the virtual layers.
        /// </summary>
        /// <returns>
        /// The virtual layers.
        /// </returns>
        private GenericSettings LoadVirtualLayers()
        {
            GenericSettings layers = null;
            // Returns null when the catalog holds no visibility settings. UpdateFromSettings does
            // nothing for null, so the predefined sets keep their current state.
            using (var cwc = this.catalog.BeginRead())
            {
                var result = cwc.Get<GenericSettings, string>(GeneralSettings.LayerVisibility);
                this.UpdateFromSettings(result);
                layers = result;
            }

            return layers;
        }

        /// <summary>
        /// Refreshes this instance.
        /// </summary>
        private void Refresh()
        {
            // The dictionary is built on first access. Later changes go through
            // Refresh(newOrModified, removed) and not through a rebuild.
            this.layers = new Lazy<StringIdDictionary<ILayer>>(
                () =>
                {
                    var foundLayers = new StringIdDictionary<ILayer>();
                    // Query cache layers are added first, then predefined layers, then overlays. A
                    // later entry with the same id replaces an earlier one.
                    var allLayers = Enumerable.Empty<ILayer>()
                        .Concat(this.queryCache.Layers)
                        .Concat(this.predefinedLayers.GetLayers())
                        .Concat(this.predefinedOverlays.GetOverlays());
                    AddOrUpdateRange(foundLayers, allLayers);
                    return foundLayers;
                });
        }
    }
}

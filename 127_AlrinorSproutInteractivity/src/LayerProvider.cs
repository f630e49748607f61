using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Utility;
using Alrinor.Sprout.Interactivity.Events;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// This class provides access to layers of the current project
    /// </summary>
    /// <remarks>
    /// In addition to DomProvider this class only handles layer related taks.
    /// </remarks>
    public sealed class LayerProvider :
        IHandle<ModelChangingEventArgs>,
        IWeakEventListener<ProjectActivatedEventArgs>, IWeakEventListener<ProjectDeactivatedEventArgs>
    {
        /// <summary>
        /// Lazy creation gives one shared instance, built on first use of Instance; the private
        /// constructor blocks any other instance.
        /// </summary>
        private static readonly Lazy<LayerProvider> instance = new Lazy<LayerProvider>(() => new LayerProvider()); 

        private ProjectPerspective project;
        /// <summary>
        /// Held in a Lazy so activation, deactivation and saving can swap in a rebuild that only
        /// reads the project when the layers are first used.
        /// </summary>
        private Lazy<Dictionary<string, ILayer>> layers;
        private GenericSettings layerSettings;

        private LayerProvider() {}

        /// <summary>
        /// The available layers
        /// </summary>
        public IEnumerable<ILayer> Layers
        {
            // Reading this forces the current Lazy, which may rebuild the dictionary from the
            // project at that moment.
            get { return this.layers.Value.Values; }
        }

        /// <summary>
        /// A collection of the reference layers
        /// </summary>
        public IEnumerable<ILayer> ReferenceLayers
        {
            get
            {
                // Filters on the Id of each layer, not on the dictionary key, so several layers
                // can share the reference id.
                return from l in this.Layers
                       where l.Id.Equals(ReferenceLayerId)
                       select l;
            }
        }

        /// <summary>
        /// A collection of survey layers
        /// </summary>
        public IEnumerable<ILayer> SurveyLayers
        {
            get
            {
                return from l in this.Layers
                       where l.Id.Equals(SurveyLayerId)
                       select l;
            }
        }

        /// <summary>
        ///  A collection of thematical layers
        /// </summary>
        public IEnumerable<ILayer> ThematicalLayers
        {
            get
            {
                return from l in this.Layers
                       where l.Id.Equals(ThematicLayerId)
                       select l;
            }
        }
        
        /// <summary>
        /// Persists the given changes. The IDs are expected to be unique.
        /// </summary>
        public void SaveChanges(IList<ILayer> newLayers, IList<ILayer> modifiedLayers, IList<ILayer> removedLayers)
        {
            // Before the first read of Layers there is no dictionary to merge into, so the call
            // returns and the changes are dropped.
            if (this.layers.IsValueCreated == false)
            {
                return; // layers are not initialized yet
            }

            // create a copy of the internal layers dictionary.
            // This guaranties, that project.DomainChanged can be called within an exception of this try-catch blog
            // leaving the internal state unchanged in the mean time
            var newDictionary = new Dictionary<string, ILayer>(this.layers.Value);
            // Adds, then removes, then updates, in that order; a layer both added and removed ends
            // up removed, and Add throws if a new FeatureId is already present.
            AddToDictionary(newDictionary, newLayers);
            RemoveFromDictionary(newDictionary, removedLayers);
            UpdateOnDictionary(newDictionary, modifiedLayers);

            // settings group
            var settingsGroup = GetLayerGroup(newDictionary, GroupConstants.SettingsGroup);

            // replace layer list value in settings
            layerSettings[GenericSettings.LayerListProperty] = from l in settingsGroup.FeatureCollection
                                                               where l is Feature
                                                               where !removedLayers.Contains(l)
                                                               select l;
            
            // merge the new settings in
            var newLayerSettings = newLayers.OfKind<GenericSettings>().First();

            // First throws when newLayers holds no GenericSettings, so every save must include a
            // settings layer.
            foreach (string key in newLayerSettings.Keys)
            {
                layerSettings[key] = newLayerSettings[key]; // new or replaced
            }
            // Reapplied after the merge so incoming settings can never replace the fixed settings
            // id and name.
            layerSettings[SettingsConstants.Id] = SettingsConstants.SettingsID;
            layerSettings[SettingsConstants.Name] = SettingsConstants.SettingsName;

            string layerSettingsId = layerSettings.FeatureId;
            Dictionary<string, ILayer> oldLayers = this.layers.Value;
            // The merged dictionary becomes the current layer set.
            this.layers = new Lazy<Dictionary<string, ILayer>>(() => newDictionary);
            // Touching Value here creates it at once, so the settings layer replaces any
            // entry under its FeatureId.
            layers.Value.Remove(layerSettingsId);
            layers.Value[layerSettingsId] = layerSettings;
            try
            {
                // when last call to GetLayers before saving is done, trigger project changed
                if (this.project as IDomainModel != null && this.project is IDom)
                    ((IDomainModel)this.project).DomainChanged(((IDom)this.project).Model, this.Layers, new DomChangedEventArgs());
            }
            catch (Exception)
            {
                // On failure the layer set from before this call is restored; the settings object
                // itself keeps the merged values.
                this.layers = new Lazy<Dictionary<string, ILayer>>(() => oldLayers);
                // restore the previous layers before rethrowing
                throw;
            }
        }

        private static void AddToDictionary(Dictionary<string, ILayer> layers, IEnumerable<ILayer> layersToAdd)
        {
            foreach (var layer in layersToAdd)
            {
                // Dictionary.Add, so a duplicate FeatureId throws ArgumentException and leaves the
                // earlier layers already added.
                layers.Add(layer.FeatureId, layer);
            }
        }

        private static LayerGroup GetLayerGroup(Dictionary<string, ILayer> layers, object id)
        {
            // First throws when no LayerGroup with that id exists.
            return layers.OfKind<LayerGroup>(l => id.Equals(l.Id)).First();
        }
        private static GenericSettings GetSettings(object id)
        {
            // The id argument is not used; lookup is by settings name on the shared instance, and
            // First throws if none is present.
            return LayerProvider.Instance.Layers.OfKind<GenericSettings>(l => SettingsConstants.SettingsName.Equals(l.Name)).First();
        }

        private static void RemoveFromDictionary(Dictionary<string, ILayer> layers, IEnumerable<ILayer> layersToRemove)
        {
            foreach (var layer in layersToRemove)
            {
                // Removing an id that is absent does nothing.
                layers.Remove(layer.FeatureId);
            }
        }
        private static void UpdateOnDictionary(Dictionary<string, ILayer> layers, IEnumerable<ILayer> layersToUpdate)
        {
            string layerId = null;
            foreach (var layer in layersToUpdate)
            {
                try
                {
                    layerId = layer.FeatureId;
                    // Add succeeds for a new id; on a duplicate the catch overwrites the existing
                    // entry under the same key.
                    layers.Add(layerId, layer);
                }
                catch
                {
                    layers[layerId] = layer;
                }
            }
        }
        private void OnModelChanging(object sender, ModelChangingEventArgs args)
        {
            // The sender is expected to be a ProjectPerspective; any other sender makes project
            // null and the next call throws.
            var project = sender as ProjectPerspective;

            // dct of new layers
            Dictionary<string, ILayer> newLayers = new Dictionary<string, ILayer>();
            IDomainObjectReference projectModelReference =
            project.CreateReference(SettingsConstants.LayerPath);
            if (project.Exists(projectModelReference))
            {
                var projectLayers =
                (IEnumerable<ILayer>)project.Resolve(projectModelReference);
                AddToDictionary(newLayers, projectLayers);
            }
            else
            {
                // no layer is available
                AddToDictionary(newLayers, DefaultLayerProvider.GetDefaultLayers(this.project));
            }


            // Only when the old layers were already built are their survey layers carried over, and they
            // overwrite same-keyed layers from the project.
            if (this.layers.IsValueCreated)
            {
                var surveyLayers = this.layers.Value.Where(x => x.Key == "S" || x.Key == "O").ToDictionary(x => x.Key,
                                                                                                           x => x.Value);
                // re-add survey layers
                foreach (var surveyLayer in surveyLayers)
                {
                    newLayers[surveyLayer.Key] = surveyLayer.Value;
                }
            }

            // replace layers
            this.layers = new Lazy<Dictionary<string, ILayer>>(() => newLayers);

            // settings
            var settingsLayerIteration = newLayers.OfKind<GenericSettings>(l => SettingsConstants.SettingsName.Equals(l.Name)).FirstOrDefault(); // settings layer iteration
            // An existing settings object wins over the one in the loaded layers, so settings
            // survive a model change.
            this.layerSettings = this.layerSettings ?? settingsLayerIteration ?? new GenericSettings();
            {
                var layerIds = newLayers.Keys;
                // Removal goes through the Lazy just replaced, so it acts on newLayers and forces
                // its creation.
                layers.Value.Remove(this.layerSettings.FeatureId); // remove old settings. thus the new id is available
                this.layerSettings[SettingsConstants.Id] = SettingsConstants.SettingsID;
                this.layerSettings[SettingsConstants.Name] = SettingsConstants.SettingsName;
                // Keys is a live view, so this list follows later changes to newLayers, including
                // the settings entry added next.
                this.layerSettings[GenericSettings.LayerListProperty] = layerIds; /* list of automatically created ids. The variable "layerIds" keeps part of the reference of the dictionary keys*/
                
                newLayers[this.layerSettings.FeatureId] = this.layerSettings; // replace the settings:
            }

            // Uses the stored project field, not the sender, so both must be the same project.
            this.project.DomainChanged(this.project.Model, this.Layers, new DomChangedEventArgs());
        }

        /// <summary>
        /// Rebuilds from the project's layer path, or from the default layers when none is stored,
        /// then reapplies Bing Maps layers from the previous set.
        /// </summary>
        private Dictionary<string, ILayer> BuildFreshGroup(Lazy<Dictionary<string, ILayer>> previousLayers) 
        {
            // we do not reset bing maps because they are handled differently and can be buggy
            Dictionary<string, ILayer> freshNewDictionary = new Dictionary<string, ILayer>();
            IDomainObjectReference projectModelReference =
                this.project.CreateReference(SettingsConstants.LayerPath);
            if (this.project.Exists(projectModelReference))
            {
                var projectLayers =
                    (IEnumerable<ILayer>)this.project.Resolve(projectModelReference);
                AddToDictionary(freshNewDictionary, projectLayers);
            }
            else
            {
                AddToDictionary(freshNewDictionary, DefaultLayerProvider.GetDefaultLayers(this.project));
            }
            
            // add back bing maps back if exists
            List<ILayer> bingMapsLayers = previousLayers != null && previousLayers.IsValueCreated
                ? previousLayers.Value.Where(layer => layer.Value.Kind.ID == LayerMetaData.BingMapsLayer.ID)
                    .Select(bml => bml.Value).ToList()
                : new List<ILayer>();
            DefaultLayerProvider.SetupBingMapsLayers(freshNewDictionary, bingMapsLayers);
            return freshNewDictionary;
        }

        private void Project_OnActivate(object sender, EventArgs args)
        {
            this.project = (ProjectPerspective)sender;
            // invalidates from dispose of old project
            var previousLayers = this.layers;
            // The previous Lazy is captured so its Bing Maps layers can be carried into the
            // rebuild.
            this.layers = new Lazy<Dictionary<string, ILayer>>(() => this.BuildFreshGroup(previousLayers));

            // This reads Layers and therefore forces the rebuild right away.
            this.layerSettings = GetSettings("LayerSettings");
        }

        private void Project_OnDeactivated(object sender, EventArgs args)
        {
            var project = sender as ProjectPerspective;
            // A deactivation from another project is ignored so it cannot reset the active
            // project's layers.
            if (project != null && this.project == project)
            {
                var previousLayers = this.layers;
                this.layers = new Lazy<Dictionary<string, ILayer>>(() => this.BuildFreshGroup(previousLayers));
            }
        }

        void IHandle<ModelChangingEventArgs>.Handle(ModelChangingEventArgs message)
        {
            this.OnModelChanging(message.Sender, message);
        }

        private bool IsDefaultLayer(ILayer layer) => true;

        void IWeakEventListener<ProjectActivatedEventArgs>.Listen(object sender, ProjectActivatedEventArgs message)
        {
            this.Project_OnActivate(sender, message);
        }

        void IWeakEventListener<ProjectDeactivatedEventArgs>.Listen(object sender, ProjectDeactivatedEventArgs message)
        {
            this.Project_OnDeactivated(sender, message);
        }

        /// <summary>
        /// Determines if the Layer with the Layer Id is visible
        /// </summary>
        /// <param name="layerId">The Layer Id to check.</param>
        /// <returns>True if Layer with id is visible False otherwise.</returns>
        internal bool IsLayerVisible(string layerId)
        {
            ILayer layer;
            // An unknown id counts as visible.
            return this.TryGetLayer(layerId, out layer) == false || this.IsDefaultLayer(layer);
        }

        /// <summary>
        /// The Layer Provider Instance
        /// </summary>
        public static LayerProvider Instance
        {
            get { return instance.Value; }
        }

        /// <summary>
        /// Attempts to get a layer for the specified Layer Id.
        /// </summary>
        /// <param name="layerId">The Layer Id to search.</param>
        /// <param name="layer">The layer for specified Layer Id or null if not found.</param>
        /// <returns>True if a the layer is found for the specified Layer Id.</returns>
        internal bool TryGetLayer(string layerId, out ILayer layer)
        {
            // Forces a pending rebuild; throws if layerId is null.
            return this.layers.Value.TryGetValue(layerId, out layer);
        }

        #region Constants definitions
        
        /// <summary>
        /// The default layer
        /// </summary>
        /// <remarks>
        /// This layer will be visible if no other layer has been set to visible.
        /// </remarks>
        public const string DefaultLayerId = "D";

        /// <summary>
        /// The reference layer
        /// </summary>
        /// <remarks>
        /// This layer contains all model shapes that get displayed in the 2D, also as reference to depict the survey shapes.
        /// </remarks>
        public const string ReferenceLayerId = "R";

        /// <summary>
        /// The survey layer
        /// </summary>
        /// <remarks>
        /// This layer contains exclusively all shapes of the survey.
        /// </remarks>
        public const string SurveyLayerId = "S";
         
        /// <summary>
        /// The thematical layer
        /// </summary>
        /// <remarks>
        /// This layer contains all thematic shapes.
        /// </remarks>
        public const string ThematicLayerId = "T";
        #endregion
    }
}

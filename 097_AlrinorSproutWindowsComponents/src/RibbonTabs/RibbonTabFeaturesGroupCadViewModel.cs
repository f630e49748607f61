/*
 * Builds the command parameters for a ribbon group's copy-to-library commands from the current
 * document's selection. When the document context changes, the SelectionChanged handler moves from
 * the old selection manager to the new one. Each selection or context change rebuilds three cached
 * lists (features, IFC objects, technical points) and then calls Refresh so bound parameter
 * properties are read again. Single-selection properties need exactly one item in a list, while
 * multi-selection properties need at least one item in any list. A dock-pane handler keeps the
 * settings-pane flag in step with that pane's visibility.
 */
namespace Alrinor.Sprout.Windows.Components.RibbonTabs
{
    using System.Collections.Generic;
    using System.Linq;
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel.Contracts;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Bim;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Alrinor.Sprout.Windows.Components.Properties;
    using Alrinor.Sprout.Windows.ViewModels;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Windows.Controls;

    public sealed class RibbonTabFeaturesGroupCadViewModel : RibbonGroupWithDocumentContextViewModel
    {
        #region Fields

        /// <summary>
        /// Cached selection lists that only UpdateSelectedFeature assigns; they stay null until a
        /// context with a selection manager has been seen.
        /// </summary>
        private List<ObjectProvider<IFeature>> selectedFeatures;
        private List<ObjectProvider<IIfcObject>> selectedIfcObjects;
        private List<ObjectProvider<ITechnicalPoint>> selectedTechnicalPoints;

        #endregion Fields

        #region Constructors and Destructors

        public RibbonTabFeaturesGroupCadViewModel(IEventAggregator eventAggregator)
        {
            // Checked before anything else, so a null aggregator throws before the pane event is
            // hooked.
            if (eventAggregator == null)
            {
                throw new System.ArgumentNullException("eventAggregator");
            }

            this.Text = Resources.RibbonTab_Features_Group_CadToLibrary;
            this.ImageKey = "ImageSet:Features/取り込む";
            this.Bind();

            // The pane handler is attached here once for the object's lifetime, separately from
            // the per-context selection handler.
            eventAggregator.Subscribe(this);
            DockPaneManagerProvider.Instance.PaneStateChanged += this.OnPaneStateChanged;
        }

        #endregion Constructors and Destructors

        #region Public Properties

        public CopyAllFromLayerToLibraryParameters CopyAllFromLayerToLibraryParameters
        {
            get
            {
                ObjectProvider<IFeature> feature;
                ObjectProvider<IIfcObject> ifcObject;
                ObjectProvider<ITechnicalPoint> technicalPoint;

                // Only a single feature or a single IFC object yields parameters, with the feature
                // taking priority; a lone technical point gives null here, unlike the points
                // variant below. For example, one feature plus one IFC object builds from the
                // feature.
                return this.TryGetSingleSelected(out feature, out ifcObject, out technicalPoint)
                    ? feature != null
                        ? new CopyAllFromLayerToLibraryParameters(this.DocumentContext, feature)
                        : ifcObject != null
                            ? new CopyAllFromLayerToLibraryParameters(this.DocumentContext, ifcObject)
                            : null
                    : null;
            }
        }

        public CopyAllPointsFromLayerToLibraryParameters CopyAllPointsFromLayerToLibraryParameters
        {
            get
            {
                ObjectProvider<IIfcObject> ifcObject;
                ObjectProvider<ITechnicalPoint> technicalPoint;
                ObjectProvider<IFeature> feature;
                // Priority is feature, then IFC object, then technical point, each judged on its
                // own list. For example, two features plus one point leaves feature null (count
                // 2), so the parameters are built from the point.
                if (this.TryGetSingleSelected(out feature, out ifcObject, out technicalPoint))
                {
                    if (feature != null)
                    {
                        return new CopyAllPointsFromLayerToLibraryParameters(this.DocumentContext, feature);
                    }
                    else if (ifcObject != null)
                    {
                        return new CopyAllPointsFromLayerToLibraryParameters(this.DocumentContext, ifcObject);
                    }
                    else if (technicalPoint != null)
                    {
                        return new CopyAllPointsFromLayerToLibraryParameters(this.DocumentContext, technicalPoint);
                    }
                }

                return null;
            }
        }

        public CopyFeaturePointsToLibraryParameters CopyFeaturePointsToLibraryParameters
        {
            get
            {
                IEnumerable<ObjectProvider<IFeature>> features;
                IEnumerable<ObjectProvider<ITechnicalPoint>> points;
                IEnumerable<ObjectProvider<IIfcObject>> ifcObjects;

                // True when any category is non-empty; empty categories arrive as null, so the
                // constructor may get null for some arguments.
                return this.TryGetManySelected(out features, out ifcObjects, out points)
                    ? new CopyFeaturePointsToLibraryParameters(this.DocumentContext, features, ifcObjects, points)
                    : null;
            }
        }

        public CopyFeatureToAlignmentLibraryParameters CopyFeatureToAlignmentLibraryParameters
        {
            get
            {
                IEnumerable<ObjectProvider<IFeature>> features;
                IEnumerable<ObjectProvider<IIfcObject>> ifcObjects;
                IEnumerable<ObjectProvider<ITechnicalPoint>> points;

                // Only the features are passed; when the selection holds only IFC objects or
                // points, the test still succeeds and features is null.
                return this.TryGetManySelected(out features, out ifcObjects, out points) ? new CopyFeatureToAlignmentLibraryParameters(this.DocumentContext, features) : null;
            }
        }

        public CopyFeatureToLibraryParameters CopyFeatureToLibraryParameters
        {
            get
            {
                IEnumerable<ObjectProvider<IFeature>> features;
                IEnumerable<ObjectProvider<IIfcObject>> ifcObjects;
                IEnumerable<ObjectProvider<ITechnicalPoint>> points;
                return this.TryGetManySelected(out features, out ifcObjects, out points) ? new CopyFeatureToLibraryParameters(this.DocumentContext, features, ifcObjects, points) : null;
            }
        }

        public CopyFeatureToRoadLibraryParameters CopyFeatureToRoadLibraryParameters
        {
            get
            {
                IEnumerable<ObjectProvider<IFeature>> features;
                IEnumerable<ObjectProvider<IIfcObject>> ifcObjects;
                IEnumerable<ObjectProvider<ITechnicalPoint>> points;
                return this.TryGetManySelected(out features, out ifcObjects, out points) ? new CopyFeatureToRoadLibraryParameters(this.DocumentContext, features) : null;
            }
        }

        public bool IsCopyFromCADSettingsActive
        {
            get
            {
                // The comparison with true makes the property false unless IsVisible reports
                // exactly true.
                return DockPaneManagerProvider.Instance.IsVisible(Contracts.DockPaneKeys.CopyFromCadSettingsKey) == true;
            }
        }

        #endregion Public Properties

        #region Methods

        /// <summary>
        /// The handler is detached from the old manager before it is attached to the new one, so a
        /// replaced document no longer drives refreshes of this group. The lists are then rebuilt
        /// for the new context.
        /// </summary>
        protected override void OnDocumentContextChanged(IDocumentContext newContext, IDocumentContext oldContext)
        {
            base.OnDocumentContextChanged(newContext, oldContext);

            if (oldContext != null)
            {
                oldContext.SelectionManager.SelectionChanged -= this.OnProjectSelectionChanged;
            }

            if (newContext != null)
            {
                newContext.SelectionManager.SelectionChanged += this.OnProjectSelectionChanged;
            }

            this.UpdateSelectedFeature();
            this.Refresh();
        }

        private void OnPaneStateChanged(object sender, PaneStateChangedEventArgs e)
        {
            // Events for other panes are ignored, so only the settings pane raises a notification.
            if (e.PaneKey != Contracts.DockPaneKeys.CopyFromCadSettingsKey)
            {
                return;
            }

            // The string must match the property name exactly, or bindings to
            // IsCopyFromCADSettingsActive won't update.
            this.NotifyOfPropertyChange("IsCopyFromCADSettingsActive");
        }

        private void OnProjectSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.UpdateSelectedFeature();
            this.Refresh();
        }

        private bool TryGetManySelected(out IEnumerable<ObjectProvider<IFeature>> features, out IEnumerable<ObjectProvider<IIfcObject>> ifcObjects, out IEnumerable<ObjectProvider<ITechnicalPoint>> technicalPoints)
        {
            // Empty lists become null and non-empty ones are copied with ToList, so each caller
            // gets its own snapshot that later rebuilds can't change.
            features = this.selectedFeatures != null && this.selectedFeatures.Count > 0 ? this.selectedFeatures.ToList() : null;
            ifcObjects = this.selectedIfcObjects != null && this.selectedIfcObjects.Count > 0 ? this.selectedIfcObjects.ToList() : null;
            technicalPoints = this.selectedTechnicalPoints != null && this.selectedTechnicalPoints.Count > 0 ? this.selectedTechnicalPoints.ToList() : null;

            // The out values are filled even when there is no document context, but the result is
            // then false.
            return this.DocumentContext == null
                ? false
                : features != null || ifcObjects != null || technicalPoints != null;
        }

        private bool TryGetSingleSelected(out ObjectProvider<IFeature> feature, out ObjectProvider<IIfcObject> ifcObject, out ObjectProvider<ITechnicalPoint> technicalPoint)
        {
            // Each list is tested on its own. With 1 feature and 3 points selected, feature is set
            // and technicalPoint is null.
            feature = this.selectedFeatures != null && this.selectedFeatures.Count == 1 ? this.selectedFeatures.Single() : null;
            ifcObject = this.selectedIfcObjects != null && this.selectedIfcObjects.Count == 1 ? this.selectedIfcObjects.Single() : null;
            technicalPoint = this.selectedTechnicalPoints != null && this.selectedTechnicalPoints.Count == 1 ? this.selectedTechnicalPoints.Single() : null;

            // The outputs are assigned before this check, because every out parameter must be set
            // before returning.
            if (this.DocumentContext == null)
            {
                return false;
            }

            return feature != null || ifcObject != null || technicalPoint != null;
        }

        private void UpdateSelectedFeature()
        {
            // A missing context or selection manager returns early and leaves the cached lists as
            // they were.
            var selectionManager = this.DocumentContext?.SelectionManager;

            if (selectionManager == null)
            {
                return;
            }

            // An IFC object needs both root and leaf types to be IFC objects, and the reference is
            // wrapped as is. References for which TryCreate returns null are dropped by
            // WhereNotNull.
            this.selectedIfcObjects = selectionManager.SelectedObjectReferences.Where(r => typeof(IIfcObject).IsAssignableFrom(r.RootType) && typeof(IIfcObject).IsAssignableFrom(r.LeafType))
               .Select(ObjectProvider<IIfcObject>.TryCreate)
               .WhereNotNull()
               .ToList();
            // Features are matched by root type alone and converted with ToRootReference before
            // wrapping. One reference can land in several lists if its root type implements more
            // than one of these interfaces.
            this.selectedFeatures = selectionManager.SelectedObjectReferences.Where(r => typeof(IFeature).IsAssignableFrom(r.RootType))
               .Select(r => r.ToRootReference())
               .Select(ObjectProvider<IFeature>.TryCreate)
               .WhereNotNull()
               .ToList();
            this.selectedTechnicalPoints = selectionManager.SelectedObjectReferences.Where(r => typeof(ITechnicalPoint).IsAssignableFrom(r.RootType))
               .Select(r => r.ToRootReference())
               .Select(ObjectProvider<ITechnicalPoint>.TryCreate)
               .WhereNotNull()
               .ToList();
        }

        #endregion Methods
    }
}

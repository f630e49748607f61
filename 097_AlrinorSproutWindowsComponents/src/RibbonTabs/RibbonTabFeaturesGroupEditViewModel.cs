/*
 * Provides the parameter objects for a ribbon group of feature editing commands, built from the
 * active document's current selection. When the document context changes, the SelectionChanged
 * subscription moves from the old selection manager to the new one. Each context or selection
 * change recomputes the cached first selected feature and then calls Refresh. Most parameter
 * properties wrap that cached feature and return null when there is none. The join parameters
 * instead read the live selection and need at least two features.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using ObjectProvider = Alrinor.Sprout.Workspace.ObjectProvider<Alrinor.Sprout.Dom.Features.FeatureEntity>;

namespace Alrinor.Sprout.Windows.Components.RibbonTabs
{
    /// <summary>
    /// Ribbon group view model whose command parameter properties depend on the selection in the
    /// current document context.
    /// </summary>
    public sealed class RibbonTabFeaturesGroupEditViewModel : RibbonGroupWithDocumentContextViewModel
    {
        /// <summary>
        /// The selected feature.
        /// </summary>
        private ObjectProvider selectedFeature;

        /// <summary>
        /// Sets the group's caption and icon key, then calls Bind; the selected feature stays null
        /// until a document context is assigned.
        /// </summary>
        public RibbonTabFeaturesGroupEditViewModel()
        {
            this.Text = Properties.Resources.RibbonTab_Features_Group_Edit;
            ImageKey = LookUp.Group_Small_Image_A;
            this.Bind();
        }

        #region Properties

        /// <summary>
        /// Gets the command parameters required by
        /// the ToolboxAddToEndCommand to function.
        /// </summary>
        public AddToEndParameters AddToEndParameters
        {
            get
            {
                // Null when no feature is cached; the single-feature parameter properties all
                // follow this pattern and build a new object on each read.
                if (selectedFeature == null)
                    return null;

                return new AddToEndParameters(this.selectedFeature);
            }
        }

        /// <summary>
        /// Gets the command parameters required by
        /// the ToolboxAddToStartCommand to function.
        /// </summary>
        public AddToStartParameters AddToStartParameters
        {
            get
            {
                if (selectedFeature == null)
                    return null;

                return new AddToStartParameters(this.selectedFeature);
            }
        }

        /// <summary>
        /// Gets the command parameters required by
        /// the ToolboxBeginCreateFeatureCommand to function.
        /// </summary>
        public BeginCreateFeatureParameters BeginCreateFeatureParameters
        {
            get
            {
                if (selectedFeature == null)
                    return null;

                return new BeginCreateFeatureParameters(null, this.selectedFeature);
            }
        }

        /// <summary>
        /// Gets the command parameters required by
        /// the ToolboxConvertToLineCommand to function.
        /// </summary>
        public ConvertToLineParameters ConvertToLineParameters
        {
            get
            {
                if (selectedFeature == null)
                    return null;

                return new ConvertToLineParameters(this.selectedFeature);
            }
        }

        /// <summary>
        /// Gets the command parameters required by
        /// the ToolboxConvertToSplineCommand to function.
        /// </summary>
        public ConvertToSplineParameters ConvertToSplineParameters
        {
            get
            {
                if (selectedFeature == null)
                    return null;

                return new ConvertToSplineParameters(this.selectedFeature);
            }
        }

        /// <summary>
        /// Gets the command parameters required by
        /// the ToolboxJoinFeaturesCommand to function.
        /// </summary>
        public JoinFeaturesParameters JoinFeaturesParameters
        {
            get
            {
                // Reads the selection manager directly instead of the cached feature, because
                // joining needs every selected feature, not only the first.
                IViewModelSelectionManager selectionManager = DocumentContext?.SelectionManager;
                if (selectionManager == null)
                    return null;

                // Keeps the selected references whose leaf type is FeatureEntity or derives from
                // it, and passes each through ObjectProvider.TryCreate before WhereNotNull and
                // ToList; the selection order is kept.
                List<ObjectProvider> selectedFeatures = selectionManager.SelectedObjectReferences
                    .Where(r => typeof(FeatureEntity).IsAssignableFrom(r.LeafType))
                    .Select(ObjectProvider.TryCreate)
                    .WhereNotNull()
                    .ToList();

                // Joining needs at least two features: a selection of one feature and one label
                // gives one entry here and so null, while two features A and B give [A, B].
                if (selectedFeatures.Count <= 1)
                    return null;

                return new JoinFeaturesParameters(selectedFeatures);
            }
        }

        /// <summary>
        /// Gets the command parameters required by
        /// the ToolboxRemoveFromFeatureCommand to function.
        /// </summary>
        public RemoveFromFeatureParameters RemoveFromFeatureParameters
        {
            get
            {
                if (selectedFeature == null)
                    return null;

                return new RemoveFromFeatureParameters(this.selectedFeature);
            }
        }

        /// <summary>
        /// Gets the command parameters required by
        /// the ToolboxReverseShapeCommand to function.
        /// </summary>
        public ReverseShapeParameters ReverseShapeParameters
        {
            get
            {
                if (selectedFeature == null)
                    return null;

                return new ReverseShapeParameters(this.selectedFeature);
            }
        }

        /// <summary>
        /// Gets the command parameters required by
        /// the ToolboxSplitFeaturesCommand to function.
        /// </summary>
        public SplitFeaturesParameters SplitFeaturesParameters
        {
            get
            {
                if (selectedFeature == null)
                    return null;

                return new SplitFeaturesParameters(this.selectedFeature);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called when the document context has changed.
        /// </summary>
        protected override void OnDocumentContextChanged(IDocumentContext newContext, IDocumentContext oldContext)
        {
            // Lets the base class handle the context switch before the selection subscriptions and
            // cached feature are updated here.
            base.OnDocumentContextChanged(newContext, oldContext);

            if (oldContext != null)
            {
                // Detaches from the old selection manager, so a replaced document's selection
                // changes no longer update this group; a non-null context is expected to have a
                // selection manager.
                oldContext.SelectionManager.SelectionChanged -= OnProjectSelectionChanged;
            }

            if (newContext != null)
            {
                newContext.SelectionManager.SelectionChanged += OnProjectSelectionChanged;
            }

            // The cache is recomputed against the new context before Refresh, so bindings that
            // re-read the parameter properties see the new document's selection.
            UpdateSelectedFeature();
            Refresh();
        }

        /// <summary>
        /// Handles selection changes from the current document's selection manager by recomputing
        /// the cached feature and refreshing the bindings.
        /// </summary>
        private void OnProjectSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateSelectedFeature();
            Refresh();
        }

        /// <summary>
        /// Caches the feature that the single-feature parameter properties read.
        /// </summary>
        private void UpdateSelectedFeature()
        {
            var selectionManager = (IViewModelSelectionManager) DocumentContext?.SelectionManager;
            // Takes the first feature in selection order. For example, a selection of a label
            // followed by features A and B caches A. The result is null when there is no context
            // or no feature remains after the filtering.
            selectedFeature = selectionManager?.SelectedObjectReferences
                .Where(r => typeof(FeatureEntity).IsAssignableFrom(r.LeafType))
                .Select(ObjectProvider.TryCreate)
                .WhereNotNull()
                .FirstOrDefault();
        }

        #endregion
    }
}

/*
 * Builds the property-grid rows for a block reference and writes edits to its layer's visibility
 * and lock back to the active project. GetPropertyDefinitions finds the project layer that matches
 * the view model's layer, wraps it in a LayerPropertyViewModel shown as DisplayLayer, and
 * subscribes to its LayerChanged event. OnLayerPropertyChanged then saves the edited flags through
 * the project's layer provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    /// <summary>
    /// Presenter for BlockReference.
    /// </summary>
    internal sealed class BlockReferencePresenter : EntityPresenter<IBlockReference>
    {
        #region Constructors and Destructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="propertyViewModel">
        /// The property View Model.
        /// </param>
        public BlockReferencePresenter(ProjectPropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
        }
        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The GetPropertyDefinitions.
        /// </summary>
        /// <returns>
        /// Returns IEnumerable{PropertyDefinition}.
        /// </returns>
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            // Any other view model type makes the method return null instead of an empty list.
            var blockReferenceViewModel =
                ViewModel as Alrinor.Sprout.Dom.Windows.Features.BlockReferenceEntityViewModel;

            if (blockReferenceViewModel == null)
            {
                return null;
            }

            if (blockReferenceViewModel.Layer != null)
            {
                // A project layer matches only when both the kind and the name, compared as
                // strings, are equal to the view model's layer; if none matches, DisplayLayer is
                // not set and no handler is attached.
                var viewmodelLayer =
                    ActiveProject.LayerProvider.Layers.FirstOrDefault(l => l.LayerKind == blockReferenceViewModel.Layer.LayerKind
                    && (string)l.Name == (string)blockReferenceViewModel.Layer.Name);

                if (viewmodelLayer != null)
                {
                    var layerViewModel = new LayerViewModelProvider.LayerPropertyViewModel(viewmodelLayer);
                    blockReferenceViewModel.DisplayLayer = layerViewModel;

                    // Each call subscribes a new wrapper, so edits made on the layer row reach
                    // OnLayerPropertyChanged.
                    layerViewModel.LayerChanged += this.OnLayerPropertyChanged;
                }
            }
            
            // Rows come from the definitions registered under the interface's simple name,
            // "IBlockReference".
            var properties = this.GetPropertyDefinitions(typeof(IBlockReference).Name);

            if (blockReferenceViewModel.Block.PreviewThumbnail == null)
            {
                // Without a thumbnail, the row whose display name equals the localized Preview
                // name is dropped.
                properties.RemoveWhere(pd => ((string)pd.DisplayName).Equals(Resources.PropertyDefinitionName_Preview));
            }

            return properties;
        }
        #endregion

        #region Methods
        private void OnLayerPropertyChanged(object sender, EventArgs e)
        {
            var propertyViewModel = sender as LayerViewModelProvider.LayerPropertyViewModel;

            if (propertyViewModel != null)
            {
                // CloneIfReadOnly gives an editable layer before the flags are copied onto it.
                var layer = propertyViewModel.Layer.CloneIfReadOnly();
                layer.IsVisible = propertyViewModel.IsVisible;
                layer.IsLocked = propertyViewModel.IsLocked;
                // The edited layer goes in a one-item list as the middle argument, with null for
                // the other two.
                this.ActiveProject.LayerProvider.SaveChanges(null, new List<ILayer> { layer }, null);
            }
        }
        #endregion
    }
}

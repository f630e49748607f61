/*
 * Constructors for three ArcGIS view models. A map image sublayer row wraps one sublayer and
 * builds a child row for each non-null sublayer under it, all tied to the same service, and it
 * listens to each child's property changes. A feature layer row pairs a feature layer with its
 * server. A download item keeps the document context, layer, server, selection corners and a
 * feature cap for a later download. A null service, sublayer, layer or server throws
 * ArgumentNullException.
 */
using System;
using System.Linq;
using Caliburn.Micro;
using Esri.ArcGISRuntime.Mapping;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geomatics.Geospatial.Esri;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Geospatial.ViewModels
{
    /// <summary>A sublayer row of an ArcGIS map image service: its own sublayers as rows of the same service, whose activity changes it relays.</summary>
    public sealed partial class ArcGISMapImageLayerViewModel
    {
        public ArcGISMapImageLayerViewModel(ArcGISMapImageServiceViewModel arcGISMapImageServiceViewModel, ArcGISSublayer arcGISSublayer)
        {
            this.arcGISMapImageServiceViewModel = arcGISMapImageServiceViewModel ?? throw new ArgumentNullException(nameof(arcGISMapImageServiceViewModel));
            this.arcGISSublayer = arcGISSublayer ?? throw new ArgumentNullException(nameof(arcGISSublayer));
            // Each child constructor builds its own children, so the whole sublayer tree is built
            // at once and null entries are left out at every level.
            this.layers = new BindableCollection<ArcGISMapImageLayerViewModel>(
                arcGISSublayer.Sublayers.Where(l => l != null).Select(l => new ArcGISMapImageLayerViewModel(arcGISMapImageServiceViewModel, l)));
            foreach (var layer in this.layers)
            {
                // The parent's OnLayerViewModelPropertyChanged receives each child's changes, and
                // each child does the same for its own children, so a change passes up the tree.
                layer.PropertyChanged += this.OnLayerViewModelPropertyChanged;
            }
        }
    }

    /// <summary>A feature layer an ArcGIS feature service offers.</summary>
    public sealed partial class ArcGISFeatureLayerViewModel
    {
        public ArcGISFeatureLayerViewModel(FeatureLayer featureLayer, ArcGISFeatureServer arcGISFeatureServer)
        {
            this.featureLayer = featureLayer ?? throw new ArgumentNullException(nameof(featureLayer));
            this.arcGISFeatureServer = arcGISFeatureServer ?? throw new ArgumentNullException(nameof(arcGISFeatureServer));
        }
    }

    /// <summary>The download of an ArcGIS feature layer's features inside a selected box into the project (no file is kept).</summary>
    public sealed partial class ArcGISFeatureLayerDownloadItemViewModel
    {
        public ArcGISFeatureLayerDownloadItemViewModel(IDocumentContext documentContext, FeatureLayer featureLayer, ArcGISFeatureServer arcGISFeatureServer, IPosition selectionSouthWest, IPosition selectionNorthEast, int maxNumberOfFeatures)
            : base(null, featureLayer?.Name)
        {
            // The document context and the two corners are stored without a null check.
            this.documentContext = documentContext;
            this.featureLayer = featureLayer ?? throw new ArgumentNullException(nameof(featureLayer));
            this.arcGISFeatureServer = arcGISFeatureServer ?? throw new ArgumentNullException(nameof(arcGISFeatureServer));
            this.selectionSouthWest = selectionSouthWest;
            this.selectionNorthEast = selectionNorthEast;
            // The cap is stored as given, with no check on its range.
            this.maxNumberOfFeatures = maxNumberOfFeatures;
        }
    }
}

using System;
using System.Linq;
using System.Threading;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Geospatial.Csw;
using Alrinor.Sprout.Geomatics.Geospatial.Wfs;
using Alrinor.Sprout.Geomatics.Geospatial.Wms;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Geospatial.ViewModels
{
    /// <summary>A WMS layer row of a service: its sublayers as rows of the same service, whose activity changes it relays.</summary>
    public sealed partial class WmsLayerViewModel
    {
        public WmsLayerViewModel(WmsMapServiceViewModel wmsMapServiceViewModel, WmsLayer wmsLayer)
        {
            this.wmsMapServiceViewModel = wmsMapServiceViewModel ?? throw new ArgumentNullException(nameof(wmsMapServiceViewModel));
            this.wmsLayer = wmsLayer ?? throw new ArgumentNullException(nameof(wmsLayer));
            this.layers = new BindableCollection<WmsLayerViewModel>(
                wmsLayer.Layers.Where(l => l != null).Select(l => new WmsLayerViewModel(wmsMapServiceViewModel, l)));
            foreach (var layer in this.layers)
            {
                layer.PropertyChanged += this.OnWmsLayerViewModelPropertyChanged;
            }
        }
    }

    /// <summary>A feature type a WFS server offers.</summary>
    public sealed partial class WfsFeatureViewModel
    {
        public WfsFeatureViewModel(WfsFeature wfsFeature, WfsServer wfsServer)
        {
            this.wfsFeature = wfsFeature ?? throw new ArgumentNullException(nameof(wfsFeature));
            this.wfsServer = wfsServer ?? throw new ArgumentNullException(nameof(wfsServer));
        }
    }

    /// <summary>The download of a WFS feature type's features inside a selected box into the project (no file is kept).</summary>
    public sealed partial class WebFeatureDownloadItemViewModel
    {
        public WebFeatureDownloadItemViewModel(IDocumentContext documentContext, WfsFeature wfsFeature, WfsServer wfsServer, IPosition selectionSouthWest, IPosition selectionNorthEast, int maxNumberOfFeatures)
            : base(null, wfsFeature?.Title)
        {
            this.documentContext = documentContext;
            this.wfsFeature = wfsFeature ?? throw new ArgumentNullException(nameof(wfsFeature));
            this.wfsServer = wfsServer ?? throw new ArgumentNullException(nameof(wfsServer));
            this.selectionSouthWest = selectionSouthWest;
            this.selectionNorthEast = selectionNorthEast;
            this.maxNumberOfFeatures = maxNumberOfFeatures;
        }
    }

    /// <summary>A resource (service address) of a catalogue record, offered for adding to the service settings.</summary>
    public sealed partial class CswRecordResourceViewModel
    {
        public CswRecordResourceViewModel(string name, CswRecordResource recordResource)
        {
            this.name = name;
            this.recordResource = recordResource ?? throw new ArgumentNullException(nameof(recordResource));
            this.settingGovernor = SettingGovernor.Get<ServiceSettings>();
        }
    }
}

namespace Alrinor.Sprout.Windows.Components.Geospatial
{
    /// <summary>The off-screen map that renders an image of the given size.</summary>
    internal sealed partial class MapRenderImageContainerViewModel
    {
        public MapRenderImageContainerViewModel(int width, int height)
        {
            this.width = width;
            this.height = height;
            this.mapLoaded = new ManualResetEventSlim(false);
            this.viewLoaded = new ManualResetEventSlim(false);
        }
    }
}

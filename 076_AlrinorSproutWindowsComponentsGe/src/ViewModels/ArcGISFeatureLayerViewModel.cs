/*
 * Presents one ArcGIS feature layer as a web feature entry. The title and description are read
 * directly from the layer, and download availability comes from the project readiness check.
 * GetDownloadItem builds a download item view model for a selected area, using both the layer and
 * its feature server.
 */
using Esri.ArcGISRuntime.Mapping;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geomatics.Geospatial.Esri;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Geospatial.ViewModels
{
  public sealed partial class ArcGISFeatureLayerViewModel : BaseViewModel, IWebFeatureViewModel
  {
    private readonly ArcGISFeatureServer arcGISFeatureServer;
    private readonly FeatureLayer featureLayer;

    public bool CanDownload
    {
      // This is evaluated on every read, so it reflects the project state at the moment of the
      // call rather than a cached value.
      get { return ProjectCommandEnforcer.IsProjectReady(); }
    }

    public string Description
    {
      get { return featureLayer.Description; }
    }

    public string Title
    {
      get { return featureLayer.Name; }
    }

    public DownloadItemBaseViewModel GetDownloadItem(IDocumentContext documentContext, IPosition selectionSouthWest, IPosition selectionNorthEast, int maxNumberOfFeatures)
    {
      // A download item is produced only when the context's perspective is a ProjectPerspective
      // that has not been disposed. A null context, a different perspective kind or a disposed
      // perspective all return null, so callers must handle a null result.
      ProjectPerspective projectPerspective = (documentContext == null) ? null : documentContext.Perspective as ProjectPerspective;
      if ((projectPerspective == null) || projectPerspective.IsDisposed)
      {
        return null;
      }
      return new ArcGISFeatureLayerDownloadItemViewModel(documentContext, featureLayer, arcGISFeatureServer, selectionSouthWest, selectionNorthEast, maxNumberOfFeatures);
    }
  }
}

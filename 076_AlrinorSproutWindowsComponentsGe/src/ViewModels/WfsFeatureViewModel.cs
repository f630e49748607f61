/*
 * Presents one WFS feature as a web feature entry. The title and description are read from the
 * feature, and download availability follows the project readiness check. GetDownloadItem creates
 * a download item bound to the feature and its WFS server for a selected area.
 */
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geomatics.Geospatial.Wfs;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Geospatial.ViewModels
{
  public sealed partial class WfsFeatureViewModel : BaseViewModel, IWebFeatureViewModel
  {
    private readonly WfsFeature wfsFeature;
    private readonly WfsServer wfsServer;

    public bool CanDownload
    {
      get { return ProjectCommandEnforcer.IsProjectReady(); }
    }

    public string Description
    {
      get { return wfsFeature.Description; }
    }

    public string Title
    {
      get { return wfsFeature.Title; }
    }

    public DownloadItemBaseViewModel GetDownloadItem(IDocumentContext documentContext, IPosition selectionSouthWest, IPosition selectionNorthEast, int maxNumberOfFeatures)
    {
      // Null is returned unless the context holds a ProjectPerspective that is not disposed, so
      // callers must expect a null result.
      ProjectPerspective projectPerspective = (documentContext == null) ? null : documentContext.Perspective as ProjectPerspective;
      if ((projectPerspective == null) || projectPerspective.IsDisposed)
      {
        return null;
      }
      // The selection corners and the feature limit are passed on unchanged for the download item
      // to use.
      return new WebFeatureDownloadItemViewModel(documentContext, wfsFeature, wfsServer, selectionSouthWest, selectionNorthEast, maxNumberOfFeatures);
    }
  }
}

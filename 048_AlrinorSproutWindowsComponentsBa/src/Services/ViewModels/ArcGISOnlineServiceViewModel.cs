/*
 * Represents the ArcGIS Online entry among backstage services: it refuses construction without an
 * active session and passes its activation lifecycle on to a portal view model built on first use.
 */
using System;
using Alrinor.Sprout.Windows.Components.Geospatial.Tools;
using Caliburn.Micro;
using Alrinor.Sprout.Windows.Components.Backstage.Properties;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Windows.Components.Backstage.Services.ViewModels
{
  public sealed class ArcGISOnlineServiceViewModel : ServiceItem
  {
    private readonly Lazy<ArcGISPortalViewModel> arcGISPortalViewModel;

    public ArcGISOnlineServiceViewModel()
    {
      // The factory runs only when ArcGISPortalViewModel is first read, which OnInitialize
      // triggers.
      this.arcGISPortalViewModel = new Lazy<ArcGISPortalViewModel>(() => new ArcGISPortalViewModel());
      if (SessionManager.Instance.ActiveSession == null)
        throw new ActiveSessionRequiredException();
      this.DisplayImageKey = "AlrinorGeoOfficeArcGISOnlineIcon";
      this.DisplayName = Resources.ArcGISOnlineService_Name;
    }

    public ArcGISPortalViewModel ArcGISPortalViewModel
    {
      get
      {
        return this.arcGISPortalViewModel.Value;
      }
    }

    protected override void OnDeactivate(bool close)
    {
      // Caliburn.Micro's DeactivateWith ties the portal's deactivation to this item before the
      // base deactivation runs.
      this.ArcGISPortalViewModel.DeactivateWith(this);
      base.OnDeactivate(close);
    }

    protected override void OnInitialize()
    {
      base.OnInitialize();
      // ActivateWith makes the portal activate whenever this item activates.
      this.ArcGISPortalViewModel.ActivateWith(this);
    }
  }
}

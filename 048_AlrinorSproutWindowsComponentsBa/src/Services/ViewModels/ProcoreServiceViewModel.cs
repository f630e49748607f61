/*
 * Represents the Procore entry among backstage services with only an icon key and display name,
 * and, like the ArcGIS Online item, throws ActiveSessionRequiredException when no session is
 * active.
 */
using Alrinor.Sprout.Workspace.Session;
using Alrinor.Sprout.Windows.Components.Backstage.Properties;

namespace Alrinor.Sprout.Windows.Components.Backstage.Services.ViewModels
{
  public sealed class ProcoreServiceViewModel : ServiceItem
  {
    public ProcoreServiceViewModel()
    {
      if (SessionManager.Instance.ActiveSession == null)
        throw new ActiveSessionRequiredException();
      this.DisplayImageKey = "AlrinorGeoOfficeProCoreIcon";
      this.DisplayName = Resources.Procore_Service_Name;
    }
  }
}

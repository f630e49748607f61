/*
 * Sets up a Backstage service entry for Autodesk BIM 360: construction fails with
 * ActiveSessionRequiredException when no session is active; otherwise it sets the image key and
 * localized display name.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Windows.Components.Backstage.Properties;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Windows.Components.Backstage.Services.ViewModels
{
    public sealed class AutodeskBim360ServiceViewModel : ServiceItem
    {
        public AutodeskBim360ServiceViewModel()
        {
            if (SessionManager.Instance.ActiveSession == null)
            {
                throw new ActiveSessionRequiredException();
            }
            DisplayImageKey = "AutodeskBim360Services";
            DisplayName = Resources.AutodeskBim360Service_Name;
        }
    }
}

// Members that NewProjectViewModel's own pieces call but no piece declares.
namespace Alrinor.Sprout.Windows.Components.Backstage.Project.ViewModels
{
    public sealed partial class NewProjectViewModel
    {
        /// <summary>
        /// Whether the location is on a web (public) server rather than in the file system.
        /// </summary>
        private static bool IsWebLocation(ProjectLocationViewModel location) => location != null && location.HasPublicServerLocation;
    }
}

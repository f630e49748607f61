using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{
    internal sealed partial class CreateRoadViewModel
    {
        /// <summary>
        /// Starts the tool: drops any earlier state, offers the project's alignments as centerlines and creates the new road.
        /// </summary>
        /// <param name="o">The tool parameter (not used).</param>
        public override void Initialize(object o)
        {
            Cleanup();

            projectPerspective = DocumentContext.Perspective as Workspace.Project.ProjectPerspective;
            SelectedAlignmentFlyoutViewModel = new SelectAlignmentFlyoutViewModel(DocumentContext);

            CreateAndSelectRoad();
            RefreshRoadProperties();
        }
    }
}

using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.Reports
{
	/// <summary>
	/// This class generates the report for only one setup of
	/// the set of angles wizard.
	/// </summary>
	static class ReportSetOfAngles
    {
        /// <summary>
        /// Shows the report in the deafult report viewer.
        /// </summary>
        /// <see cref="Alrinor.Sprout.Persistence.ProjectPerspective"/>
        /// <param name="project">The project.</param>
        /// <param name="instrumentSetup">The instrument setup to show the report.</param>
        public static void ShowReport(ProjectPerspective project, ITPSInstrumentSetup instrumentSetup)
        {
        }
    }
}

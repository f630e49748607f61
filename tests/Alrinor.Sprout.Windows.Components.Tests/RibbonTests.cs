using System;
using System.Threading;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.RibbonTabs;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Tests
{
    public class RibbonTests
    {
        /// <summary>
        /// The Home tab's coordinates group, made by the shell once the session is open, hands its commands the document
        /// context of the project that then opens.
        /// </summary>
        [WpfFact]
        public void HomeCoordinatesGroup_HandsItsCommandsTheOpenedProjectsContext()
        {
            RibbonTabHomeGroupCoordinatesViewModel group = null;
            using (var workspace = new Workspace(() => group = new RibbonTabHomeGroupCoordinatesViewModel()))
            {
                // The project manager tells of the activation from a worker task.
                Assert.True(SpinWait.SpinUntil(() => group.CommandParameter != null, TimeSpan.FromSeconds(30)));

                var parameters = Assert.IsType<GenericCommandParameters>(group.CommandParameter);
                Assert.Same(workspace.Project, parameters.DocumentContext.Perspective);
            }
        }
    }
}

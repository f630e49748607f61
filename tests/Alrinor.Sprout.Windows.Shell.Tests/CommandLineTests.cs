using System.ComponentModel.Composition.Hosting;
using Alrinor.Sprout.Automation.Contracts;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Windows.Shell.Instancing;
using Xunit;

namespace Alrinor.Sprout.Windows.Shell.Tests
{
    public class CommandLineTests
    {
        sealed class AutomationClient : IAutomationClient
        {
            public string Argument;
            public bool IsRunning => false;
            public void OnStartup(string argument) => Argument = argument;
            public void Start() { }
            public void Stop() { }
        }

        /// <summary>
        /// The shell runs the commands of a command line as it does with its own at its start and with one that a second start
        /// forwards (the relay hands that to the same checker on WPF's UI thread): '/startautomation:' starts the exported
        /// automation clients with its argument; a command it does not know is skipped.
        /// </summary>
        [Fact]
        public void TheShellRunsTheCommandsOfACommandLine()
        {
            var locator = new ServiceLocator(new CompositionContainer());
            ServiceProvider.SetProvider(() => locator);
            var client = new AutomationClient();
            locator.RegisterExport<IAutomationClient>(client);

            ApplicationCommandLineChecker.Instance.CheckCommandLine(new[] { "Alrinor.exe", "/unknown", "/startautomation: Survey " }, null);

            Assert.Equal("Survey", client.Argument);
        }
    }
}

/*
 * Checks the CAD host's command line: a command registered by name is called with its arguments,
 * and the built-in cwproject command switches the active viewport's camera between parallel and
 * perspective.
 */
using SelviZa.CloudWorx.Host;
using SelviZa.CloudWorx.UIFramework.Interface;
using Xunit;

namespace SelviZa.CloudWorx.Tests
{
    public class CommandTests
    {
        [DisplayFact]
        public void HostRunsTheRegisteredAndTheBuiltInCommands()
        {
            var host = new CadHost(new string[0]);
            string[] seen = null;
            host.Application.RegisterCommand("hostcmd", args => { seen = args; return null; });

            // Despite the "-_" prefix and the upper case, the call reaches the command registered
            // as "hostcmd", whose handler gets the command name as its first argument; the parser
            // is left in scripting mode.
            host.CommandLine("-_HOSTCMD a b");
            Assert.Equal(new[] { "hostcmd", "a", "b" }, seen);
            Assert.True(host.Application.CommandParser.IsScripting);

            // The camera is fetched once, so both checks read the state of that same object.
            ICuViewportCamera camera = host.Application.ActiveViewport.ViewCamera;
            host.CommandLine("cwproject parallel");
            Assert.True(camera.IsOrtho);
            host.CommandLine("cwproject perspective");
            Assert.False(camera.IsOrtho);
        }
    }
}

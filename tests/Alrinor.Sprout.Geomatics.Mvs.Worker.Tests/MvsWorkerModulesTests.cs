using System;
using Xunit;

namespace Alrinor.Sprout.Geomatics.Mvs.Worker.Tests
{
    public class MvsWorkerModulesTests
    {
        // The worker's bootstrapper as Program.Main runs it past the signature rule, from the build
        // output: it loads the persistence module from the modules folder beside the program and
        // reaches its main module, which refuses the test host's command line (not the six job
        // arguments).
        [Fact]
        public void BootstrapperLoadsItsModulesAndRunsTheMainModule()
        {
            using (var bootstrapper = new MvsWorkerBootstrapper())
            {
                Assert.Equal("Invalid number of arguments", Assert.Throws<ArgumentException>(bootstrapper.Run).Message);
            }
        }
    }
}

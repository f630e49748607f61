/*
 * Checks that the package history keeps each package's result, counts only the failing package as
 * failed, carries its reboot flag and returns that package's own log files.
 */
using System.Collections.Generic;
using Alrinor.Setup.Infinity.Mba.Models;
using Xunit;

namespace Alrinor.Setup.Infinity.Mba.Tests
{
    public class PackageExecutionHistoryTests
    {
        [Fact]
        public void FailedPrerequisiteIsReportedWithItsLogfiles()
        {
            var history = new PackageExecutionHistory();
            // Stored first, the successful package shows that GetAllFailed and GetFirstFailed pass
            // over packages that did not fail.
            history.StoreCompleteStatus("VcRedist2013_x64", SystemErrorCode.Success, DetectResult.Undefined, new List<string> { "/tmp/vc2013.txt" });
            history.StoreCompleteStatus("VcRedist2015_2019_x64", SystemErrorCode.InstallFailure, DetectResult.Undefined, new List<string> { "/tmp/vc2015.txt" }, true);

            Assert.True(history.DidAnyFailed);
            Assert.Equal(new[] { "VcRedist2015_2019_x64" }, history.GetAllFailed());
            Assert.True(history.GetFirstFailed().IsRebootRequired);
            Assert.Equal(new[] { "/tmp/vc2015.txt" }, history.GetLogfilesForPackageId("VcRedist2015_2019_x64"));
        }
    }
}

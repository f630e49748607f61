using System;
using System.IO;
using Alrinor.Sprout.Dom.Project;
using Xunit;

namespace Alrinor.Sprout.Shell.Tests
{
    public class DomainModuleTests
    {
        sealed class Module : DomainModule
        {
            internal static void Register(IStorageReference storage) => RegisterRemoteInventories(storage);
        }

        [Fact]
        public void RemoteInventoriesNeedTheServersHostname()
        {
            // A project file on this machine names no data server, so no remote inventory can be named after it.
            var local = StorageReference.CreateFromFilename(Path.Combine(Path.GetTempPath(), "Survey.db"));

            var error = Assert.Throws<ArgumentException>(() => Module.Register(local));
            Assert.Equal("storageReference", error.ParamName);
        }
    }
}

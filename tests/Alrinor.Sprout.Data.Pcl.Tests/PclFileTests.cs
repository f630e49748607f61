using System;
using System.IO;
using Alrinor.Sprout.Data.Pcl;
using Xunit;

namespace Alrinor.Sprout.Data.Pcl.Tests
{
    public class PclFileTests
    {
        [Fact]
        public void Import_OfAPtsFile_IsRefusedWithoutTheNativeCodec()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pts");
            File.WriteAllText(path, "2\n0.0 0.0 0.0 10\n1.0 2.0 3.0 20\n");
            try
            {
                using (PclFile file = PclFile.Open(path))
                {
                    var error = Assert.Throws<NotSupportedException>(() => file.Import(null, null));
                    Assert.Contains(path, error.Message);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void OpenAndNew_RefuseMissingFileAndDirectory()
        {
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Assert.Throws<ArgumentException>(() => PclFile.Open(missing + ".pts"));
            Assert.Null(PclFile.New("scan", new DirectoryInfo(missing), ".pts"));
        }
    }
}

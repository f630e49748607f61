/*
 * Checks the two ways opening an E57 file can fail. An existing file reaches the native library,
 * which throws NotSupportedException naming the path. A missing path gets FileNotFoundException
 * carrying that path.
 */
using System;
using System.IO;
using Alrinor.Sprout.Data.E57;
using Xunit;

namespace Alrinor.Sprout.Data.E57.Tests
{
    public class E57FileTests
    {
        [Fact]
        public void Open_ExistingFile_ReachesTheNativeLibraryWhichRefusesNamingTheFile()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".e57");
            // The finally block deletes the temporary file even when an assertion fails.
            File.WriteAllBytes(path, new byte[] { 0x41, 0x53, 0x54, 0x4D, 0x2D, 0x45, 0x35, 0x37 });
            try
            {
                NotSupportedException ex = Assert.Throws<NotSupportedException>(() => E57File.Open(path));
                Assert.Contains(path, ex.Message);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void Open_MissingFile_IsRefusedBeforeTheNativeLibrary()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".e57");
            FileNotFoundException ex = Assert.Throws<FileNotFoundException>(() => E57File.Open(path));
            Assert.Equal(path, ex.FileName);
        }
    }
}

/*
 * Unit checks of the imaging helpers without a project. ImageFilePair must parse an image and its
 * world file, ImagesDataImport.CheckFile must recognise an upper-case extension under a Turkish
 * culture, and ImageExportFileOverwritingDescriptor must detect targets that already exist or that
 * two images would share. Each test works in its own randomly named folder under the temp path.
 */
using System.IO;
using Alrinor.Sprout.Data.Imaging.Base;
using Alrinor.Sprout.Data.Imaging.Export;
using Alrinor.Sprout.Data.Imaging.Import;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Imaging;
using Xunit;

namespace Alrinor.Sprout.Data.Imaging.Tests
{
    public class ImagingTests
    {
        [Fact]
        public void ImageFilePairReadsJpegWithWorldFile()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string jpg = Path.Combine(dir, "plan.jpg");
            // The image content is only a few bytes, since only the names and the world file
            // values are checked.
            File.WriteAllBytes(jpg, new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
            string jgw = Path.Combine(dir, "plan.jgw");
            File.WriteAllLines(jgw, new[] { "0.5", "0", "0", "-0.5", "1000.25", "2000.75" });

            var pair = new ImageFilePair(new FileInfo(jpg), new FileInfo(jgw));

            // Extension comes back without the dot, and FileName without the extension.
            Assert.Equal("jpg", pair.Extension);
            Assert.Equal("plan", pair.FileName);
            Assert.Equal(0.5, pair.WorldFile.A);
            Assert.Equal(-0.5, pair.WorldFile.E);
            Assert.Equal(1000.25, pair.WorldFile.C);
            Assert.Equal(2000.75, pair.WorldFile.F);

            // A short file with a non-numeric line leaves WorldFile null instead of throwing.
            File.WriteAllLines(jgw, new[] { "0.5", "x" });
            Assert.Null(new ImageFilePair(new FileInfo(jpg), new FileInfo(jgw)).WorldFile);
        }

        [Fact]
        public void AnUpperCaseTifIsSupportedUnderATurkishCulture()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string tif = Path.Combine(dir, "PLAN.TIF");
            File.WriteAllBytes(tif, new byte[] { 0x49, 0x49, 0x2A, 0x00 });
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Under tr-TR, lowercasing "I" gives the dotless ı, so a culture-sensitive conversion
            // of "TIF" would not equal "tif"; the check must still succeed.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("tr-TR");
            try
            {
                Assert.True(new ImagesDataImport().CheckFile(tif).IsSupported);
            }
            finally
            {
                // The culture is restored in finally, so a failure here does not change the
                // culture for later tests on this thread.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void OverwritingCheckFindsExistingAndDuplicateTargets()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            // The default options pick JPEG, so each image maps to its name plus .jpg in dir.
            var options = ImageExportOptions.Default;
            Assert.Equal(ImageExportOptions.ImageFormat.JPEG, options.Format);

            Assert.Equal(DataExportFileOverwritingKind.NoFile,
                ImageExportFileOverwritingDescriptor.CheckFileOverwriting(dir, options, new IImage[] { new Image { Name = "a" }, new Image { Name = "b" } }));
            // "a" and "A" are treated as the same target, so names are compared without regard to
            // case, and the clash counts as overwriting the main file.
            Assert.Equal(DataExportFileOverwritingKind.MainFile,
                ImageExportFileOverwritingDescriptor.CheckFileOverwriting(dir, options, new IImage[] { new Image { Name = "a" }, new Image { Name = "A" } }));

            // An empty b.jpg already in the folder is enough for the check to report MainFile for
            // image "b".
            File.WriteAllText(Path.Combine(dir, "b.jpg"), "");
            Assert.Equal(DataExportFileOverwritingKind.MainFile,
                ImageExportFileOverwritingDescriptor.CheckFileOverwriting(dir, options, new IImage[] { new Image { Name = "b" } }));
        }
    }
}

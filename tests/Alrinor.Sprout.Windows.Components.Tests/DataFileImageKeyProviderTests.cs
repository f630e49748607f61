using System;
using System.IO;
using Alrinor.Sprout.Branding;
using Xunit;
using DataFormat = Alrinor.Sprout.Dom.DataSourceMetadata.DataFormat;

namespace Alrinor.Sprout.Windows.Components.Tests
{
    public class DataFileImageKeyProviderTests
    {
        /// <summary>
        /// A split file imported from a folder that is gone since gets no image key, as one whose folder holds no part of it.
        /// </summary>
        [Fact]
        public void SplitFile_InAnImportFolderThatIsGone_IsUnknown()
        {
            var folder = Path.Combine(Path.GetTempPath(), "wc-" + Guid.NewGuid().ToString("N"), Product.CompanyName, "Import", "0", "Job");

            Assert.Equal(DataFormat.Unknown, DataFileImageKeyProvider.Instance.GetImageKey("SplitFile", folder, "job.gsi"));
        }
    }
}

namespace Alrinor.Sprout.Data.AntInfo
{
    using System.Collections.Generic;
    using System.IO;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Utility;

    internal sealed partial class AntInfoImport
    {
        /// <summary>
        /// Creates the data source that the imported calibrations and the import result refer to.
        /// </summary>
        private void CreateDataSource()
        {
            if (this.dataSource == null)
            {
                this.dataSource = new DataSource();
                this.dataSource.Name = System.IO.Path.GetFileNameWithoutExtension(this.FullPath);
                this.dataSource.OriginalFilename = this.FullPath;
                this.dataSource.DataFormat = AntInfoFile.AntInfoAgencyName;
            }
        }
    }

    internal sealed partial class AntInfoFile
    {
        /// <summary>
        /// File name and size of an ANTINFO file, for display before import.
        /// </summary>
        public static Dictionary<string, string> GetPreview(FileInfo fileInfo)
        {
            var fileDetails = new Dictionary<string, string>();
            fileDetails.Add("FileDetailKey_FileName", fileInfo.Name);
            fileDetails.Add("FileDetailKey_Size", FileSizeConverter.ToDisplayString(fileInfo.Length));
            return fileDetails;
        }
    }
}

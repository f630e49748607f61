namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    using System;
    using System.IO;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Windows.Controls.Telerik;

    /// <summary>
    /// The constructors of <see cref="FileViewModel"/>, as the directory listing and the import
    /// manager call them. The file is only described here; its importer is checked lazily.
    /// </summary>
    public sealed partial class FileViewModel
    {
        public FileViewModel(FileInfo fileInfo, IDataConnector overriddingConnector, string subDirectoryName, IImporterSource importerSource)
            : this(fileInfo, overriddingConnector, subDirectoryName, importerSource, null)
        {
        }

        public FileViewModel(FileInfo fileInfo, IDataConnector overriddingConnector, string subDirectoryName, IImporterSource importerSource, IFileSortingSource fileSortingSource)
            : base(fileSortingSource, false, "File")
        {
            this.fileInfo = fileInfo ?? throw new ArgumentNullException(nameof(fileInfo));
            this.overriddingConnector = overriddingConnector;
            this.subDirectoryName = subDirectoryName;
            this.importerSource = importerSource;
            this.name = fileInfo.Name;
        }
    }
}

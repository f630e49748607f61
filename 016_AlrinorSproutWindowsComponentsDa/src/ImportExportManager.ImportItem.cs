using System;
using System.Collections.Generic;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Windows.Components.Data.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Data
{
    public sealed partial class ImportExportManager
    {
        /// <summary>
        /// The constructor of an import item: one importer with its first file and progress row;
        /// further files of a batch importer are added with Add.
        /// </summary>
        private sealed partial class ImportItem
        {
            internal ImportItem(IDataImport dataImport, string filename, ProgressFileViewModel progressFileViewModel)
            {
                this.dataImport = dataImport ?? throw new ArgumentNullException(nameof(dataImport));
                this.filenames = new List<string>();
                this.progressFileViewModels = new List<ProgressFileViewModel>();
                this.Add(filename, progressFileViewModel);
            }
        }
    }
}

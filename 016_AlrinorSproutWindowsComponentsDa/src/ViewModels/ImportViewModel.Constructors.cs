using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Data.Properties;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    /// <summary>
    /// The main constructor of the import dialog, as <see cref="ImportExportManager"/> calls it: the
    /// importers to offer and the function that imports the selected files with the chosen options.
    /// </summary>
    public sealed partial class ImportViewModel
    {
        internal ImportViewModel(
            IImporterSource importerSource,
            Func<List<FileSystemItemViewModel>, IDataOptions, ProgressViewModel, GeneralImportOptionsViewModel, Task<DataImportResult>> importFunction)
            : base(GetCustomizer())
        {
            this.importerSource = importerSource ?? throw new ArgumentNullException(nameof(importerSource));
            this.importFunction = importFunction ?? throw new ArgumentNullException(nameof(importFunction));

            // The import context is the open project's, built on first use (as the import itself does).
            this.context = new Lazy<DataContext>(() => DataContextFactory.FromProject(
                (ProjectPerspective)Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IDocumentContextManager>().Value.GetProjectDocumentContext().Perspective));

            this.currentDirectoryController = new CurrentDirectoryController(importerSource, this);
            this.currentDirectoryController.FileSystemsItemsLoaded += this.OnFileSystemsItemsLoaded;
            this.currentDirectoryController.IsInIncludeSubdirectoyModeChanged += this.OnIsInIncludeSubdirectoyModeChanged;

            // No option templates ship with the part: every importer gets the default (none).
            this.importOptionDictionary = new ResourceDictionary();
            this.allTypeDisplayName = Resources.AllSupportedTypes;
            this.showOptions = true;
        }
    }
}

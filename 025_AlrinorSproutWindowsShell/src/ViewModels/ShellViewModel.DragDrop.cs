using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Windows.Components.Data;

namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
    /// <summary>The file checks behind the shell's drag-over answer (DragOver).</summary>
    public sealed partial class ShellViewModel
    {
        /// <summary>The dragged files that the import/export manager can import.</summary>
        static List<String> GetSupportedFiles(IEnumerable<String> files)
        {
            return files.Where(ImportExportManager.DefaultInstance.CanImport).ToList();
        }

        /// <summary>A drop is offered when at least one supported file is dragged.</summary>
        static Boolean CanExecuteFileDrop(ICollection<String> supportedFiles)
        {
            return supportedFiles.Count > 0;
        }
    }
}

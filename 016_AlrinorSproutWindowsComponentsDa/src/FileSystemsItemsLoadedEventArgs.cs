using System;
using System.Collections.Generic;
using Caliburn.Micro;
using Alrinor.Sprout.Windows.Components.Data.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Data
{
    /// <summary>
    ///     Event arguments for the <see cref="WpdServiceLocate.LoadExistingItemsForSpecialDirsCompleted" /> delegate.
    /// </summary>
    internal sealed class FileSystemsItemsLoadedEventArgs : EventArgs
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="FileSystemsItemsLoadedEventArgs" /> class.
        /// </summary>
        public FileSystemsItemsLoadedEventArgs(IList<FileSystemItemViewModel> fileSystemItemViewModels)
        {
            // The list is stored as given, with no copy and no null check. Callers see any later
            // change the sender makes to that list, and the setter lets a handler replace it.
            this.FileSystemItemViewModels = fileSystemItemViewModels;
        }

        /// <summary>
        ///     Gets or sets the file system <see cref="PropertyChangedBase" /> view model objects.
        /// </summary>
        /// <value>The file system <see cref="PropertyChangedBase" /> view model object.</value>
        public IList<FileSystemItemViewModel> FileSystemItemViewModels { get; set; }
    }
}

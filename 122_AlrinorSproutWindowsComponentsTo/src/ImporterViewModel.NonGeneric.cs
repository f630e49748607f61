using System;
using System.Collections.Generic;

using Alrinor.Sprout.Data;

namespace Alrinor.Sprout.Windows.Components.Tools
{
    /// <summary>
    /// View model for a file importer.
    /// </summary>
    internal sealed class ImporterViewModel : ImporterBaseViewModel
    {
        #region Fields
        /// <summary>
        /// Action used to import the specified file.
        /// </summary>
        private readonly Action<string> importAction;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ImporterViewModel"/> class.
        /// </summary>
        /// <param name="importerDisplayName">
        /// Name of the importer to display.
        /// </param>
        /// <param name="importerName">
        /// Name of importer as defined by DOM.
        /// </param>
        /// <param name="fileTypes">
        /// The file types.
        /// </param>
        /// <param name="importAction">
        /// The method used to import the specified file.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="importerDisplayName"/> is null or empty.
        /// 
        /// or
        /// 
        /// <paramref name="importerName"/> is null or empty.
        /// 
        /// or
        /// 
        /// <paramref name="fileTypes"/> is null.
        /// </exception>
        public ImporterViewModel(string importerDisplayName, string importerName, IEnumerable<SupportedFileType> fileTypes, Action<string> importAction)
            : base(importerDisplayName, importerName, fileTypes)
        {
            // The import action is not checked for null, unlike the arguments passed to the base
            // constructor, so ImportAction can return null.
            this.importAction = importAction;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the import action.
        /// </summary>
        /// <value>
        /// The import action.
        /// </value>
        public Action<string> ImportAction
        {
            // The action receives the path of the file to import. This class differs from the
            // generic version only in taking no second argument.
            get
            {
                return this.importAction;
            }
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;

using Alrinor.Sprout.Data;

namespace Alrinor.Sprout.Windows.Components.Tools
{
    /// <summary>
    /// View model for a file importer.
    /// </summary>
    /// <typeparam name="T">The type of the document.</typeparam>
    internal sealed class ImporterViewModel<T> : ImporterBaseViewModel
    {
        #region Fields

        /// <summary>
        /// Action used to import the specified file.
        /// </summary>
        private readonly Action<string, T> importAction; 
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ImporterViewModel&lt;T&gt;"/> class.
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
        public ImporterViewModel(string importerDisplayName, string importerName, IEnumerable<SupportedFileType> fileTypes, Action<string, T> importAction)
            : base(importerDisplayName, importerName, fileTypes)
        {
            // The import action is not checked for null, so callers of ImportAction must handle a
            // null value.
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
        public Action<string, T> ImportAction
        {
            // The action takes the file path and a value of type T. The base class has already
            // validated the names and file types by the time this is stored.
            get
            {
                return this.importAction;
            }
        } 
        #endregion
    }
}

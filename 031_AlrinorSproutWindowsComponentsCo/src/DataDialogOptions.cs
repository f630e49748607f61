using System.Collections.Generic;
using Alrinor.Sprout.Data;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    /// <summary>
    /// Encapsulates a set of options for the opening or saving data.
    /// </summary>
    public sealed class DataDialogOptions
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets whether an audit log entry shall be created on export
        /// </summary>
        public bool CreateExportAuditLogEntry { get; set; }

        /// <summary>
        /// Gets or sets the available <see cref="IDataConnector"/>s
        /// </summary>
        public ICollection<IDataConnector> DataConnectors { get; set; }

        /// <summary>
        /// Gets or sets the default filename
        /// </summary>
        public string DefaultFileName { get; set; }

        /// <summary>
        /// Gets or sets whether non-generic services shall be hidden from the services selection
        /// </summary>
        public bool HideNonGenericServices { get; set; }

        /// <summary>
        /// Gets or sets the initial directory
        /// </summary>
        public string InitialDirectory { get; set; }

        /// <summary>
        /// Gets or sets the window header for the dialog.
        /// </summary>
        public string WindowHeader { get; set; }
        #endregion
    }
}

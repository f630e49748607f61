using System.Collections.Generic;
using Alrinor.Sprout.Data;

namespace Alrinor.Sprout.Windows.Components.Data
{
    /// <summary>
    ///     Caliburn conforming data result for the <see cref="DataImportViewModel" />.
    /// </summary>
    internal sealed class DataImportResult
    {
        /// <summary>
        ///     Gets or sets the list of empty import results.
        /// </summary>
        /// <value> The list of empty import results.</value>
        public IList<ImportResult> EmptyImportResults { get; set; }

        /// <summary>
        ///     Gets or sets the list of invalid import results.
        /// </summary>
        /// <value> The list of invalid import results.</value>
        public IList<ImportResult> InvalidImportResults { get; set; }

        /// <summary>
        ///     Gets or sets the list of valid import results.
        /// </summary>
        /// <value> The list of valid import results.</value>
        public IList<ImportResult> ValidImportResults { get; set; }
    }
}

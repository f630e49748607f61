namespace Alrinor.Sprout.Core.Modularity
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition.Primitives;
    using System.Linq;

    /// <inheritdoc />
    public class MetadataFilter : IMetadataFilter
    {
        #region Fields

        /// <summary>
        /// The filter used to evaluate whether to use an export or not.
        /// </summary>
        private readonly Func<Export, bool> filterFunction;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of <see cref="MetadataFilter"/>.
        /// </summary>
        /// <param name="filterFunction">The felection function.</param>
        public MetadataFilter(Func<Export, bool> filterFunction)
        {
            // Stored without a null check; a null function only fails later, when the filtered
            // sequence is enumerated.
            this.filterFunction = filterFunction;
        }

        #endregion

        #region Methods

        /// <inheritdoc />
        public IEnumerable<Export> GetFiltered(IEnumerable<Export> exports)
        {
            // Deferred: the filter function runs only as the result is enumerated, and again on
            // each enumeration.
            return exports.Where(this.filterFunction);
        }
        #endregion
    }
}

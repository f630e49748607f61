namespace Alrinor.Sprout.Core.Modularity
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition.Primitives;
    using System.Linq.Expressions;

    /// <summary>
    /// Represents an <see cref="ImportDefinition"/> with  metadata filters.
    /// </summary>
    internal sealed class SproutImportDefinition : ImportDefinition
    {
        #region Fields

        /// <summary>
        /// Stays null until the Filters property is set; the constructor never assigns it, so
        /// readers must allow for null.
        /// </summary>
        private IEnumerable<IMetadataFilter> filters;

        #endregion

        #region Constructor, Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SproutImportDefinition"/> class.
        /// </summary>
        /// <param name="constraint">The constraint.</param>
        /// <param name="contractName">The display name.</param>
        /// <param name="cardinality">The cardinality.</param>
        /// <param name="isRecomposable">if set to <c>true</c> [is recomposable].</param>
        /// <param name="isPrerequisite">if set to <c>true</c> [is prerequisite].</param>
        public SproutImportDefinition(
            Expression<Func<ExportDefinition, bool>> constraint,
            string contractName,
            ImportCardinality cardinality,
            bool isRecomposable,
            bool isPrerequisite)
            : base(constraint, contractName, cardinality, isRecomposable, isPrerequisite)
        {
        }

        #endregion

        #region Properties


        /// <summary>
        /// Metadata filters for this import, each narrowing a sequence of exports. The base
        /// constraint is fixed at construction, while these filters can be set later.
        /// </summary>
        public IEnumerable<IMetadataFilter> Filters
        {
            get { return this.filters; }
            // Keeps the caller's sequence as given, so a lazily built sequence is evaluated again
            // on each read.
            set { this.filters = value; }
        }
        #endregion
    }
}

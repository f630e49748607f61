#region

using System;
using Alrinor.Sprout.Data;

#endregion

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    /// <summary>
    ///     Provides a presentation model for a <see cref="IDataImport" />.
    /// </summary>
    public sealed class ImporterViewModel
    {
        private readonly IDataImport importer;

        /// <summary>
        ///     Initializes a new instance of the <see cref="ImporterViewModel" /> class.
        /// </summary>
        /// <param name="importer">The <see cref="IDataImport" /> the new instance presents.</param>
        public ImporterViewModel(IDataImport importer)
        {
            // The importer is required because every property of this instance reads from it.
            if (importer == null)
                throw new ArgumentNullException("importer");

            // The reference never changes after construction, so Importer and Name always describe
            // the same importer.
            this.importer = importer;
        }

        /// <summary>
        ///     Gets a value indicating whether this instance is cacheable.
        /// </summary>
        /// <value><c>true</c> if this instance is cacheable; otherwise, <c>false</c>.</value>
        /// <remarks>Pseudo-connectors can not be cached.</remarks>
        public bool IsCacheable
        {
            get
            {
                // Container importers report false here; every other importer is cacheable.
                return !(Importer is IDataImportContainer);
            }
        }

        /// <summary>
        ///     Gets the importer the instance presents.
        /// </summary>
        /// <value>The importer the instance presents.</value>
        public IDataImport Importer
        {
            get
            {
                return importer;
            }
        }

        /// <summary>
        ///     Gets the name of the importer the instance presents.
        /// </summary>
        /// <value>The importer's name.</value>
        public string Name
        {
            get
            {
                return Importer.Name;
            }
        }
    }
}

namespace Alrinor.Sprout.Core.Modularity
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition.Hosting;
    using System.ComponentModel.Composition.Primitives;
    using System.Linq;

    /// <summary>
    /// Defines the <see cref="RemoteCatalog" />.
    /// </summary>
    public class RemoteCatalog : ComposablePartCatalog, INotifyComposablePartCatalogChanged
    {
        /// <summary>
        /// Defines the parts.
        /// </summary>
        private readonly List<ComposablePartDefinition> parts;

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteCatalog"/> class.
        /// </summary>
        public RemoteCatalog()
        {
            this.parts = new List<ComposablePartDefinition>();
        }

        /// <summary>
        /// The Changed.
        /// </summary>
        public event EventHandler<ComposablePartCatalogChangeEventArgs> Changed;

        /// <summary>
        /// The Changing.
        /// </summary>
        public event EventHandler<ComposablePartCatalogChangeEventArgs> Changing;

        /// <summary>
        /// Gets the Parts.
        /// </summary>
        public override IQueryable<ComposablePartDefinition> Parts => this.parts.AsQueryable();

        /// <summary>
        /// The AddParts.
        /// </summary>
        /// <param name="partsToAdd">The partsToAdd<see cref="IEnumerable{ComposablePartDefinition}"/>.</param>
        internal void AddParts(IEnumerable<ComposablePartDefinition> partsToAdd)
        {
            // Copied once so both notices and the stored list hold exactly the same items.
            var addedParts = partsToAdd.ToList();

            // Changing is raised before the list is modified, so listeners still see the old
            // contents of Parts.
            this.OnChanging(new ComposablePartCatalogChangeEventArgs(addedParts, Enumerable.Empty<ComposablePartDefinition>(), null));

            // Duplicates are not filtered; registering the same definition twice stores it twice.
            this.parts.AddRange(addedParts);

            this.OnChanged(new ComposablePartCatalogChangeEventArgs(addedParts, Enumerable.Empty<ComposablePartDefinition>(), null));
        }

        /// <summary>
        /// The RemoveParts.
        /// </summary>
        /// <param name="partsToRemove">The partsToRemove<see cref="IEnumerable{ComposablePartDefinition}"/>.</param>
        internal void RemoveParts(IEnumerable<ComposablePartDefinition> partsToRemove)
        {
            var removedParts = partsToRemove.ToList();

            // The removal notice carries the requested items as given, including any that are not
            // in the catalog.
            this.OnChanging(new ComposablePartCatalogChangeEventArgs(Enumerable.Empty<ComposablePartDefinition>(), removedParts, null));

            // RemoveAll drops every stored copy of a listed definition, so a part added twice is
            // removed in one call.
            this.parts.RemoveAll(removedParts.Contains);

            // Changed follows the mutation, so listeners see Parts without the removed items.
            this.OnChanged(new ComposablePartCatalogChangeEventArgs(Enumerable.Empty<ComposablePartDefinition>(), removedParts, null));
        }

        /// <summary>
        /// The OnChanged.
        /// </summary>
        /// <param name="e">The e<see cref="ComposablePartCatalogChangeEventArgs"/>.</param>
        private void OnChanged(ComposablePartCatalogChangeEventArgs e)
        {
            // Copying the delegate avoids a null call if the last handler is removed concurrently.
            var evt = this.Changed;

            if (evt != null)
            {
                evt(this, e);
            }
        }

        /// <summary>
        /// The OnChanging.
        /// </summary>
        /// <param name="e">The e<see cref="ComposablePartCatalogChangeEventArgs"/>.</param>
        private void OnChanging(ComposablePartCatalogChangeEventArgs e)
        {
            var evt = this.Changing;

            if (evt != null)
            {
                evt(this, e);
            }
        }
    }
}

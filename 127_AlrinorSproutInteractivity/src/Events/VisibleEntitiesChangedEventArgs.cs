using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Interactivity.Events
{
    /// <summary>
    ///  Event args that hold a list of entities that are about to get hidden, and/or a list of
    ///  entities that are about to get shown.
    /// </summary>
    public sealed class VisibleEntitiesChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="shownEntities">list of entities that are about to get shown.</param>
        /// <param name="hiddenEntities">list of entities that are about to get hidden.</param>
        public VisibleEntitiesChangedEventArgs(IEnumerable<IDomainObjectReference> shownEntities,
                                               IEnumerable<IDomainObjectReference> hiddenEntities)
        {            
            // Both sequences are kept as passed, not copied, so either may be lazy and be
            // enumerated later; null is not rejected.
            this.ShownEntities = shownEntities;
            this.HiddenEntities = hiddenEntities;
        }

        /// <summary>
        /// Gets the list of entities that are about to get hidden.
        /// </summary>
        public IEnumerable<IDomainObjectReference> HiddenEntities
        {
            // Either list may be empty when only entities are shown or only hidden.
            get;
            private set;
        }

        /// <summary>
        /// Gets the list of entities that are about to get shown.
        /// </summary>
        public IEnumerable<IDomainObjectReference> ShownEntities
        {
            get;
            private set;
        }
    }
}

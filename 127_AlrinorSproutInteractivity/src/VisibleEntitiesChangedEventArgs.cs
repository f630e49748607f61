using Alrinor.Sprout.Model;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// Provides information about the shown an hidden entities.
    /// </summary>
    public sealed class VisibleEntitiesChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Both setters are private, so the sets are fixed once the constructor has run.
        /// </summary>
        private IEnumerable<IObjectReference> hiddenEntities;
        private IEnumerable<IObjectReference> shownEntities;

        /// <summary>
        /// Initializes a new instance of the <see cref="VisibleEntitiesChangedEventArgs"/> class.
        /// </summary>
        /// <param name="shownEntities">The shown entities.</param>
        /// <param name="hiddenEntities">The hidden entities.</param>
        public VisibleEntitiesChangedEventArgs(IEnumerable<IObjectReference> shownEntities,
                                               IEnumerable<IObjectReference> hiddenEntities)
        {
            // The sequences are stored as given, with no copy, null check or enumeration, so a
            // lazy query is evaluated each time a listener enumerates it.
            ShownEntities = shownEntities;
            HiddenEntities = hiddenEntities;
        }

        /// <summary>
        /// Gets the hidden entities.
        /// </summary>
        /// <value>The hidden entities.</value>
        public IEnumerable<IObjectReference> HiddenEntities
        {
            // May be null when the caller passed null; listeners should check before enumerating.
            get { return hiddenEntities; }
            private set { hiddenEntities = value; }
        }

        /// <summary>
        /// Gets the shown entities.
        /// </summary>
        /// <value>The shown entities.</value>
        public IEnumerable<IObjectReference> ShownEntities
        {
            get { return shownEntities; }
            private set { shownEntities = value; }
        }
    }
}

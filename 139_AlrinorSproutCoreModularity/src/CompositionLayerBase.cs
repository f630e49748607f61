/*
 * Base for the composition layers: each subclass reports its layer and receives module imports in
 * Modules, and once MEF has satisfied the imports, OnImportsSatisfied passes that on as the
 * ImportsSatisfied event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Alrinor.Sprout.Core.Modularity
{
    internal abstract class CompositionLayerBase : IPartImportsSatisfiedNotification
    {
        public event EventHandler<EventArgs> ImportsSatisfied;

        public abstract CompositionLayer CompositionLayer { get; }

        public abstract IEnumerable<Lazy<ISproutModule, ISproutModuleMetadata>> Modules { get; protected set; }

        public void OnImportsSatisfied()
        {
            // The handler is copied to a local first, so a subscriber that unsubscribes between
            // the check and the call cannot cause a null invocation.
            EventHandler<EventArgs> importsSatisfied = this.ImportsSatisfied;
            if (importsSatisfied != null)
            {
                importsSatisfied(this, null);
            }
        }
    }
}

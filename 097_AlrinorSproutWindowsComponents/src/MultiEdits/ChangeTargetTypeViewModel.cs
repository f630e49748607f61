/*
 * Holds the reflectors taken from the document's query cache and one selected reflector, and
 * raises a change notification whenever the selection changes. The list is built once, in the
 * constructor.
 */
namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal sealed class ChangeTargetTypeViewModel : ChangeScreen
    {
        private ITPSReflector selectedReflector;
        private readonly List<ITPSReflector> reflectors;

        public ChangeTargetTypeViewModel(IDocumentContext documentContext)
        {
            if (documentContext == null)
                throw new ArgumentNullException(nameof(documentContext));

            // ToList copies the mapped sequence once, so later changes to the cache's sequence do
            // not show up in this list.
            this.reflectors =
                documentContext.QueryCache.TPSReflectors.Select(
                    Alrinor.Sprout.Dom.Windows.EntityViewModel.TryBoxEntityAware<ITPSReflector>).ToList();
        }

        public List<ITPSReflector> Reflectors
        {
            get { return this.reflectors; }
        }

        public ITPSReflector SelectedReflector
        {
            get { return this.selectedReflector; }
            set
            {
                // This is the static object.Equals, so two nulls count as equal, and setting the
                // current value again raises no notification.
                if (Equals(value, this.selectedReflector)) return;
                this.selectedReflector = value;
                this.NotifyOfPropertyChange(nameof(this.SelectedReflector));
            }
        }
    }
}

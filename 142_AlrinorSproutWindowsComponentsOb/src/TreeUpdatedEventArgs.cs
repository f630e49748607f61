/*
 * Internal event data that carries a DomainItemViewModelContext. No constructor takes the context,
 * so it is assigned through the settable Context property.
 */
using System;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector
{
    internal sealed class TreeUpdatedEventArgs : EventArgs
    {
        private DomainItemViewModelContext context;

        public DomainItemViewModelContext Context
        {
            get
            {
                return this.context;
            }
            set
            {
                this.context = value;
            }
        }
    }
}

/*
 * Event data listing the types reported as changed on a refresh. The constructor throws on null
 * and copies the input into a HashSet, so duplicate types collapse to one entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector
{
    public sealed partial class TreeBuilderRefreshEventArgs : EventArgs
    {
        private readonly HashSet<Type> changedTypes;

        public TreeBuilderRefreshEventArgs(IEnumerable<Type> changedTypes)
        {
            if (changedTypes == null)
            {
                throw new ArgumentNullException(nameof(changedTypes));
            }

            this.changedTypes = changedTypes.ToHashSet();
        }

        public HashSet<Type> ChangedTypes => changedTypes;

    }
}

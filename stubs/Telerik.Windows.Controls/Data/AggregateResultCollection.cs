// Stands in for Telerik.Windows.Data.AggregateResultCollection of Telerik UI for WPF: the results of a grid's aggregate functions, announcing each change before it is made.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Telerik.Windows.Data
{
    public class AggregateResultCollection : Collection<AggregateResult>
    {
        public event EventHandler<CollectionChangingEventArgs> CollectionChanging;

        /// <summary>
        /// Replaces the results, unless a CollectionChanging handler cancels. Handlers see the new results in the collection.
        /// </summary>
        public void Reset(IEnumerable<AggregateResult> results)
        {
            var old = new List<AggregateResult>(this);
            this.Items.Clear();
            foreach (var result in results)
            {
                this.Items.Add(result);
            }

            var args = new CollectionChangingEventArgs();
            this.CollectionChanging?.Invoke(this, args);
            if (args.Cancel)
            {
                this.Items.Clear();
                foreach (var result in old)
                {
                    this.Items.Add(result);
                }
            }
        }
    }
}

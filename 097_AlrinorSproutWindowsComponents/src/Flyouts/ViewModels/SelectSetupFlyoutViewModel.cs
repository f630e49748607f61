namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Contracts;
    using Dom.Cache;
    using Dom.Tps;
    using Alrinor.Sprout.Model;

    /// <summary>
    /// ViewModel for simple selecting a setup next to record for a measurement. It'll use a <see cref="ITPSInstrumentSetup"/> too.
    /// </summary>
    public sealed class SelectSetupFlyoutViewModel : ItemSelectionFlyoutViewModelBase
    {
        private IDocumentContext documentContext;
        private Func<ITPSInstrumentSetup, bool> tpsInstrumentSetupFilter;

        /// <summary>
        /// Create a new instance of the <see cref="SelectSetupFlyoutViewModel"/> class.
        /// </summary>
        /// <param name="documentContext">The document context object.</param>
        public SelectSetupFlyoutViewModel(IDocumentContext documentContext)
            : this(documentContext, null)
        {
        }

        /// <summary>
        /// Create a new instance of the <see cref="SelectSetupFlyoutViewModel"/> class.
        /// </summary>
        /// <param name="documentContext">The document context object.</param>
        /// <param name="tpsInstrumentSetupFilter">The tps instrument setup filter function. A collection of passing ITPSInstrumentSetup is returned.</param>
        public SelectSetupFlyoutViewModel(IDocumentContext documentContext, Func<ITPSInstrumentSetup, bool> tpsInstrumentSetupFilter)
        {
            this.documentContext = documentContext;
            this.TPSInstrumentSetupFilter = tpsInstrumentSetupFilter;
        }

        /// <summary>
        /// Gets or sets the document context.
        /// </summary>
        public IDocumentContext DocumentContext
        {
            get
            {
                return this.documentContext;
            }

            set
            {
                // No change notification is raised when the same context is set again, and the
                // items are not reloaded for a new context.
                if (!Equals(this.documentContext, value))
                {
                    this.documentContext = value;

                    this.NotifyOfPropertyChange(() => this.DocumentContext);
                }
            }
        }

        /// <summary>
        /// Gets the selected setup
        /// </summary>
        public ITPSInstrumentSetup SelectedSetup
        {
            get
            {
                // The type check makes the result null for an entity that is not a setup instead
                // of throwing a cast exception.
                if (this.SelectedItem != null && this.SelectedItem.Entity is ITPSInstrumentSetup)
                {
                    return (ITPSInstrumentSetup)this.SelectedItem.Entity;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets or Sets the tpsInstrument  setup filter.
        /// </summary>
        public Func<ITPSInstrumentSetup, bool> TPSInstrumentSetupFilter
        {
            set
            {
                // Setting the same delegate again does nothing. A new delegate reloads the items,
                // and null removes the filter.
                if (this.tpsInstrumentSetupFilter != value)
                {
                    this.tpsInstrumentSetupFilter = value;
                    this.InvalidateItems();
                }
            }

            get
            {
                return this.tpsInstrumentSetupFilter;
            }
        }

        /// <summary>
        /// Invalidate the filter.
        /// </summary>
        public void ClearFilter()
        {
            // This guard stops a reload when no filter is set.
            if (this.TPSInstrumentSetupFilter != null)
            {
                this.TPSInstrumentSetupFilter = null;
            }
        }

        /// <summary>
        /// Load the target items.
        /// </summary>
        protected override void LoadItems()
        {
            var items = new List<FlyoutTreeItem>();

            // Setups come from the query cache of the given document context, so a null context
            // throws here when items load.
            IEnumerable<TPSInstrumentSetup> tpsInstrumentSetups = this.documentContext.QueryCache.TPSInstrumentSetups;

            if (this.TPSInstrumentSetupFilter != null)
            {
                // The filter is read again for each setup while the sequence is enumerated, not
                // when this line runs.
                tpsInstrumentSetups = tpsInstrumentSetups.Where(tp => this.TPSInstrumentSetupFilter(tp));
            }
            
            // Setups are listed oldest first. OrderBy is a stable sort, so setups with the same
            // DateTime keep their cache order.
            using (var enumerator = tpsInstrumentSetups.OrderBy(i => i.DateTime).GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var item = enumerator.Current;
                    items.Add(new FlyoutTreeItem(item));
                }
            }
   
            // AllItems is replaced with the full list once it is built, and an empty list is
            // assigned when no setup passes the filter.
            this.AllItems = items;
        }
    }
}

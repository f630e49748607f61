/*
 * Builds the choice list for a flyout that picks an alignment or string line from the document's
 * query cache. LoadItems merges both collections, applies the optional filter, sorts, and
 * preselects an item. Setting AlignmentFilter asks the base class to invalidate the items. Setting
 * Alignment only raises a change notification, so it affects preselection only when items next
 * load.
 */
namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Utility.Comparer;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Workspace;

    public sealed class SelectAlignmentFlyoutViewModel : ItemSelectionFlyoutViewModelBase
    {
        private readonly IDocumentContext documentContext;

        private Func<IAlignment, bool> alignmentFilter;

        private IAlignment initializeAlignment;

        public SelectAlignmentFlyoutViewModel(IDocumentContext documentContext)
            : this(documentContext, null)
        {
        }

        public SelectAlignmentFlyoutViewModel(IDocumentContext documentContext, Func<IAlignment, bool> alignmentFilter)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException("documentContext");
            }

            this.documentContext = documentContext;
            // Assigned through the property so a non-null filter invalidates the items; a null
            // filter leaves the field unchanged and invalidates nothing.
            this.AlignmentFilter = alignmentFilter;
        }

        public IAlignment Alignment
        {
            get => this.initializeAlignment;

            set
            {
                if (this.initializeAlignment != value)
                {
                    this.initializeAlignment = value;
                    this.NotifyOfPropertyChange(() => this.Alignment);
                }
            }
        }

        public Func<IAlignment, bool> AlignmentFilter
        {
            get => this.alignmentFilter;

            set
            {
                if (this.alignmentFilter != value)
                {
                    this.alignmentFilter = value;
                    this.InvalidateItems();
                }
            }
        }

        public IDocumentContext DocumentContext => this.documentContext;

        /// <summary>
        /// Null when nothing is selected or the selected entity is not an IAlignment.
        /// </summary>
        public IAlignment SelectedAlignment => (this.SelectedItem?.Entity as IAlignment);

        /// <summary>
        /// The returned filter keeps only entries whose Vertical is null.
        /// </summary>
        public static Func<IAlignment, bool> CreateAlignmentFilter()
            => alignment => alignment.Vertical == null;

        public void ClearFilter()
        {
            this.AlignmentFilter = null;
        }

        public void OnCancel(object o)
        {
        }

        public void OnOk(object o)
        {
        }

        protected override void LoadItems()
        {
            List<FlyoutTreeItem> items = new List<FlyoutTreeItem>();

            List<Alignment> allAlignments = this.documentContext.QueryCache.Alignments.ToList();
            // String lines join the same list, so the filter and sort below treat them like
            // alignments.
            allAlignments.AddRange(this.documentContext.QueryCache.StringLines);

            if (this.AlignmentFilter != null)
            {
                allAlignments = allAlignments.Where(alignment => this.AlignmentFilter(alignment)).ToList();
            }

            // Entries for which IsAlignment is true sort first, then labels sort in natural order;
            // for example alignments "A10" and "A2" plus string line "S1" give A2, A10, S1.
            foreach (Alignment alignment in
                        allAlignments.OrderByDescending(a => a.IsAlignment()).ThenBy(m => m.Representation().Label, NaturalStringComparer.DefaultInstance))
            {
                items.Add(new FlyoutTreeItem(alignment));
            }

            this.AllItems = items;

            // With no items, SelectedItem keeps whatever value it already had.
            if (items.Count == 0)
            {
                return;
            }

            if (this.initializeAlignment == null)
            {
                this.SelectedItem = this.AllItems.FirstOrDefault();
            }
            else
            {
                // Matching uses AlignmentMetadata.AreEqual rather than reference identity; if
                // nothing matches, FirstOrDefault leaves SelectedItem null.
                this.SelectedItem =
                    this.AllItems.FirstOrDefault(item => item.Entity is Alignment && AlignmentMetadata.AreEqual(item.Entity as IAlignment, this.initializeAlignment));
            }
        }
    }
}

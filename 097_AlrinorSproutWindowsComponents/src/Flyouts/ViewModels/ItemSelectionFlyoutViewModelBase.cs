using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    /// <summary>
    /// Base for flyouts whose items are loaded in the background by LoadItems and then narrowed by
    /// SearchText through ApplySearch.
    /// </summary>
    public abstract class ItemSelectionFlyoutViewModelBase : Screen, IFlyoutViewModel
    {
        #region Private fields

        /// <summary>
        /// Static empty list for performance reasons (as it is only declared once)
        /// </summary>
        private static readonly List<FlyoutTreeItem> EmptyItemList = new List<FlyoutTreeItem>();
        private List<FlyoutTreeItem> items;
        private string searchText;
        private FlyoutTreeItem selectedItem;
        private List<FlyoutTreeItem> allItems;

        #endregion

        #region Constructor

        protected ItemSelectionFlyoutViewModelBase()
        {
            SearchText = string.Empty;
        }

        #endregion

        #region Public properties

        /// <summary>A search text to limit the items shown.</summary>
        public string SearchText
        {
            get { return searchText; }
            set
            {
                if (searchText != value)
                {
                    searchText = value;
                    NotifyOfPropertyChange(() => SearchText);
                }
            }
        }

        /// <summary>The selected item.</summary>
        public FlyoutTreeItem SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (value != selectedItem)
                {
                    selectedItem = value;
                    NotifyOfPropertyChange(() => SelectedItem);
                }
            }
        }

        /// <summary>The items which matches the <see cref="SearchText" /> filter, and are to be shown.</summary>
        public List<FlyoutTreeItem> VisibleItems
        {
            // Shows nothing while inactive or before the first load finishes, so the view never
            // binds to null.
            get { return IsActive && items != null ? items : EmptyItemList; }
        }

        #endregion

        #region Protected properties

        /// <summary>The list of all items.</summary>
        protected List<FlyoutTreeItem> AllItems
        {
            get { return allItems; }
            set { allItems = value; }
        }

        #endregion

        #region Public methods

        /// <summary>Creates the list of items to show, based on the search string.</summary>
        public virtual void ApplySearch()
        {
            // Before LoadItems has set AllItems there is nothing to filter, so VisibleItems keeps
            // its previous contents.
            if (AllItems != null)
            {
                //filter based on search text
                items = !string.IsNullOrEmpty(SearchText)
                          ? AllItems.Where(a => a.NameForFiltering.ToLowerInvariant().Contains(SearchText.ToLowerInvariant())).ToList()
                          : AllItems;
                // VisibleItems has no setter of its own, so the view only refreshes when it is
                // told here.
                NotifyOfPropertyChange(() => VisibleItems);
            }
        }

        /// <summary>Called when the Cancel button is selected.</summary>
        public virtual void OnCancel()
        {
            SearchText = string.Empty;
            SelectedItem = null;
        }

        /// <summary>Called when the OK button is selected.</summary>
        public virtual void OnOk()
        {
            //no action
        }

        #endregion

        #region ViewModelBase overrides

        /// <summary>Reloads the items if active, otherwise discards the shown items.</summary>
        protected virtual void InvalidateItems()
        {
            if (IsActive)
            {
                ReloadItems();
            }
            else
            {
                // When inactive, the shown items are discarded instead of reloaded; OnActivate
                // loads them again.
                items = null;
            }
        }

        protected override void OnActivate()
        {
            base.OnActivate();

            // Every activation reloads, so items changed while the flyout was closed are picked
            // up.
            ReloadItems();
        }

        #endregion

        #region Private methods

        /// <summary>Reloads the items.</summary>
        protected void ReloadItems()
        {
            // LoadItems runs on a thread-pool thread, so implementations must not touch UI-bound
            // state directly.
            Task loadTask = Task.Factory.StartNew(LoadItems);
            // The filter runs only after a successful load, so a failed load never filters a
            // half-set AllItems.
            loadTask.ContinueWith(task => ApplySearch(), TaskContinuationOptions.OnlyOnRanToCompletion);
            // Any load exception is passed to error logging rather than left unobserved on the
            // task.
            loadTask.ContinueWithErrorLogging();
        }

        /// <summary>Loads all items and sets <see cref="AllItems" /></summary>
        protected abstract void LoadItems();

        #endregion
    }
}

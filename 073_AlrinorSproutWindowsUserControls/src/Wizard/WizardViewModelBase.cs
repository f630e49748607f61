/*
 * Runs a multi-page wizard as a Caliburn.Micro conductor with one active page. On first
 * activation, the pages from GetPages are loaded into Items, their summaries are captured, and
 * their property changes are watched. The first page is then activated. Navigation goes through
 * SetCurrentIndex, which activates the target page, stores its index, recomputes which of Back,
 * Next and Finish are enabled, and raises change notifications. The button list for each page is
 * built once and cached, merging the standard buttons with page-specific ones ordered by Position.
 * Subclasses supply the pages and may override how hidden pages are skipped.
 */
namespace Alrinor.Sprout.Windows.UserControls.Wizard
{
    using Caliburn.Micro;
    using Alrinor.Sprout.Windows.UserControls.Properties;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;

    public abstract class WizardViewModelBase : Conductor<WizardPageViewModelBase>.Collection.OneActive
    {
        /// <summary>
        /// Sorted button list per page, filled lazily by Buttons and never cleared, so a page's
        /// buttons are fixed the first time they are read.
        /// </summary>
        private readonly Dictionary<WizardPageViewModelBase, ReadOnlyCollection<WizardButtonViewModel>> buttons = new Dictionary<WizardPageViewModelBase, ReadOnlyCollection<WizardButtonViewModel>>();
        private readonly WizardButtonViewModel cancelButton;
        private readonly WizardButtonViewModel finishButton;
        private readonly WizardButtonViewModel goBackButton;
        private readonly WizardButtonViewModel goNextButton;
        private int currentIndex;
        private WizardInformationAreaViewModel informationAreaViewModel;
        private bool isIndexSelectable;
        private bool pagesLoaded;
        private ReadOnlyCollection<WizardPageSummaryViewModel> pageSummaries;

        protected WizardViewModelBase()
        {
            // The last argument is the sort position used by Buttons: Back 2, Next 10, Finish 20,
            // Cancel 9999. Cancel sorts last, and page buttons can slot between these by their own
            // positions.
            this.cancelButton = new WizardButtonViewModel(Resources.Wizard_Cancel, "Cancel", true, this.Cancel, 9999);
            this.finishButton = new WizardButtonViewModel(Resources.Wizard_Finish, "Finish", true, this.Finish, 20);
            this.goBackButton = new WizardButtonViewModel(Resources.Wizard_Back, "Back", true, this.GoBack, 2);
            this.goNextButton = new WizardButtonViewModel(Resources.Wizard_NextStep, "Next", true, this.GoNext, 10);
        }

        public ReadOnlyCollection<WizardButtonViewModel> Buttons
        {
            get
            {
                var currentPage = this.ActiveItem;

                // This needs an active page, which OnActivate sets before SetNavigationButtons
                // first raises the Buttons change.
                if (!this.buttons.ContainsKey(this.ActiveItem))
                {
                    // Only one of Finish and Next is included, chosen by IsLastPage when the list
                    // is first built for this page.
                    var actualButtons = new List<WizardButtonViewModel> { this.goBackButton, this.cancelButton, currentPage.IsLastPage ? this.finishButton : this.goNextButton };

                    var pageButtons = currentPage.GetButtons();
                    if (pageButtons != null)
                    {
                        actualButtons.AddRange(pageButtons);
                    }

                    // OrderBy is stable, so buttons with equal Position keep this order: Back,
                    // Cancel, Finish or Next, then page buttons.
                    this.buttons[currentPage] = new ReadOnlyCollection<WizardButtonViewModel>(actualButtons.OrderBy(i => i.Position).ToList());
                }

                return this.buttons[currentPage];
            }
        }

        public int CurrentIndex
        {
            get
            {
                return this.currentIndex;
            }

            set
            {
                // Ignoring an unchanged value avoids reactivating the page and raising
                // notifications again when a view writes back the current index.
                if (this.currentIndex == value)
                {
                    return;
                }

                // Outside changes pass the completion check, so a page that is not completed is
                // silently not entered.
                this.SetCurrentIndex(value, true);
            }
        }

        public WizardInformationAreaViewModel InformationArea
        {
            get
            {
                return this.informationAreaViewModel;
            }

            set
            {
                if (object.Equals(value, this.informationAreaViewModel))
                {
                    return;
                }

                this.informationAreaViewModel = value;

                this.NotifyOfPropertyChange("InformationArea");
            }
        }

        public bool IsIndexSelectable
        {
            get
            {
                return this.isIndexSelectable;
            }

            private set
            {
                this.isIndexSelectable = value;

                this.NotifyOfPropertyChange("IsIndexSelectable");
            }
        }

        public ReadOnlyCollection<WizardPageSummaryViewModel> PageSummaries
        {
            get
            {
                return this.pageSummaries;
            }
        }

        public virtual void Cancel()
        {
            this.TryClose();
        }

        public virtual void Finish()
        {
            this.TryClose();
        }

        /// <summary>
        /// Going back does not require the target page to be completed.
        /// </summary>
        public void GoBack()
        {
            this.SetCurrentIndex(this.GetPreviousPageIndex(this.currentIndex), false);
        }

        /// <summary>
        /// Finish runs only if the active page allows moving on. The finish button itself calls
        /// Finish directly.
        /// </summary>
        public void GoFinish()
        {
            if (this.ActiveItem.CanGoNext())
            {
                this.Finish();
            }
        }

        public void GoNext()
        {
            if (this.ActiveItem.CanGoNext())
            {
                // The next index skips hidden pages and is entered without the completion check.
                this.SetCurrentIndex(this.GetNextPageIndex(this.currentIndex), false);
            }
        }

        /// <summary>
        /// Only indexes from 1 to Items.Count - 1 pass the guards, and the target page must be
        /// completed or nothing changes.
        /// </summary>
        public void GoToPage(int pageNumer)
        {
            if (pageNumer <= 0)
            {
                throw new ArgumentOutOfRangeException("Page number must be greater than Zero");
            }

            if (pageNumer >= this.Items.Count)
            {
                throw new ArgumentOutOfRangeException("Page number must be greater than Zero");
            }

            this.SetCurrentIndex(pageNumer, true);
        }

        protected abstract IEnumerable<WizardPageViewModelBase> GetPages();

        /// <summary>
        /// Steps forward until it reaches a visible page, the last page, or the final index.
        /// Example with 4 pages, starting at 0: if pages 1 to 3 are all hidden, the loop passes 1,
        /// 2 and 3, then stops since 3 &gt;= 3 and returns 3. From the final index it returns that
        /// same index.
        /// </summary>
        protected virtual int GetNextPageIndex(int currentPageIndex)
        {
            while (true)
            {
                if (currentPageIndex >= this.Items.Count - 1)
                {
                    break;
                }
                currentPageIndex++;

                var currentPage = this.Items[currentPageIndex];
                if (currentPage.IsLastPage)
                {
                    break;
                }

                if (currentPage.IsPageVisible)
                {
                    break;
                }
            }

            return currentPageIndex;
        }

        /// <summary>
        /// Mirrors GetNextPageIndex backwards. It stops at a visible page, a welcome page, or index
        /// 0, and returns 0 when already at 0.
        /// </summary>
        protected virtual int GetPreviousPageIndex(int currentPageIndex)
        {
            while (true)
            {
                if (currentPageIndex <= 0)
                {
                    break;
                }

                currentPageIndex--;

                var currentPage = this.Items[currentPageIndex];
                if (currentPage.IsWelcomePage)
                {
                    break;
                }

                if (currentPage.IsPageVisible)
                {
                    break;
                }
            }

            return currentPageIndex;
        }

        /// <summary>
        /// Pages are loaded only on the first activation. Every activation then makes the first
        /// page active and refreshes the buttons.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            if (!this.pagesLoaded)
            {
                this.LoadPages();
            }

            this.ActivateItem(this.Items.First());
            this.SetNavigationButtons();
        }

        private void LoadPages()
        {
            // The pages are materialized once, so GetPages is enumerated a single time for both
            // Items and the summaries.
            var pages = this.GetPages().ToList();

            this.Items.AddRange(pages);

            this.pageSummaries = new ReadOnlyCollection<WizardPageSummaryViewModel>(pages.Select(pv => pv.Summary).ToList());

            // An empty set throws before handlers are attached and pagesLoaded is set, so a later
            // activation would call GetPages again.
            if (this.Items.Count == 0)
            {
                throw new NotSupportedException(Resources.Wizard_with_no_pages_are_not_supported_);
            }

            foreach (WizardPageViewModelBase wizardPageViewModelBase in this.Items)
            {
                wizardPageViewModelBase.PropertyChanged += this.OnPagePropertyChanged;
            }

            this.pagesLoaded = true;
        }

        private void OnPagePropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            var page = (WizardPageViewModelBase)sender;

            // Only completion changes refresh navigation. Other page properties are ignored.
            if (propertyChangedEventArgs.PropertyName != "IsPageCompleted")
            {
                return;
            }

            this.SetNavigationButtons();
        }

        private void SetCurrentIndex(int index, bool checkAccess)
        {
            var newItem = this.Items[index];

            // With checkAccess, an uncompleted target leaves the wizard unchanged and raises no
            // notifications.
            if (checkAccess && !newItem.IsPageCompleted)
            {
                return;
            }

            this.ActivateItem(newItem);

            // The index is stored before SetNavigationButtons, so the button state uses the new
            // page and index together.
            this.currentIndex = index;

            this.SetNavigationButtons();

            this.NotifyOfPropertyChange("CurrentIndex");
        }

        private void SetNavigationButtons()
        {
            if (this.ActiveItem == null)
            {
                return;
            }

            // Next and Finish are exclusive by index, and both require PageFinished on the active
            // page. Example: with 3 pages at index 2 and PageFinished true, Back and Finish are
            // enabled but Next is not.
            this.goBackButton.CanDoAction = this.currentIndex > 0;
            this.goNextButton.CanDoAction = this.currentIndex < this.Items.Count - 1 && this.ActiveItem.PageFinished;
            this.finishButton.CanDoAction = this.currentIndex == this.Items.Count - 1 && this.ActiveItem.PageFinished;

            // Raising Buttons makes bound views re-read the cached list for the now-active page.
            this.NotifyOfPropertyChange("Buttons");
        }
    }
}

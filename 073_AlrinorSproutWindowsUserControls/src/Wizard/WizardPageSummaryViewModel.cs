using System;
using System.ComponentModel;

using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.UserControls.Wizard
{
    /// <summary>
    ///     Summary information for a single wizard page.
    /// </summary>
    public class WizardPageSummaryViewModel : PropertyChangedBase
    {
        /// <summary>
        /// The summary holds the page strongly and subscribes to its events, so page and summary
        /// share one lifetime; a summary must not outlive its page.
        /// </summary>
        private readonly WizardPageViewModelBase page;

        /// <summary>
        ///     Initializes a new instance of the <see cref="WizardPageSummaryViewModel"/> class.
        /// </summary>
        /// <param name="page">The parent page.</param>
        public WizardPageSummaryViewModel(WizardPageViewModelBase page)
        {
            if (page == null)
                throw new ArgumentNullException(nameof(page));

            this.page = page;
            // Subscribing here is what lets an index list refresh; without it the summary
            // properties would only be read once at binding time.
            this.page.PropertyChanged += PagePropertyChanged;
        }

        /// <summary>
        ///     Gets the display name.
        /// </summary>
        public string DisplayName
        {
            get { return page.DisplayName; }
        }

        /// <summary>
        ///     Gets a value indicating whether this instance is page completed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is page completed; otherwise, <c>false</c>.
        /// </value>
        public bool IsPageCompleted
        {
            get { return page.IsPageCompleted; }
        }

        /// <summary>
        ///     Gets a value indicating whether this instance is page visible.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is page visible; otherwise, <c>false</c>.
        /// </value>
        public bool IsPageVisible
        {
            get { return page.IsPageVisible; }
        }

        /// <summary>
        ///     Gets triggered when any property on the page changes.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void PagePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these three names are forwarded because they are the only page properties the
            // summary exposes; any other change is ignored.
            if(e.PropertyName == "DisplayName")
            {
                NotifyOfPropertyChange(nameof(DisplayName));
            }
            else if(e.PropertyName == "IsPageCompleted")
            {
                NotifyOfPropertyChange(nameof(IsPageCompleted));
            }
            else if(e.PropertyName == "IsPageVisible")
            {
                NotifyOfPropertyChange(nameof(IsPageVisible));
            }
        }
    }
}

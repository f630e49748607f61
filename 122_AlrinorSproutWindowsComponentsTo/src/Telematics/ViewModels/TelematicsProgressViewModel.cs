using Caliburn.Micro;
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Windows.Components.Tools.Telematics.ViewModels
{
    /// <summary>
    /// The TelematicsProgressViewModel.
    /// Used for showing a progress bar when an operation against the telematics service is in progress.
    /// </summary>
    /// <seealso cref="global::Caliburn.Micro.PropertyChangedBase" />
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:File may only contain a single type", Justification = "Reviewed. Suppression is OK here.")]
    public class TelematicsProgressViewModel : PropertyChangedBase
    {
        /// <summary>
        /// The busy content.
        /// </summary>
        private string busyContent;

        /// <summary>
        /// The is busy flag.
        /// </summary>
        private bool isBusy;

        /// <summary>
        /// Gets or sets the busy content.
        /// </summary>
        public string BusyContent
        {
            get
            {
                return this.busyContent;
            }

            set
            {
                // Ordinal comparison, and two nulls count as equal. An unchanged message returns
                // early, so bound views get no redundant change notification.
                if (string.Equals(this.busyContent, value))
                {
                    return;
                }

                this.busyContent = value;
                this.NotifyOfPropertyChange(() => this.BusyContent);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is busy.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1119:StatementMustNotUseUnnecessaryParenthesis", Justification = "Reviewed. Suppression is OK here.")]
        public bool IsBusy
        {
            get
            {
                return this.isBusy;
            }

            set
            {
                // Setting the same value again does nothing. A repeated "false" therefore neither
                // raises a notification nor clears the message.
                if (this.isBusy == value)
                {
                    return;
                }

                this.isBusy = value;
                this.NotifyOfPropertyChange(() => this.IsBusy);

                // Only the switch from busy to idle clears the message. The next operation then
                // starts without the previous text. The field is written directly, so no
                // BusyContent notification is raised here.
                if (!this.isBusy)
                {
                    this.busyContent = string.Empty;
                }
            }
        }
    }
}

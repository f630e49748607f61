namespace Alrinor.Sprout.Windows.Components
{
    using Caliburn.Micro;

    using Alrinor.Sprout.Windows.Components.Properties;

    /// <summary>
    /// The ViewModel utilized by the terms and conditions view.
    /// </summary>
    public sealed class TermsAndConditionsViewModel : Screen
    {
        #region Fields

        /// <summary>
        /// The is accepted.
        /// </summary>
        private bool isAccepted;

        /// <summary>
        /// The sla url.
        /// </summary>
        private string slaUrl;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TermsAndConditionsViewModel"/> class.
        /// </summary>
        /// <param name="slaUrl">
        /// The Service Level Agreement URL.
        /// </param>
        public TermsAndConditionsViewModel(string slaUrl)
        {
            this.SlaUrl = slaUrl;
            // Caliburn.Micro uses DisplayName as the title when the dialog is shown in a window.
            this.DisplayName = Resources.AlrinorExchange_TermsAndConditions_Title;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets a value indicating whether is accepted.
        /// </summary>
        public bool IsAccepted
        {
            get
            {
                return this.isAccepted;
            }

            private set
            {
                this.isAccepted = value;
            }
        }

        /// <summary>
        /// Gets the Service Level Agreement URL.
        /// </summary>
        public string SlaUrl
        {
            get
            {
                return this.slaUrl;
            }

            private set
            {
                this.slaUrl = value;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The accepts the T&amp;C.
        /// </summary>
        public void Accept()
        {
            // Set before TryClose so a caller reading IsAccepted after the dialog closes sees the
            // choice. Closing any other way leaves the value unchanged, false on a fresh instance.
            this.IsAccepted = true;
            this.TryClose();
        }

        /// <summary>
        /// Deny the T&amp;C.
        /// </summary>
        public void Deny()
        {
            // Set explicitly so an instance that was accepted before now reports the decline.
            this.IsAccepted = false;
            this.TryClose();
        }

        #endregion
    }
}

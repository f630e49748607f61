namespace Alrinor.Sprout.Windows.UserControls.Wizard
{
    public abstract partial class WizardPageViewModelBase
    {
        private string displayImageKey;

        /// <summary>
        /// Gets or sets the key of the image shown for this page.
        /// </summary>
        public string DisplayImageKey
        {
            get
            {
                return this.displayImageKey;
            }

            set
            {
                this.displayImageKey = value;
                this.NotifyOfPropertyChange("DisplayImageKey");
            }
        }
    }
}

namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels
{
    /// <summary>
    /// Represents the interface of a traverse wizard screen.
    /// </summary>
    public interface ITraverseWizardScreen
    {
        /// <summary>
        /// Activates this instance in page
        /// </summary>
        void Activate();

        /// <summary>
        /// Deactivates this instance in page.
        /// </summary>
        void Deactivate();

        /// <summary>
        /// Gets or sets a value indicating whether this page is valid.
        /// </summary>
        /// <value>
        /// <c>true</c> if this page is valid; otherwise, <c>false</c>.
        /// </value>
        bool IsPageValid { get; set; }
    }
}

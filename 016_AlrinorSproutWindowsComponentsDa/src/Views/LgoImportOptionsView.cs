namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    #region

    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;

    #endregion

    /// <summary>
    /// Interaction logic for LgoImportOptionsView.xaml
    /// </summary>
    public partial class LgoImportOptionsView : UserControl
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LgoImportOptionsView"/> class.
        /// </summary>
        public LgoImportOptionsView()
        {
            // Builds the panel from its markup. Any logic added here belongs after this call,
            // while named elements are still null before it.
            this.InitializeComponent();
        }

        #endregion
    }
}

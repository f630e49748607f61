namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    #region

    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;

    #endregion

    /// <summary>
    /// Interaction logic for TdsImportOptionsView.xaml
    /// </summary>
    public partial class TdsImportOptionsView : UserControl
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TdsImportOptionsView" /> class.
        /// </summary>
        public TdsImportOptionsView()
        {
            // Loads the markup layout first, since named elements and bindings declared there do
            // not exist before this call.
            this.InitializeComponent();
        }

        #endregion
    }
}

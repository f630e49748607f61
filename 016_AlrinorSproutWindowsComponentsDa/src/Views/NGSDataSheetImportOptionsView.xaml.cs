namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for NGSDataSheetImportOptionsView.xaml.
    /// </summary>
    public partial class NGSDataSheetImportOptionsView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NGSDataSheetImportOptionsView" /> class.
        /// </summary>
        public NGSDataSheetImportOptionsView()
        {
            // The layout is parsed here; any element named in the XAML is null until this call
            // returns, so code that uses it must come after.
            this.InitializeComponent();
        }
    }
}

namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    #region

    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;

    #endregion

    /// <summary>
    /// Interaction logic for OdaExportOptionsView.xaml
    /// </summary>
    public partial class OdaExportOptionsView : UserControl
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OdaExportOptionsView"/> class.
        /// </summary>
        public OdaExportOptionsView()
        {
            // Builds the export options panel from its markup. Constructor code using named
            // elements must run after this call.
            this.InitializeComponent();
        }

        #endregion
    }
}

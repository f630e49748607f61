namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for LandXmlImportOptionsView.xaml.
    /// </summary>
    public partial class LandXmlImportOptionsView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LandXmlImportOptionsView" /> class.
        /// </summary>
        public LandXmlImportOptionsView()
        {
            // This loads the XAML layout; every named control stays null until it has finished.
            this.InitializeComponent();
        }
    }
}

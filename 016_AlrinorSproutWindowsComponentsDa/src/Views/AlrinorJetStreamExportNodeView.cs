namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    #region

    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;

    #endregion

    /// <summary>
    /// Interaction logic for AlrinorJetStreamExportNodeView.xaml
    /// </summary>
    public partial class AlrinorJetStreamExportNodeView : UserControl
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AlrinorJetStreamExportNodeView" /> class.
        /// </summary>
        public AlrinorJetStreamExportNodeView()
        {
            // Creates the elements declared in the markup. Removing or reordering this call leaves
            // named fields null at construction.
            this.InitializeComponent();
        }

        #endregion
    }
}

namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    #region

    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;

    #endregion

    /// <summary>
    /// Interaction logic for AlrinorJetStreamServiceView.xaml
    /// </summary>
    public partial class AlrinorJetStreamServiceView : UserControl
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AlrinorJetStreamServiceView" /> class.
        /// </summary>
        public AlrinorJetStreamServiceView()
        {
            // Loads the markup layout for the service node. Code added to this constructor must
            // follow this call to see named elements.
            this.InitializeComponent();
        }

        #endregion
    }
}

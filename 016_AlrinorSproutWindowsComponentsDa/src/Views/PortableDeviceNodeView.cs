namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    #region

    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;

    #endregion

    /// <summary>
    /// Interaction logic for PortableDeviceNodeView.xaml
    /// </summary>
    public partial class PortableDeviceNodeView : UserControl
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PortableDeviceNodeView" /> class.
        /// </summary>
        public PortableDeviceNodeView()
        {
            // Builds the node's visual tree from its markup. Anything reading named elements must
            // come after this call.
            this.InitializeComponent();
        }

        #endregion
    }
}

namespace Alrinor.Sprout.Windows.Components.Tools.CodeManager
{
    /// <summary>
    /// BlocksTabView.
    /// </summary>
    public partial class BlocksTabView
    {
        /// <summary>
        /// Initializes a new instance of the BlocksTabView class.
        /// </summary>
        public BlocksTabView()
        {
            // Loads the XAML markup for the blocks tab; named elements are null until this call.
            this.InitializeComponent();
        }
    }
}

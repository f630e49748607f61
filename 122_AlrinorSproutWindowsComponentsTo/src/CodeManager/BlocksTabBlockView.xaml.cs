namespace Alrinor.Sprout.Windows.Components.Tools.CodeManager
{
    /// <summary>
    /// BlocksTabBlockView.
    /// </summary>
    public partial class BlocksTabBlockView
    {
        /// <summary>
        /// Initializes a new instance of the BlocksTabBlockView class.
        /// </summary>
        public BlocksTabBlockView()
        {
            // Loads the XAML markup for the block view; named elements are null until this call.
            this.InitializeComponent();
        }
    }
}

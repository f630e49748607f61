namespace Alrinor.Sprout.Windows.Components.Tools.CodeManager
{
    /// <summary>
    /// BlocksTabBlockAttributeView.
    /// </summary>
    public partial class BlocksTabBlockAttributeView
    {
        /// <summary>
        /// Initializes a new instance of the BlocksTabBlockAttributeView class.
        /// </summary>
        public BlocksTabBlockAttributeView()
        {
            // Loads the XAML markup for the block attribute view; named elements are null until
            // this call.
            this.InitializeComponent();
        }
    }
}

namespace Alrinor.Sprout.Windows.Components.Tools.CodeManager
{
    /// <summary>
    /// Interaction logic for CodeTableTabCodeGroupView.xaml
    /// </summary>
    public partial class CodeTableTabCodeGroupView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CodeTableTabCodeGroupView" /> class.
        /// </summary>
        public CodeTableTabCodeGroupView()
        {
            // Loads the XAML markup for the code group view; named elements are null until this
            // call returns.
            this.InitializeComponent();
        }
    }
}

namespace Alrinor.Sprout.Windows.Components.Tools.CodeManager
{
    /// <summary>
    /// Interaction logic for CodeTableTabCodeView.xaml
    /// </summary>
    public partial class CodeTableTabCodeView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CodeTableTabCodeView" /> class.
        /// </summary>
        public CodeTableTabCodeView()
        {
            // Loads the XAML markup for the code view; named elements are null until this call
            // returns.
            this.InitializeComponent();
        }
    }
}

namespace Alrinor.Sprout.Windows.Shell.Views
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;

    /// <summary>
    /// View for averaging and reduction.
    /// </summary>
    public partial class AveragingAndReductionView : UserControl
    {
        /// <summary>
        /// CTOR.
        /// </summary>
        public AveragingAndReductionView()
        {
            // InitializeComponent loads the XAML layout and wires its named elements; nothing in
            // the view is usable before it runs.
            this.InitializeComponent();
        }
    }
}

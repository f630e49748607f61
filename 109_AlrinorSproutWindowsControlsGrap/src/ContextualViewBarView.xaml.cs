namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// View for the viewer contextual bar.
    /// </summary>
    /// <seealso cref="ContextualViewBarViewModel"/>
    public partial class ContextualViewBarView : UserControl
    {
        /// <summary>
        /// Builds the visual tree from the paired XAML; the data context is expected to be
        /// ContextualViewBarViewModel.
        /// </summary>
        public ContextualViewBarView()
        {
            InitializeComponent();
        }
    }
}

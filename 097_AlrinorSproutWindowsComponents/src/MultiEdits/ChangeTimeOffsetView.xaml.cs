using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    /// <summary>
    /// Interaction logic for ChangeTimeOffsetView.xaml
    /// </summary>
    public partial class ChangeTimeOffsetView : UserControl
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ChangeTimeOffsetView"/> class.
        /// </summary>
        public ChangeTimeOffsetView()
        {
            // Loads the XAML layout; the Caliburn.Micro conventions pair this view with
            // ChangeTimeOffsetViewModel by name.
            InitializeComponent();
        }

        #endregion
    }
}

/*
 * Code-behind for a WPF user control. Its constructor only runs InitializeComponent to build the
 * UI declared in the matching XAML.
 */
namespace Alrinor.Sprout.Windows.UserControls.DocumentIconBar
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for DocumentIconBarControl.xaml
    /// </summary>
    public partial class DocumentIconBarControl : UserControl
    {
        #region Constructors and Destructors

        public DocumentIconBarControl()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}

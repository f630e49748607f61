/*
 * Code-behind whose constructor only loads the control tree declared in the accompanying XAML; the
 * class adds no fields or behaviour of its own.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Shell.Views
{
    /// <summary>
    /// Interaction logic for HelpAndSupportView.xaml
    /// </summary>
    public partial class HelpAndSupportView : UserControl
    {
        #region Fields
        #endregion
        #region Construction

        public HelpAndSupportView()
        {
            InitializeComponent();
        }

        #endregion
    }
}

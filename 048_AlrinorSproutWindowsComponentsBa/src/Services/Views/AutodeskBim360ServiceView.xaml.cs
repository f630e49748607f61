/*
 * Code-behind for a user control that only loads its XAML-defined content through
 * InitializeComponent and adds no behavior of its own.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Backstage.Services.Views
{
    /// <summary>
    /// Interaction logic for AutodeskBim360ServiceView.xaml
    /// </summary>
    public partial class AutodeskBim360ServiceView : UserControl
    {
        #region Constructor
        public AutodeskBim360ServiceView()
        {
            this.InitializeComponent();
        }
        #endregion Constructor
    }
}

/*
 * Code-behind whose constructor only loads the control tree declared in the accompanying XAML
 * through InitializeComponent, adding no behaviour.
 */
using System.Windows.Controls;

using Caliburn.Micro;

using Alrinor.Sprout.Windows.Controls.Primitives;

namespace Alrinor.Sprout.Windows.Shell.Views
{
    /// <summary>
    /// Interaction logic for CatalogueView.xaml
    /// </summary>
    public partial class CatalogueView : UserControl
    {
        #region Construction

        public CatalogueView()
        {
            InitializeComponent();
        }

        #endregion
    }
}

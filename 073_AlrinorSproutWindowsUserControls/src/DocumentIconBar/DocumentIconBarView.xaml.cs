/*
 * Code-behind for the document icon bar view; its constructor only loads the control's
 * XAML-defined content through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.UserControls.DocumentIconBar
{
    /// <summary>
    /// Interaction logic for DocumentIconBarView.xaml
    /// </summary>
    public partial class DocumentIconBarView : UserControl
    {
        public DocumentIconBarView()
        {
            this.InitializeComponent();
        }
    }
}

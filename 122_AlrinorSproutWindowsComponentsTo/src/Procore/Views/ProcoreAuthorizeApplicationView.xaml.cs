using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.Procore.Views
{
    /// <summary>
    /// Interaction logic for ProcoreAuthorizeApplicationView.xaml
    /// </summary>
    public partial class ProcoreAuthorizeApplicationView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProcoreAuthorizeApplicationView"/> class.
        /// </summary>
        public ProcoreAuthorizeApplicationView() => this.InitializeComponent();
    }
}

using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.Views
{
    public partial class CrossSectionTemplateWindowView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CrossSectionTemplateWindowView"/> class.
        /// </summary>
        public CrossSectionTemplateWindowView()
        {
            // The views have no code-behind logic, so layout and bindings come entirely from the
            // XAML loaded here.
            this.InitializeComponent();
        }
    }
}

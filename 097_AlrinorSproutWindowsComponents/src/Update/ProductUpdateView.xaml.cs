using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Update
{
    /// <summary>
    /// ProductUpdateView
    /// </summary>
    public partial class ProductUpdateView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProductUpdateView"/> class.
        /// </summary>
        public ProductUpdateView()
        {
            // Loads the XAML and assigns ButtonRowDockPanel; that field stays null until this call
            // returns.
            this.InitializeComponent();
        }
    }
}

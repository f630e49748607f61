/*
 * WPF code-behind that loads this control's markup when the control is constructed.
 */
namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
    using System.Windows.Controls;

    public partial class ControlPointPairsFlyoutView : UserControl
    {
        #region Constructors and Destructors

        public ControlPointPairsFlyoutView()
        {
            // Without this call the XAML content is never loaded and the control stays empty.
            this.InitializeComponent();
        }

        #endregion
    }
}

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for EditCodeAttributesFlyoutView.xaml
    /// </summary>
    public partial class EditCodeAttributesFlyoutView : UserControl
    {
    }
}

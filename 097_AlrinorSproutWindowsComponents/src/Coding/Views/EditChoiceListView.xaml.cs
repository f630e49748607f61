namespace Alrinor.Sprout.Windows.Components.Coding.Views
{
    /// <summary>
    /// Interaction logic for EditChoiceListView.xaml
    /// </summary>
    public partial class EditChoiceListView
    {
    }
}

namespace Alrinor.Sprout.Windows.Reporting
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ReportView.xaml.
    /// </summary>
    public partial class ReportView : UserControl
    {
    }
}

namespace Alrinor.Sprout.Windows.Shell.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// View for file and backup.
    /// </summary>
    public partial class FileAndBackupView : UserControl
    {
        /// <summary>
        /// CTOR.
        /// </summary>
        public FileAndBackupView()
        {
            // Loads the XAML layout and creates its named elements.
            this.InitializeComponent();
        }
    }
}

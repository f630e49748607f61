/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined content.
 */
namespace Alrinor.Sprout.Windows.Components.MultiEdits {
    
    
    /// <summary>
    /// EditLevelStaffCorrectionView
    /// </summary>
    public partial class EditLevelStaffCorrectionView : System.Windows.Controls.UserControl {
        
        public EditLevelStaffCorrectionView() {
            // Elements named in the markup stay null until this call returns.
            this.InitializeComponent();
        }
    }
}

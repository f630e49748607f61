using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Imaging.RibbonTab
{
    /// <summary>
    /// Provides UI interactions for the <see cref="RibbonTabImagingGroupMvsProcessingViewModel" />.
    /// </summary>
    public partial class RibbonTabImagingGroupMvsProcessingView : UserControl
    {
        /// <summary> 
        /// Initializes a new instance of the <see cref="RibbonTabImagingGroupMvsProcessingView" /> class. 
        /// </summary> 
        public RibbonTabImagingGroupMvsProcessingView()
        {
            // Loads the XAML markup that hosts the multi-view stereo processing commands; it must
            // run before the view's elements exist.
            InitializeComponent();
        }
    }
}

using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Imaging.RibbonTab
{
    /// <summary>
    /// Provides UI interactions for the <see cref="RibbonTabImagingGroupImagesViewModel" />.
    /// </summary>
    public partial class RibbonTabImagingGroupImagesView : UserControl
    {
        /// <summary> 
        /// Initializes a new instance of the <see cref="RibbonTabImagingGroupImagesView" /> class. 
        /// </summary> 
        public RibbonTabImagingGroupImagesView()
        {
            // Loads the XAML markup for this view; it must run before any named element or binding
            // on the control is used.
            InitializeComponent();
        }
    }
}

using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Imaging.Tools
{
    /// <summary>
    /// Interaction logic for ImageLinkView.xaml
    /// </summary>
    public partial class ImageLinkView : UserControl
    {
        #region Construction

        /// <summary>
        /// Constructor of current instance.
        /// </summary>
        public ImageLinkView()
        {
            // Builds the XAML-declared tree and assigns the named fields such as PointTree and
            // ImageArea; they stay null until this runs.
            InitializeComponent();
        }

        #endregion // Construction
    }
}

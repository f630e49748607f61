using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Geospatial.Tools
{
    /// <summary>
    /// Provides the user interface to manage a clip and save operation.
    /// </summary>
    public partial class ClipAndSaveView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClipAndSaveView"/> class.
        /// </summary>
        public ClipAndSaveView()
        {
            // Loads the XAML-defined layout; the view has no code-behind logic of its own.
            this.InitializeComponent();
        }
    }
}

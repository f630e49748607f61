namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for <see cref="CoordinateSystemManagerPropertyGridView"/>.
    /// </summary>
    public partial class CoordinateSystemManagerPropertyGridView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CoordinateSystemManagerPropertyGridView"/> class.
        /// </summary>
        public CoordinateSystemManagerPropertyGridView()
        {
            // Builds the property grid content declared in the XAML. Code in this constructor can
            // only reach its named elements after this line.
            InitializeComponent();
        }
    }
}

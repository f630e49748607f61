namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.Views
{
    using System.Windows.Controls;

    public partial class CreateGeoidFieldFileView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CreateGeoidFieldFileView"/> class.
        /// </summary>
        public CreateGeoidFieldFileView()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }
}

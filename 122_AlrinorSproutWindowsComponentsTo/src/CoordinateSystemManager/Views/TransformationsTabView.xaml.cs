namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.Views
{
    using System.Windows.Controls;

    using Telerik.Windows.Controls;

    /// <summary>
    /// Interaction logic for TransformationsTabView.xaml
    /// </summary>
    public partial class TransformationsTabView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TransformationsTabView"/> class.
        /// </summary>
        public TransformationsTabView()
        {
            // Loads the transformation tab's controls from the XAML. They can only be used after
            // this call.
            InitializeComponent();
        }
    }
}

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.Views
{
    using System.Windows;
    using System.Windows.Controls;

    using Telerik.Windows.Controls;
    using Telerik.Windows.Data;

    /// <summary>
    /// Interaction logic for EllipsoidsTabView.xaml
    /// </summary>
    public partial class EllipsoidsTabView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EllipsoidsTabView"/> class.
        /// </summary>
        public EllipsoidsTabView()
        {
            // Creates the ellipsoid tab's controls from the XAML. Those controls are null until
            // this call returns.
            InitializeComponent();
        }
    }
}

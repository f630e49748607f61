namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for AutodeskBim360ImportNodeView.xaml
    /// </summary>
    public partial class AutodeskBim360ImportNodeView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref= "AutodeskBim360ImportNodeView" />
        /// class.
        /// </summary>
        public AutodeskBim360ImportNodeView()
        {
            // This loads the node's XAML layout; members that use named elements must wait until
            // it has run or they will see null.
            this.InitializeComponent();
        }
    }
}

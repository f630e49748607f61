using Alrinor.Sprout.Windows.Controls;
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ArcCalculation.Views
{
    /// <summary>
    /// Defines an arc base point view.
    /// </summary>
    public partial class ArcBasePointView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the ArcBasePointView class.
        /// </summary>
        public ArcBasePointView()
        {
            // Loads the XAML and creates the three arc points and the offset point item before
            // use.
            InitializeComponent();
        }
    }
}

using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Alrinor.Sprout.Windows.Shell.Views
{
    /// <summary>
    /// Class AdjustmentProcessingParametersView.
    /// </summary>
    public partial class AdjustmentProcessingParametersView : UserControl
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="AdjustmentProcessingParametersView"/> class.
        /// </summary>
        public AdjustmentProcessingParametersView()
        {
            // Loads the XAML layout; named elements are null until this has run, so keep it first.
            this.InitializeComponent();
        }

    }

}

using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Diagnostics.CodeAnalysis;
using Caliburn.Micro;
using Alrinor.Sprout.Windows.Controls;
namespace Alrinor.Sprout.Windows.Shell.Views
{
    /// <summary>
    /// Class AdjustmentParameterView.
    /// </summary>
    public partial class AdjustmentParameterView : UserControl
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="AdjustmentParameterView"/> class.
        /// </summary>
        public AdjustmentParameterView()
        {
            // Loads the XAML layout; named elements are null until this has run, so keep it first.
            this.InitializeComponent();
        }

    }

}

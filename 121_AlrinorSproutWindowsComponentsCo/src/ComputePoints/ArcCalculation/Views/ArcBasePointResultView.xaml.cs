using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ArcCalculation.Views
{
    /// <summary>
    /// Defines an arc base point result view.
    /// </summary>
    public partial class ArcBasePointResultView : UserControl
    {
    }
}

#region Imports

using Alrinor.Sprout.Windows.ViewModels;

#endregion

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Adjustment
{
    /// <summary>
    /// Tree node that wraps a loop result grid row.
    /// </summary>
    internal sealed partial class LoopsResultNodeViewModel : NodeViewModel<LoopsResultGridViewModel>
    {
    }
}

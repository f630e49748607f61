/*
 * Adds layer selection to a point that also takes its code selection from ICodeContainer.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Coding;

namespace Alrinor.Sprout.Dom.Windows
{
    public interface IAbstractPointViewModel : IAbstractPoint, ICodeContainer
    {
        BindableCollection<object> Layers { get; }
        object SelectedLayer { get; set; }
    }
}

/*
 * Generic node view model that passes its id, value view model and data template keys straight to
 * NodeViewModel and adds nothing else.
 */
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.GNSS
{
    public class GNSSNodeViewModel<T> : NodeViewModel<T>
                           where T : Alrinor.Sprout.ComponentModel.ViewModels.BaseViewModel
    {
        public GNSSNodeViewModel(string id, T valueViewModel, params string[] dataTemplateKeys)
            : base(id, valueViewModel, dataTemplateKeys)
        {
        }
    }
}

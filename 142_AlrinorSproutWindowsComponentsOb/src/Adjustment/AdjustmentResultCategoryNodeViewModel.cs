/*
 * A tree node holding an adjustment result category. It passes its id, value and template keys
 * unchanged to the base node.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Adjustment
{
   using Alrinor.Sprout.Windows.ViewModels;

   internal sealed class AdjustmentResultCategoryNodeViewModel : NodeViewModel<AdjustmentResultCategoryViewModel>
   {
      public AdjustmentResultCategoryNodeViewModel(string id, AdjustmentResultCategoryViewModel valueVm, params string[] dataTemplateKeys)
         : base(id, valueVm, dataTemplateKeys)
      {
      }
   }
}

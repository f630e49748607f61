/*
 * A tree node with a three-state "used" value: derived classes supply the starting value and
 * receive each change. Initialize must run to load that value.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Adjustment
{
   using Alrinor.Sprout.ComponentModel.ViewModels;
   using Alrinor.Sprout.Windows.ViewModels;

   internal abstract class AdjustmentCategoryNodeViewModel<T> : NodeViewModel<T>
      where T : BaseViewModel
   {
      private bool? isUsed;

      internal AdjustmentCategoryNodeViewModel(string id, T valueViewModel, params string[] dataTemplateKeys)
         : base(id, valueViewModel, dataTemplateKeys)
      {
      }

      public double ChildrenCount
      {
         get { return this.Children.Count; }
      }

      public bool? IsUsed
      {
         get
         {
            return this.isUsed;
         }

         set
         {
            // A repeated value returns here, so no change notification is raised and the derived
            // update is not called again.
            if (value == this.isUsed)
            {
               return;
            }

            this.isUsed = value;

            this.NotifyOfPropertyChange(nameof(this.IsUsed));

            this.UpdateDisabledAdjustmentFlagUsage();
         }
      }

      internal void Initialize()
      {
         // Writes the field directly, so loading the value raises no notification and does not
         // call the update method.
         this.isUsed = this.GetDisabledAdjustmentFlagUsage();
      }

      /// <summary>
      /// Turns a count into a check state. With 5 measurements, 0 gives false, 3 gives null
      /// (partial), and 5 or more gives true.
      /// </summary>
      protected static bool? GetCheckStateByCount(int count, int measurementCount)
      {
         if (count == 0)
         {
            return false;
         }

         if (count < measurementCount)
         {
            return null;
         }

         return true;
      }

      protected abstract bool? GetDisabledAdjustmentFlagUsage();

      protected abstract void UpdateDisabledAdjustmentFlagUsage();
   }
}

/*
 * Named category view model with an integer CustomCount that raises property-change notification,
 * and a way to rename it in place.
 */
using Alrinor.Sprout.ComponentModel.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels
{
  public class CategoryViewModel : BaseViewModel
  {
    private int customCount = 0;
    public CategoryViewModel(string name) : base(name)
    {
    }

    public CategoryViewModel(string name, string toolTip, string imageKey) : base(name, toolTip, imageKey)
    {
    }

    public int CustomCount
    {
      get => customCount;
      set
      {
        // Equal values return early, so bound views are not notified when nothing changed.
        if (customCount == value)
        {
          return;
        }
        customCount = value;
        this.NotifyOfPropertyChange(nameof(CustomCount));
      }
    }

    internal void UpdateName(string newName)
    {
      // Only the name changes; the current image key is passed back unchanged.
      this.UpdateRepresentation(newName, this.ImageKey, true);
    }
  }
}

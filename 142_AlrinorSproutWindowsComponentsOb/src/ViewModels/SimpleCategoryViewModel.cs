/*
 * Minimal category view model that only supports renaming.
 */
using Alrinor.Sprout.ComponentModel.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels
{
  internal sealed class SimpleCategoryViewModel : BaseViewModel
  {
    public SimpleCategoryViewModel(string name) : base(name)
    {
    }

    public void UpdateName(string label)
    {
      // Keeps the existing image key and replaces just the label.
      this.UpdateRepresentation(label, this.ImageKey, true);
    }
  }
}

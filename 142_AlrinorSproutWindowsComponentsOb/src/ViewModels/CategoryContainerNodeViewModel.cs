/*
 * Keeps a container node's has-items flag in step with its category children. FreezeCategories
 * subscribes to each child's Children.CountChanged event, then sets OverrideHasItems at once;
 * ChildCountChanged recomputes the flag whenever any child's count changes.
 */
using System;
using System.Linq;

using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels
{
  internal sealed partial class CategoryContainerNodeViewModel : NodeViewModel<Alrinor.Sprout.ComponentModel.ViewModels.BaseViewModel>
  {
    private bool frozen;

    public void FreezeCategories()
    {
      // A second freeze throws instead of subscribing the same handler to each child again.
      if (frozen)
      {
        throw new System.InvalidOperationException();
      }

      frozen = true;

      foreach (var child in this.Children)
      {
        child.Children.CountChanged += ChildCountChanged;
      }

      // Set now, because the handler runs only on later count changes.
      this.OverrideHasItems = this.Children.Any(c => c.HasItems);
    }

    private void ChildCountChanged(object sender, System.EventArgs e)
    {
      this.OverrideHasItems = this.Children.Any(c => c.HasItems);
    }
  }
}

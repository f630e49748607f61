/*
 * Node for a category whose displayed child count can be turned off.
 */
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels
{
  internal partial class CategoryNodeViewModel : NodeViewModel<SimpleCategoryViewModel>
  {
    private readonly bool showChildrenCount;

    public bool CanShowChildrenCount { get => showChildrenCount; }

    public double ChildrenCount
    {
      get
      {
        if (!this.CanShowChildrenCount)
        {
          // NaN marks the count as unavailable, so it is not confused with an empty category's 0.
          return double.NaN;
        }

        return this.Children.Count;
      }
    }
  }
}

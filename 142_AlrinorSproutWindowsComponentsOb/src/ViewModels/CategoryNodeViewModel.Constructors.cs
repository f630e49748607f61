using Alrinor.Sprout.ComponentModel.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels
{
  /// <summary>
  /// The constructors the tree builders call: a category node is a node whose value is its header text.
  /// </summary>
  internal partial class CategoryNodeViewModel
  {
    public CategoryNodeViewModel(string id, string name, params string[] dataTemplateKeys)
      : this(id, name, false, dataTemplateKeys)
    {
    }

    public CategoryNodeViewModel(string id, string name, bool showChildrenCount, params string[] dataTemplateKeys)
      : base(id, new SimpleCategoryViewModel(name), dataTemplateKeys)
    {
      this.showChildrenCount = showChildrenCount;
    }
  }

  internal sealed partial class CategoryContainerNodeViewModel
  {
    public CategoryContainerNodeViewModel(string id, string name, params string[] dataTemplateKeys)
      : base(id, new BaseViewModel(name), dataTemplateKeys)
    {
    }
  }
}

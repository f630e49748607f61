/*
 * Models an image category node in the object inspector whose detail pane shows an image grid
 * node. SelectedItem reads the inherited DetailNode and narrows it to an image grid node. Writing
 * SelectedItem passes the value through SetDetailNode, which decides whether the detail node
 * changes.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Images
{
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Measurement;
  using Alrinor.Sprout.Exceptions;
  using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
  using Alrinor.Sprout.Windows.ViewModels;

  using Telerik.Windows.Controls;

  internal class ImageCategoryNodeViewModel : NodeViewModel<CategoryViewModel>, IContainsDetail
  {
    #region Properties

    public bool ContainsDetails => true;

    public NodeViewModel<ImageGridViewModel> SelectedItem
    {
      get
      {
        // The as cast yields null when DetailNode holds a node of another type, so the getter
        // returns null both when nothing is set and when the type differs.
        return this.DetailNode != null 
          ? this.DetailNode as NodeViewModel<ImageGridViewModel> 
          : null;
      }

      set
      {
        this.SetDetailNode(value);
      }
    }

    public bool ShowDetail { get; set; } = true;

    #endregion

    #region Methods

    private void SetDetailNode(NodeViewModel<ImageGridViewModel> customImageViewModel)
    {
      // A null value is ignored, so clearing the selection keeps the previously shown detail node.
      if (customImageViewModel != null)
      {
        this.DetailNode = customImageViewModel;
      }
    }

    #endregion
  }
}

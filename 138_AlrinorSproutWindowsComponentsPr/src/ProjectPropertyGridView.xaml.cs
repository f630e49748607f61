namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
  // ReSharper disable once RedundantUsingDirective
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Controls.Primitives;

  using Alrinor.Sprout.Utility;

  using Telerik.Windows.Controls;

  /// <summary>
  ///   Interaction logic to view.
  /// </summary>
  public partial class ProjectPropertyGridView
  {
  }
}

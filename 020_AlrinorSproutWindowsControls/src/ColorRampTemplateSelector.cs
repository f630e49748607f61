namespace Alrinor.Sprout.Windows.Controls
{
  using System.Windows;
  using System.Windows.Controls;

  /// <summary>
  /// Chooses between the two templates by each item's ShowText flag, read at the moment the
  /// template is selected.
  /// </summary>
  public class ColorRampTemplateSelector : DataTemplateSelector
  {
    private DataTemplate colorOnlyTemplate;

    private DataTemplate textAndColorTemplate;

    /// <summary>
    /// The template used for displaying a color item
    /// </summary>
    public DataTemplate ColorOnlyTemplate
    {
      get { return this.colorOnlyTemplate; }
      set { this.colorOnlyTemplate = value; }
    }

    /// <summary>
    /// The template used for displaying a color item
    /// and its associated text
    /// </summary>
    public DataTemplate TextAndColorTemplate
    {
      get { return this.textAndColorTemplate; }
      set { this.textAndColorTemplate = value; }
    }

    /// <summary>
    /// When overridden in a derived class, returns a
    /// <see cref="T:System.Windows.DataTemplate"/> based on custom logic.
    /// </summary>
    /// <param name="item">The data object for which to select the template.</param>
    /// <param name="container">The data-bound object.</param>
    /// <returns>
    /// Returns a <see cref="T:System.Windows.DataTemplate"/> or null. The default value is null.
    /// </returns>
    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
      var rampItem = item as ColorRampSelectorItem;
      // Any item that is not a ramp item gets null, which leaves template choice to the default
      // lookup.
      if (rampItem == null)
      {
        return null;
      }

      // Either template may be unset, in which case null is returned as well.
      if (rampItem.ShowText)
      {
        return this.TextAndColorTemplate;
      }

      return this.ColorOnlyTemplate;
    }
  }
}

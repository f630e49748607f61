/*
 * A Label whose only addition is that its default style is found in the theme under its own type.
 */
namespace Alrinor.Sprout.Windows.Controls.Labels
{
  public class GroupHeader : System.Windows.Controls.Label
  {
    static GroupHeader()
    {
      System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof (GroupHeader), (System.Windows.PropertyMetadata) new System.Windows.FrameworkPropertyMetadata((object) typeof (GroupHeader)));
    }
  }
}

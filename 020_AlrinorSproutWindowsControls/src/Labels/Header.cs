/*
 * A Label, except that its default style is looked up under its own type rather than Label's.
 */
namespace Alrinor.Sprout.Windows.Controls.Labels
{
  public class Header : System.Windows.Controls.Label
  {
    static Header()
    {
      System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof (Header), (System.Windows.PropertyMetadata) new System.Windows.FrameworkPropertyMetadata((object) typeof (Header)));
    }
  }
}

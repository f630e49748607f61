/*
 * A FeatureColorSelector under its own type name that adds nothing; its empty constructor only
 * runs the base constructor.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik
{
  public class RibbonFeatureColorSelector : FeatureColorSelector
  {
    public RibbonFeatureColorSelector()
    {
    }
  }
}

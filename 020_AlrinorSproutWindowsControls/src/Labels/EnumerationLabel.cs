/*
 * A content control with a bindable Text string next to its content; its template comes from the
 * theme style keyed by its own type.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Labels
{
  public class EnumerationLabel : ContentControl
  {
    public static readonly DependencyProperty TextProperty;

    static EnumerationLabel()
    {
      // Text defaults to null and has no change callback, so the control itself never reacts when
      // it changes.
      EnumerationLabel.TextProperty = DependencyProperty.Register(nameof (Text), typeof (string), typeof (EnumerationLabel), (PropertyMetadata) new UIPropertyMetadata((object) null));
      FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof (EnumerationLabel), (PropertyMetadata) new FrameworkPropertyMetadata((object) typeof (EnumerationLabel)));
    }

    public string Text
    {
      get
      {
        return (string) this.GetValue(EnumerationLabel.TextProperty);
      }
      set
      {
        this.SetValue(EnumerationLabel.TextProperty, (object) value);
      }
    }
  }
}

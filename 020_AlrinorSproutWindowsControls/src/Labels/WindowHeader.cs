/*
 * A content control with a bindable Header string next to its content, styled by the theme entry
 * keyed by its own type.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Labels
{
  public class WindowHeader : ContentControl
  {
    public static readonly DependencyProperty HeaderProperty;

    static WindowHeader()
    {
      // Header defaults to null and has no change callback, so the control does no work when it
      // changes.
      WindowHeader.HeaderProperty = DependencyProperty.Register(nameof (Header), typeof (string), typeof (WindowHeader), (PropertyMetadata) new UIPropertyMetadata((object) null));
      FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof (WindowHeader), (PropertyMetadata) new FrameworkPropertyMetadata((object) typeof (WindowHeader)));
    }

    public string Header
    {
      get
      {
        return (string) this.GetValue(WindowHeader.HeaderProperty);
      }
      set
      {
        this.SetValue(WindowHeader.HeaderProperty, (object) value);
      }
    }
  }
}

/*
 * A content control with four styling dependency properties that a template can bind to: a
 * background brush, a button row element, the row's height and a corner radius. It draws nothing
 * itself. Because DefaultStyleKey is overridden, WPF looks up the theme style keyed by this type,
 * and that style supplies the visual layout. Each wrapper property only reads or writes its
 * dependency property, so bindings, styles and code all reach the same stored values.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Alrinor.Sprout.Windows.Controls.Layouts
{
  public class ButtonRowLayout : ContentControl
  {
    public static readonly DependencyProperty BackgroundContentProperty;
    public static readonly DependencyProperty ButtonRowHeightProperty;
    public static readonly DependencyProperty ButtonRowProperty;
    public static readonly DependencyProperty CornerRadiusProperty;

    static ButtonRowLayout()
    {
      // BackgroundContent holds a Brush, not an element, and defaults to null.
      ButtonRowLayout.BackgroundContentProperty = DependencyProperty.Register(nameof (BackgroundContent), typeof (Brush), typeof (ButtonRowLayout), (PropertyMetadata) new UIPropertyMetadata((object) null));
      // ButtonRowHeight defaults to 0.0, and no coercion or validation is registered, so negative
      // or NaN heights are stored as given.
      ButtonRowLayout.ButtonRowHeightProperty = DependencyProperty.Register(nameof (ButtonRowHeight), typeof (double), typeof (ButtonRowLayout), (PropertyMetadata) new UIPropertyMetadata((object) 0.0));
      // ButtonRow is registered as UIElement, but its wrapper property casts to FrameworkElement,
      // so any value stored here must be a FrameworkElement for the getter to succeed.
      ButtonRowLayout.ButtonRowProperty = DependencyProperty.Register(nameof (ButtonRow), typeof (UIElement), typeof (ButtonRowLayout), (PropertyMetadata) new UIPropertyMetadata((object) null));
      // The default new CornerRadius() has all four radii set to zero.
      ButtonRowLayout.CornerRadiusProperty = DependencyProperty.Register(nameof (CornerRadius), typeof (CornerRadius), typeof (ButtonRowLayout), (PropertyMetadata) new UIPropertyMetadata((object) new CornerRadius()));
      FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof (ButtonRowLayout), (PropertyMetadata) new FrameworkPropertyMetadata((object) typeof (ButtonRowLayout)));
    }

    public Brush BackgroundContent
    {
      get
      {
        return (Brush) this.GetValue(ButtonRowLayout.BackgroundContentProperty);
      }
      set
      {
        this.SetValue(ButtonRowLayout.BackgroundContentProperty, (object) value);
      }
    }

    public FrameworkElement ButtonRow
    {
      get
      {
        return (FrameworkElement) this.GetValue(ButtonRowLayout.ButtonRowProperty);
      }
      set
      {
        this.SetValue(ButtonRowLayout.ButtonRowProperty, (object) value);
      }
    }

    public double ButtonRowHeight
    {
      get
      {
        return (double) this.GetValue(ButtonRowLayout.ButtonRowHeightProperty);
      }
      set
      {
        this.SetValue(ButtonRowLayout.ButtonRowHeightProperty, (object) value);
      }
    }

    public CornerRadius CornerRadius
    {
      get
      {
        return (CornerRadius) this.GetValue(ButtonRowLayout.CornerRadiusProperty);
      }
      set
      {
        this.SetValue(ButtonRowLayout.CornerRadiusProperty, (object) value);
      }
    }
  }
}

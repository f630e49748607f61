using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Alrinor.Sprout.Windows.Controls.Layout
  {
  /// <summary>
  ///   A layout control that shows its content and places a given
  ///   element below the normal content.
  /// </summary>
  public class ButtonRowLayout : ContentControl
    {
    // Using a DependencyProperty as the backing store for ButtonRow. This enables animation, styling, binding, etc...
    public static readonly DependencyProperty ButtonRowProperty =
       DependencyProperty.Register("ButtonRow", typeof(FrameworkElement), typeof(ButtonRowLayout), new PropertyMetadata(null));

    /// <summary>
    /// Defaults to zero; the default style decides how a zero height is treated.
    /// </summary>
    public static readonly DependencyProperty ButtonRowHeightProperty =
       DependencyProperty.Register("ButtonRowHeight", typeof(double), typeof(ButtonRowLayout), new PropertyMetadata(0.0));

    // Using a DependencyProperty as the backing store for BackgroundContent. This enables animation, styling, binding, etc...
    public static readonly DependencyProperty BackgroundContentProperty =
       DependencyProperty.Register("BackgroundContent", typeof(Brush), typeof(ButtonRowLayout), new PropertyMetadata(null));

    /// <summary>
    ///   Defines CornerRadius property. With this the background content's border gets rounded at the corners.
    /// </summary>
    public static readonly DependencyProperty CornerRadiusProperty =
       DependencyProperty.Register(
          "CornerRadius",
          typeof(CornerRadius),
          typeof(ButtonRowLayout),
          new PropertyMetadata(new CornerRadius()));

    /// <summary>
    /// The control has no visual tree of its own; the template from the default style places the
    /// content, the button row and the rounded background.
    /// </summary>
    static ButtonRowLayout()
      {
      DefaultStyleKeyProperty.OverrideMetadata(typeof(ButtonRowLayout), new FrameworkPropertyMetadata(typeof(ButtonRowLayout)));
      }

    /// <summary>
    /// Brush painted behind the content inside the rounded border; null leaves the area unpainted.
    /// </summary>
    public Brush BackgroundContent
      {
      get
        {
        return (Brush)GetValue(BackgroundContentProperty);
        }

      set
        {
        SetValue(BackgroundContentProperty, value);
        }
      }

    /// <summary>
    ///   Contains the elements that should be placed on the button row
    /// </summary>
    public FrameworkElement ButtonRow
      {
      get
        {
        return (FrameworkElement)GetValue(ButtonRowProperty);
        }

      set
        {
        SetValue(ButtonRowProperty, value);
        }
      }

    /// <summary>
    ///   Defines the height of the button row
    /// </summary>
    public double ButtonRowHeight
      {
      get
        {
        return (double)GetValue(ButtonRowHeightProperty);
        }

      set
        {
        SetValue(ButtonRowHeightProperty, value);
        }
      }

    /// <summary>
    ///   Gets or sets the corner radius of the background content's border.
    /// </summary>
    public CornerRadius CornerRadius
      {
      get
        {
        return (CornerRadius)GetValue(CornerRadiusProperty);
        }

      set
        {
        SetValue(CornerRadiusProperty, value);
        }
      }
    }
  }

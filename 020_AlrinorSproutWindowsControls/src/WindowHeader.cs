/*
 * A content control that carries a string Header alongside its Content, with its look supplied by
 * a default style keyed to its own type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Alrinor.Sprout.Windows.Controls
  {
  public class WindowHeader : ContentControl
    {
    // Using a DependencyProperty as the backing store for Header.  This enables animation, styling, binding, etc...
    public static readonly DependencyProperty HeaderProperty =
       DependencyProperty.Register(
          "Header",
          typeof(string),
          typeof(WindowHeader),
          new PropertyMetadata(null));

    static WindowHeader()
      {
      // Without this override the control would keep the inherited ContentControl style key
      // instead of its own.
      DefaultStyleKeyProperty.OverrideMetadata(typeof(WindowHeader), new FrameworkPropertyMetadata(typeof(WindowHeader)));
      }

    /// <summary>
    /// Backed by HeaderProperty, so it can be bound or styled and is null until set.
    /// </summary>
    public string Header
      {
      get
        {
        return (string)GetValue(HeaderProperty);
        }

      set
        {
        SetValue(HeaderProperty, value);
        }
      }
    }
  }

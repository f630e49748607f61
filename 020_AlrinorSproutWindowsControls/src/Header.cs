/*
 * A Label whose static constructor makes WPF look up a default style keyed to Header.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls
  {
  public class Header : Label
    {
    static Header()
      {
      DefaultStyleKeyProperty.OverrideMetadata(typeof(Header), new FrameworkPropertyMetadata(typeof(Header)));
      }
    }
  }

using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls
  {
  /// <summary>
  ///   This class is a simple <see cref="Label" /> with its own default style.
  /// </summary>
  public class GroupHeader : Label
    {
    /// <summary>
    /// Points the default style lookup at this type rather than at Label.
    /// </summary>
    static GroupHeader()
      {
      DefaultStyleKeyProperty.OverrideMetadata(typeof(GroupHeader), new FrameworkPropertyMetadata(typeof(GroupHeader)));
      }
    }
  }

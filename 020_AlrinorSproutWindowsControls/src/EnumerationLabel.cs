/*
 * A content control with no members of its own; its look comes from the default style looked up by
 * its type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Alrinor.Sprout.Windows.Controls
  {
  public class EnumerationLabel : ContentControl
    {
    static EnumerationLabel()
      {
      DefaultStyleKeyProperty.OverrideMetadata(typeof(EnumerationLabel), new FrameworkPropertyMetadata(typeof(EnumerationLabel)));
      }
    }
  }

using System.Collections.ObjectModel;
using System.Linq;

namespace Alrinor.Sprout.Windows.Controls
{
  /// <summary>
  /// Class that provides helper methods for use with internal line styles stored as StrokePattern value.
  /// Use <see cref="LineStyleSelectorItem.CustomDefinition" /> to add or modify any other line style.
  /// </summary>
  public sealed class LineStyleHelper
  {
    public static readonly int DefaultLineStyleField;
    /// <summary>
    /// The first entry is also the default style, so keep 0x0000 first or the default changes.
    /// </summary>
    private static readonly ReadOnlyCollection<int> SupportedLineStyleField = new ReadOnlyCollection<int>(new System.Collections.Generic.List<int>
    {
           0x0000,
           0xF0F0,
           0xAAAA,
           0xF2F2,
           0xFAFA
    });

    static LineStyleHelper()
    {
      DefaultLineStyleField = SupportedLineStyle.First();
    }

    /// <summary>
    /// Gets default line style predefined by <see cref="SupportedLineStyle"/>
    /// </summary>
    public static int DefaultLineStyle
    {
      get
      {
        return DefaultLineStyleField;
      }
    }

    /// <summary>
    /// Gets a read-only list of predefined supported line styles.
    /// </summary>
    public static ReadOnlyCollection<int> SupportedLineStyle
    {
      get
      {
        return SupportedLineStyleField;
      }
    }

    /// <summary>
    /// Returns the closest line style from <see cref="SupportedLineStyle"/>.
    /// </summary>
    /// <param name="strokePattern">
    /// Individual stroke pattern.
    /// </param>
    /// <returns>
    /// The closest line style from <see cref="SupportedLineStyle"/>.
    /// </returns>
    public static int GetClosestLineStyle(int strokePattern)
    {
      // Returns the input if it is supported exactly; any other pattern falls back to the default
      // rather than to a nearest match.
      foreach (var lineStyle in SupportedLineStyle)
      {
        if (strokePattern == lineStyle)
        {
          return lineStyle;
        }
      }

      return DefaultLineStyle;
    }
  }
}

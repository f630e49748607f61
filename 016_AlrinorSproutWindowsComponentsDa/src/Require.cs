namespace Alrinor.Sprout.Windows.Components.Data
{
  using System;

  /// <summary>
  /// Checks a condition the code rests on.
  /// </summary>
  internal static class Require
  {
    /// <summary>
    /// Throws when the condition is false.
    /// </summary>
    public static void That(bool condition)
    {
      if (!condition)
      {
        throw new InvalidOperationException();
      }
    }
  }
}

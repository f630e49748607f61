namespace Alrinor.Sprout.Windows.Controls.Xna;

/// <summary>
/// The assembly's numbered string table. The table is not part of the sources, so no number
/// has a string and every look-up gives null; the callers then use their defaults.
/// </summary>
internal static class ResourceHost
{
  internal static class StringResources
  {
    internal static object GetString(int id)
    {
      return null;
    }
  }
}

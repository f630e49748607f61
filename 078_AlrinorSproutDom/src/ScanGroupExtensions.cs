using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
  public static class ScanGroupExtensions
  {
    /// <summary>
    /// Removes scan
    /// </summary>
    /// <param name="scanGroup"></param>
    /// <param name="scan"></param>
    /// <returns>Returns true if at least one scan was removed, otherwise false</returns>
    public static bool RemoveScan(this IScanGroup scanGroup, IScan scan)
    {
      if (scanGroup != null && scan != null)
      {
        // Every scan identical to the given one is removed, so the count can exceed one.
        return scanGroup.Scans.RemoveWhere(s => s.IsIdentical(scan)) > 0;
      }

      return false;
    }
  }
}

/*
 * Sorts contours by ascending Level. A single shared instance is exposed through Instance, and the
 * private constructor keeps it the only one.
 */
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Pcl.Reshaper
{
  internal class ContourLevelComparer : IComparer<Dom.Features.IContour>
  {
    public static IComparer<Dom.Features.IContour> Instance => instance;

    public int Compare(Dom.Features.IContour a, Dom.Features.IContour b)
    {
      return a.Level.CompareTo(b.Level);
    }

    private ContourLevelComparer()
    {
    }

    private static ContourLevelComparer instance = new ContourLevelComparer();
  }
}

/*
 * Defines two static, index-ordered tables of timeline tick rules: one holds step functions and
 * the other holds predicates.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine;

public sealed partial class TimelineControl : Control
{
  #region Supported timing patterns
  /// <summary>
  /// Each entry advances a time by one fixed interval, ordered from 100 ms up to one year; for
  /// example, entry 4 maps 12:00:00 to 12:01:00.
  /// </summary>
  private static List<Func<DateTime, DateTime>> _ticKeepTypes =
  [
    t => t.AddMilliseconds(100),
    t => t.AddSeconds(1),
    t => t.AddSeconds(5),
    t => t.AddSeconds(15),
    t => t.AddMinutes(1),
    t => t.AddMinutes(5),
    t => t.AddMinutes(15),
    t => t.AddHours(1),
    t => t.AddHours(6),
    t => t.AddDays(1),
    t => t.AddMonths(1),
    t => t.AddYears(1)
  ];

  /// <summary>
  /// Each predicate is true off a coarser boundary, so 12:00:03 gives true for Second % 2. The day
  /// rule counts whole days since 1970-01-01. The table holds 13 entries, one more than the step
  /// list, and its last entry is always false.
  /// </summary>
  private static List<Func<DateTime, bool>> _ticDecorationTypes =
  [
    t => t.Millisecond % 200 != 0,
    t => t.Second % 2 != 0,
    t => t.Second % 10 != 0,
    t => t.Second % 30 != 0,
    t => t.Minute % 2 != 0,
    t => t.Minute % 10 != 0,
    t => t.Minute % 30 != 0,
    t => t.Hour % 2 != 0,
    t => t.Hour % 12 != 0,
    t => (int)(t.Date - new DateTime(1970, 1, 1)).TotalDays % 2 != 0,
    t => t.Month % 2 != 0,
    t => t.Year % 2 != 0,
    t => false
  ];
  #endregion
}

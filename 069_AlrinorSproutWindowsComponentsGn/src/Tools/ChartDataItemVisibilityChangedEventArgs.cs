/*
 * Carries the items shown and the items hidden by one visibility change, stored exactly as they
 * were passed to the constructor and read-only to receivers.
 */
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
  public sealed class ChartDataItemVisibilityChangedEventArgs : EventArgs
  {
    #region Constructors

    public ChartDataItemVisibilityChangedEventArgs(IEnumerable<object> shownItems, IEnumerable<object> hiddenItems)
    {
      this.ShownItems = shownItems;
      this.HiddenItems = hiddenItems;
    }

    #endregion
    #region Properties

    public IEnumerable<object> HiddenItems { get; private set; }

    public IEnumerable<object> ShownItems { get; private set; }

    #endregion
  }
}

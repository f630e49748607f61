using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

namespace Alrinor.Sprout.Data.Legacy.Models.NGS
{
  /// <summary>
  /// This record is in .CRD format support version 3.1 and following versions.
  /// Records of type 7 are only generated when the coordinates of the adjusted station have been established.
  /// The correlation between the coordinates for the adjusted station.
  /// The correlation should be entered four times in a sequence in the following order XY, XZ, YZ and YX (mirrored elements) in the record.
  /// </summary>
  internal sealed class CorrelationRecord
  {
#region Fields
    /// <summary>
    /// Always five slots, and the list is read-only, so callers fill entries through the indexer
    /// instead of adding or removing them.
    /// </summary>
    private readonly ReadOnlyCollection<CorrelationRecordItem> items = new ReadOnlyCollection<CorrelationRecordItem>( new List<CorrelationRecordItem>
    {
      new CorrelationRecordItem(),
      new CorrelationRecordItem(),
      new CorrelationRecordItem(),
      new CorrelationRecordItem(),
      new CorrelationRecordItem()
    } );
#endregion

#region Swiss Army Knife Generated Code
    public String Identifier { get => "7"; }

    private static String Reserved { get => new String( ' ', 165 ); }

    /// <summary>
    /// Indexes 0 to 4 are valid; any other index throws from the underlying collection.
    /// </summary>
    public CorrelationRecordItem this[int index] => items[index];
#endregion

#region Methods
    /// <summary>
    /// Items are written back to back after the identifier with no separator, so field positions
    /// depend on each item's printed length.
    /// </summary>
    public override string ToString()
    {
      var sb = new StringBuilder();
      sb.Append( Identifier );
      foreach (var item in items)
      {
        sb.Append( item );
      }

      // The reserved filler is appended after however many characters the items produced, so the
      // line length varies.
      sb.Append( Reserved );
      return sb.ToString();
    }
#endregion
  }
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

namespace Alrinor.Sprout.Data.Legacy.Models.NGS
{
  /// <summary>
  /// This record is in .CRD format support version 3.1 and following versions.
  /// This record defines the full covariance matrix of the coordinates of the adjusted station.
  /// The three coordinates can only be defined within an Cartesian 3-dimensional coordinate system.
  /// The types of record 7 and record 8 define the three-dimensional co-ordinate information completely, the covariance matrix entered should be
  /// positive definite and symmetric. With the symmetric format the mirrored elements are omitted.
  /// </summary>
  internal sealed class CovarianceRecord
  {
#region Fields
    /// <summary>
    /// Four fixed slots, read-only, filled through the indexer.
    /// </summary>
    private readonly ReadOnlyCollection<CovarianceRecordItem> items = new ReadOnlyCollection<CovarianceRecordItem>( new List<CovarianceRecordItem>
    {
      new CovarianceRecordItem(),
      new CovarianceRecordItem(),
      new CovarianceRecordItem(),
      new CovarianceRecordItem()
    } );
#endregion

#region Constructors
    /// <summary>
    /// The only constructor is private, so no code outside this class can create an instance.
    /// </summary>
    private CovarianceRecord()
    {
    }
#endregion

#region Swiss Army Knife Generated Code
    public String Identifier { get => "8"; }

    private static String Reserved { get => new String( ' ', 165 ); }

    /// <summary>
    /// Indexes 0 to 3 are valid; others throw from the underlying collection.
    /// </summary>
    public CovarianceRecordItem this[int index] => items[index];
#endregion

#region Methods
    /// <summary>
    /// Items are concatenated after the identifier without separators, and empty items contribute a
    /// single space each.
    /// </summary>
    public override string ToString()
    {
      var sb = new StringBuilder();
      sb.Append( Identifier );
      foreach (var item in items)
      {
        sb.Append( item );
      }

      // The 165-space filler follows the items, so the total length depends on what the items
      // printed.
      sb.Append( Reserved );
      return sb.ToString();
    }
#endregion
  }
}

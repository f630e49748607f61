using System;

namespace Alrinor.Sprout.Data.Legacy.Models.NGS
{
  /// <summary>
  /// This record is in .CRD format support version 3.1 and following versions.
  /// Records of type 7 are only generated when the coordinates of the adjusted station have been established.
  /// The correlation between the coordinates for the adjusted station.
  /// The correlation should be entered four times in a sequence in the following order XY, XZ, YZ and YX (mirrored elements) in the record.
  /// </summary>
  internal sealed class CorrelationRecordItem
  {

    #region Fields

    /// <summary>
    /// -1 marks an unset index; ToString treats it as an empty slot.
    /// </summary>
    private int columnIndexNumber = -1;

    /// <summary>
    /// NaN marks an unset correlation, since zero is a valid correlation value.
    /// </summary>
    private double correlation = Double.NaN;

    private int rowIndexNumber = -1;

    #endregion

    #region Constructors

    #endregion

    #region Properties

    public int ColumnIndexNumber
    {
      get => this.columnIndexNumber;
      set => this.columnIndexNumber = value;
    }
    public double Correlation
    {
      get => this.correlation;
      set => this.correlation = value;
    }
    public int RowIndexNumber
    {
      get => this.rowIndexNumber;
      set => this.rowIndexNumber = value;
    }
#endregion

#region Methods
    public override string ToString()
    {
      // An item missing either index or its value prints as one space, keeping a placeholder in
      // the record.
      if (RowIndexNumber == -1 || ColumnIndexNumber == -1)
      {
        return " ";
      }
      if (Double.IsNaN( Correlation ))
      {
        return " ";
      }

      // Correlation is scaled by 10^7, so row 1, column 2, value 0.25 prints as "122500000".
      return FormattableString.Invariant( $"{RowIndexNumber}{ColumnIndexNumber}{Correlation * 10000000}" );
    }
#endregion
  }
}

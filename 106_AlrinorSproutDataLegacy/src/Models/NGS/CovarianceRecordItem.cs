using System;

namespace Alrinor.Sprout.Data.Legacy.Models.NGS
{
  /// <summary>
  /// This record is in .CRD format support version 3.1 and following versions.
  /// This record defines the full covariance matrix of the coordinates of the adjusted station.
  /// The three coordinates can only be defined within an Cartesian 3-dimensional coordinate system.
  /// The types of record 7 and record 8 define the three-dimensional co-ordinate information completely, the covariance matrix entered should be
  /// positive definite and symmetric. With the symmetric format the mirrored elements are omitted.
  /// </summary>
  internal sealed class CovarianceRecordItem
  {

    #region Fields

    /// <summary>
    /// -1 marks an unset index and makes ToString emit a placeholder.
    /// </summary>
    private int columnIndexNumber = -1;

    /// <summary>
    /// NaN marks an unset covariance so that a real zero can still be written.
    /// </summary>
    private double covariance = Double.NaN;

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
    public double Covariance
    {
      get => this.covariance;
      set => this.covariance = value;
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
      // Any unset index or value yields a single space, keeping the slot present in the record.
      if (RowIndexNumber == -1)
      {
        return  " ";
      }
      if (ColumnIndexNumber == -1)
      {
        return " ";
      }

      if (Double.IsNaN( Covariance ))
      {
        return  " ";
      }

      // Covariance is scaled by 10^8, so row 1, column 3, value 0.0000012 prints as "13120".
      return FormattableString.Invariant( $"{RowIndexNumber}{ColumnIndexNumber}{Covariance * 100000000}" )   ;
    }
    #endregion
  }
}

/*
 * Works out the last row number from a start row and a count.
 */
namespace Alrinor.Sprout.Data.Ascii
{
  public class FieldCounter
  {
    private int _rowCount;
    private int _startRow;

    public int RowCount
    {
      // Reading returns the last row, not the stored count: StartRow 1 with count 10 gives 10, and
      // a count of 0 gives StartRow.
      get { return _startRow + (_rowCount >= 1 ? _rowCount - 1 : 0); }
      set { _rowCount = value; }
    }

    public int StartRow
    {
      get { return _startRow; }
      set { _startRow = value; }
    }

    public FieldCounter()
    {
      _startRow = 1;
    }
  }
}

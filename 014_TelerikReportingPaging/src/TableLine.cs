/*
 * Holds one row or column span of a table: its start (Begin) and its length (Size), with End
 * derived from them and an Offset stored alongside.
 */
namespace Telerik.Reporting.Paging
{
	internal class TableLine
	{
    public double Size { get; set; }
    public double Begin { get; set; }
    public double Offset { get; set; }

    /// <summary>
    /// Computed on each read, so changing Begin or Size moves End; Offset has no effect on it.
    /// </summary>
    public double End
    {
      [System.Diagnostics.DebuggerStepThrough]
      get { return this.Begin + this.Size; }
    }

    public TableLine( double size )
		{
			this.Size = size;
			this.Begin = 0;
			this.Offset = 0;
		}

		public override string ToString()
		{
      return string.Format( "Table Line {0} - {1} ({2})", this.Begin, this.End, this.Size );
		}
  }
}

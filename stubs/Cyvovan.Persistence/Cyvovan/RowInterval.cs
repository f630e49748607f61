// Stand-in for a Cyvovan row interval of a scan; a null bound is open.
namespace Cyvovan
{
    public sealed class RowInterval
    {
        public RowInterval(string startRow, bool includeStartRow, string endRow, bool includeEndRow)
        {
            this.StartRow = startRow;
            this.IncludeStartRow = includeStartRow;
            this.EndRow = endRow;
            this.IncludeEndRow = includeEndRow;
        }

        public string StartRow { get; }

        public bool IncludeStartRow { get; }

        public string EndRow { get; }

        public bool IncludeEndRow { get; }

        internal bool Contains(string row)
        {
            int start = this.StartRow == null ? 1 : string.CompareOrdinal(row, this.StartRow);
            int end = this.EndRow == null ? -1 : string.CompareOrdinal(row, this.EndRow);
            return (start > 0 || (start == 0 && this.IncludeStartRow)) && (end < 0 || (end == 0 && this.IncludeEndRow));
        }
    }
}

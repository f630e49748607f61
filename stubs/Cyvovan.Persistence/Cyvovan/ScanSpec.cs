// Stand-in for the Cyvovan scan specification. The stand-in keeps one version per cell, so any
// MaxVersions of 1 or more returns that version. With rows or row intervals given, only the cells of
// those rows are scanned.
using System.Collections.Generic;
using System.Linq;

namespace Cyvovan
{
    public sealed class ScanSpec
    {
        public int MaxVersions { get; set; }

        /// <summary>When set, scanned cells carry their keys only and no value.</summary>
        public bool KeysOnly { get; set; }

        readonly List<string> rows = new List<string>();
        readonly List<RowInterval> rowIntervals = new List<RowInterval>();

        public int RowCount
        {
            get { return this.rows.Count; }
        }

        public int RowIntervalCount
        {
            get { return this.rowIntervals.Count; }
        }

        public void AddRow(string row)
        {
            this.rows.Add(row);
        }

        public void AddRowInterval(RowInterval rowInterval)
        {
            this.rowIntervals.Add(rowInterval);
        }

        internal bool Selects(string row)
        {
            return (this.rows.Count == 0 && this.rowIntervals.Count == 0) || this.rows.Contains(row) || this.rowIntervals.Any(i => i.Contains(row));
        }
    }
}

// Stand-in for a Cyvovan table scanner over a snapshot of the table taken when the scan starts.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Cyvovan
{
    internal sealed class TableScanner : ITableScanner
    {
        readonly IEnumerator<KeyValuePair<Key, byte[]>> cells;
        readonly ScanSpec scanSpec;

        internal TableScanner(SortedDictionary<Key, byte[]> snapshot, ScanSpec scanSpec)
        {
            this.cells = snapshot.Where(c => scanSpec.Selects(c.Key.Row)).GetEnumerator();
            this.scanSpec = scanSpec;
        }

        public bool Move(Cell cell)
        {
            if (!this.cells.MoveNext())
            {
                return false;
            }

            cell.Key = this.cells.Current.Key.Clone();
            cell.Value = this.scanSpec.KeysOnly ? null : this.cells.Current.Value;
            return true;
        }

        public IEnumerator<Cell> GetEnumerator()
        {
            var cell = new Cell();
            while (this.Move(cell))
            {
                yield return new Cell(cell.Key, cell.Value);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public void Dispose()
        {
            this.cells.Dispose();
        }
    }
}

// Stand-in for a Cyvovan table scanner over a snapshot of the table taken when the scan starts.
using System.Collections;
using System.Collections.Generic;

namespace Cyvovan
{
    internal sealed class TableScanner : ITableScanner
    {
        readonly IEnumerator<KeyValuePair<Key, byte[]>> cells;
        readonly bool keysOnly;

        internal TableScanner(SortedDictionary<Key, byte[]> snapshot, bool keysOnly)
        {
            this.cells = snapshot.GetEnumerator();
            this.keysOnly = keysOnly;
        }

        public bool Move(Cell cell)
        {
            if (!this.cells.MoveNext())
            {
                return false;
            }

            cell.Key = this.cells.Current.Key.Clone();
            cell.Value = this.keysOnly ? null : this.cells.Current.Value;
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

// Stand-in for a Cyvovan table mutator: buffers sets and deletes and writes them to the table file.
using System.Collections.Generic;

namespace Cyvovan
{
    internal sealed class TableMutator : ITableMutator
    {
        readonly string path;
        readonly List<KeyValuePair<Key, Cell>> changes = new List<KeyValuePair<Key, Cell>>();

        internal TableMutator(string path)
        {
            this.path = path;
        }

        public void Set(Cell cell)
        {
            this.changes.Add(new KeyValuePair<Key, Cell>(cell.Key.Clone(), new Cell(cell.Key.Clone(), cell.Value)));
        }

        public void Delete(Key key)
        {
            this.changes.Add(new KeyValuePair<Key, Cell>(key.Clone(), null));
        }

        public void Flush()
        {
            if (this.changes.Count > 0)
            {
                TableFile.Apply(this.path, this.changes);
                this.changes.Clear();
            }
        }

        public void Dispose()
        {
            this.Flush();
        }
    }
}

// Stand-in for a Cyvovan table mutator: changes are written when it is flushed or disposed.
using System;

namespace Cyvovan
{
    public interface ITableMutator : IDisposable
    {
        void Set(Cell cell);

        /// <summary>Deletes one cell, or the whole row when the key has no column family.</summary>
        void Delete(Key key);

        void Flush();
    }
}

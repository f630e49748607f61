// Stand-in for a Cyvovan table scanner: cells in key order.
using System;
using System.Collections.Generic;

namespace Cyvovan
{
    public interface ITableScanner : IEnumerable<Cell>, IDisposable
    {
        /// <summary>Copies the next cell into <paramref name="cell"/>; false at the end.</summary>
        bool Move(Cell cell);
    }
}

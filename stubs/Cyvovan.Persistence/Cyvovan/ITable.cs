// Stand-in for a Cyvovan table handle.
using System;

namespace Cyvovan
{
    public interface ITable : IDisposable
    {
        string Name { get; }

        ITableScanner CreateScanner();

        ITableScanner CreateScanner(ScanSpec scanSpec);

        ITableMutator CreateMutator();
    }
}

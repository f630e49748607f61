// Stand-in for a Cyvovan table: a file under its namespace's folder.
namespace Cyvovan
{
    public sealed class Table : ITable
    {
        internal Table(string name, string path)
        {
            this.Name = name;
            this.Path = path;
        }

        public string Name { get; }

        internal string Path { get; }

        public ITableScanner CreateScanner()
        {
            return this.CreateScanner(new ScanSpec());
        }

        public ITableScanner CreateScanner(ScanSpec scanSpec)
        {
            return new TableScanner(TableFile.Load(this.Path), scanSpec ?? new ScanSpec());
        }

        public ITableMutator CreateMutator()
        {
            return new TableMutator(this.Path);
        }

        public void Dispose()
        {
        }
    }
}

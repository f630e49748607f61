// Stand-in for a Cyvovan namespace: a folder of tables and sub-namespaces.
using System;
using System.Collections.Generic;

namespace Cyvovan
{
    public interface INamespace : IDisposable
    {
        string Name { get; }

        IEnumerable<string> Tables { get; }

        IEnumerable<string> Namespaces { get; }

        bool NamespaceExists(string name);

        INamespace OpenNamespace(string name);

        bool TableExists(string name);

        ITable OpenTable(string name);

        void CreateTable(string name, string schema, CreateDispositions dispositions = CreateDispositions.Default);

        /// <summary>The schema the table was created or last altered with.</summary>
        string GetTableSchema(string name, bool withIds);

        void AlterTable(string name, string schema);
    }
}

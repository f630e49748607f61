// Stand-in for a Cyvovan namespace: a folder below the store's root folder; tables are *.tbl files in it,
// each with its schema beside it in a *.schema file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Cyvovan
{
    internal sealed class Namespace : INamespace
    {
        internal const string TableExtension = ".tbl";
        const string SchemaExtension = ".schema";

        readonly Client client;

        internal Namespace(Client client, string name)
        {
            this.client = client;
            this.Name = name;
            this.Directory = client.GetDirectory(name);
        }

        public string Name { get; }

        internal string Directory { get; }

        public IEnumerable<string> Tables
        {
            get
            {
                return System.IO.Directory.Exists(this.Directory)
                    ? System.IO.Directory.GetFiles(this.Directory, "*" + TableExtension).Select(Path.GetFileNameWithoutExtension).OrderBy(n => n, StringComparer.Ordinal).ToList()
                    : new List<string>();
            }
        }

        public IEnumerable<string> Namespaces
        {
            get
            {
                return System.IO.Directory.Exists(this.Directory)
                    ? System.IO.Directory.GetDirectories(this.Directory).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToList()
                    : new List<string>();
            }
        }

        public bool NamespaceExists(string name)
        {
            return System.IO.Directory.Exists(this.client.GetDirectory(this.Combine(name)));
        }

        public INamespace OpenNamespace(string name)
        {
            if (!this.NamespaceExists(name))
            {
                throw new InvalidOperationException("Namespace '" + this.Combine(name) + "' does not exist");
            }

            return new Namespace(this.client, this.Combine(name));
        }

        public bool TableExists(string name)
        {
            return File.Exists(this.GetTablePath(name));
        }

        public ITable OpenTable(string name)
        {
            if (!this.TableExists(name))
            {
                throw new InvalidOperationException("Table '" + name + "' does not exist in '" + this.Name + "'");
            }

            return this.GetTable(name);
        }

        public void CreateTable(string name, string schema, CreateDispositions dispositions = CreateDispositions.Default)
        {
            if (this.TableExists(name))
            {
                if (dispositions.HasFlag(CreateDispositions.CreateIfNotExist))
                {
                    return;
                }

                throw new InvalidOperationException("Table '" + name + "' exists in '" + this.Name + "'");
            }

            Xml.TableSchema.Parse(schema);
            TableFile.Apply(this.GetTablePath(name), new List<KeyValuePair<Key, Cell>>());
            File.WriteAllText(Path.ChangeExtension(this.GetTablePath(name), SchemaExtension), schema);
        }

        /// <summary>The stand-in keeps the column family ids in the schema whether or not they are asked for.</summary>
        public string GetTableSchema(string name, bool withIds)
        {
            this.OpenTable(name);
            return File.ReadAllText(Path.ChangeExtension(this.GetTablePath(name), SchemaExtension));
        }

        public void AlterTable(string name, string schema)
        {
            this.OpenTable(name);
            Xml.TableSchema.Parse(schema);
            File.WriteAllText(Path.ChangeExtension(this.GetTablePath(name), SchemaExtension), schema);
        }

        /// <summary>Gets a table whose file is written on its first change.</summary>
        internal Table GetTable(string name)
        {
            return new Table(name, this.GetTablePath(name));
        }

        public void Dispose()
        {
        }

        string GetTablePath(string name)
        {
            return Path.Combine(this.Directory, name + TableExtension);
        }

        string Combine(string name)
        {
            return this.Name.TrimEnd('/') + "/" + name.Trim('/');
        }
    }
}

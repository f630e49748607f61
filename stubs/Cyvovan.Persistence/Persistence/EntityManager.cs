// Stand-in for the Cyvovan.Persistence entity manager. One table per entity type (named after the type, or
// as its table binding says), one row per entity (keyed by its "Id" member, or by its key binding) holding
// one cell (column family = type name, or that of its column binding) with the entity written by the
// stand-in Serializer. Writes stay pending until Flush.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Cyvovan.Persistence.Serialization;

namespace Cyvovan.Persistence
{
    public class EntityManager : IDisposable
    {
        const string KeyMemberName = "Id";

        readonly Namespace rootNamespace;
        readonly PersistenceConfiguration configuration;
        readonly List<Action> pending = new List<Action>();
        readonly Serializer serializer = new Serializer(new EncoderConfiguration { StrictExplicitTypeCodes = false });

        internal EntityManager(Namespace rootNamespace, PersistenceConfiguration configuration)
        {
            this.rootNamespace = rootNamespace;
            this.configuration = configuration;
        }

        public Behaviors DefaultBehaviors { get; set; }

        public ITable GetTable<T>()
        {
            return this.GetTable(typeof(T));
        }

        public ScanSpec CreateScanSpec<T>()
        {
            return new ScanSpec { MaxVersions = 1 };
        }

        public bool Any<T>()
        {
            return this.Any(typeof(T));
        }

        public bool Any(Type type)
        {
            if (this.IsStoredByKind(type))
            {
                return this.FetchType(type).Any();
            }

            using (var scanner = this.CreateScanner(type, new ScanSpec { KeysOnly = true }))
            {
                return scanner.Move(new Cell());
            }
        }

        public bool Any(IEnumerable<Type> types)
        {
            return types.Any(this.Any);
        }

        public IEnumerable<T> Fetch<T>()
        {
            return this.FetchType(typeof(T)).Cast<T>().ToList();
        }

        public IEnumerable<T> Fetch<T>(IEnumerable<Type> queryTypes)
        {
            return queryTypes.SelectMany(this.FetchType).OfType<T>().ToList();
        }

        public void Fetch<T>(IEnumerable<Type> queryTypes, Action<T> entitySink)
        {
            foreach (var entity in this.Fetch<T>(queryTypes))
            {
                entitySink(entity);
            }
        }

        /// <summary>Finds an entity by its key, or by an entity that carries the key.</summary>
        public T Find<T>(object key)
        {
            return (T)this.Find(typeof(T), key);
        }

        public object Find(Type entityType, object key)
        {
            var row = this.GetRowKey(entityType, key);
            if (this.IsStoredByKind(entityType))
            {
                return this.KindTables().Select(table => ReadRow(table, row)).Where(cells => cells.Count > 0)
                    .Select(cells => Materialize(cells[0])).FirstOrDefault(entityType.IsInstanceOfType);
            }

            var cells = this.ReadRow(entityType, row);
            return cells.Count == 0 ? null : Materialize(cells[0]);
        }

        public IEnumerable<T> FindMany<T>(IEnumerable keys)
        {
            return keys.Cast<object>().Select(this.Find<T>).Where(e => e != null).ToList();
        }

        /// <summary>Reloads the stored fields of <paramref name="entity"/> into it.</summary>
        public void Refresh(object entity)
        {
            var type = entity.GetType();
            var cells = this.ReadRow(type, this.GetKey(entity));
            if (cells.Count == 0)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Entity '{0}' of type '{1}' does not exist", this.GetKey(entity), type));
            }

            var stored = Materialize(cells[0]);
            foreach (var field in Members.GetFields(type))
            {
                field.SetValue(entity, field.GetValue(stored));
            }
        }

        public T Persist<T>(T entity, Behaviors behaviors)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            var type = entity.GetType();
            AssignKeyIfMissing(entity);
            string row = this.GetKey(entity);
            var column = this.configuration.Binding.GetColumnBinding(type);
            var cell = new Cell(new Key(row, column?.ColumnFamily ?? type.Name, column?.ColumnQualifier), this.ToBytes(entity));
            this.pending.Add(() =>
            {
                var table = this.GetTable(type);
                bool exists = this.ReadRow(type, row).Count > 0;
                if ((behaviors.HasFlag(Behaviors.Create) && exists) || (behaviors.HasFlag(Behaviors.NoCreate) && !exists))
                {
                    return;
                }

                using (var mutator = table.CreateMutator())
                {
                    if (behaviors.HasFlag(Behaviors.Replace))
                    {
                        mutator.Delete(new Key(row));
                    }

                    mutator.Set(cell);
                }
            });
            return entity;
        }

        public void Remove<T>(T entity)
        {
            this.Remove(entity.GetType(), this.GetKey(entity));
        }

        public void Remove<T>(object key)
        {
            this.Remove(typeof(T), key);
        }

        public void Remove(Type entityType, object key)
        {
            string row = this.GetRowKey(entityType, key);
            this.pending.Add(() =>
            {
                using (var mutator = this.GetTable(entityType).CreateMutator())
                {
                    mutator.Delete(new Key(row));
                }
            });
        }

        /// <summary>Writes the pending changes in the order they were made; with NoCommit they are dropped.</summary>
        public void Flush()
        {
            var changes = this.pending.ToList();
            this.pending.Clear();
            if (!this.DefaultBehaviors.HasFlag(Behaviors.NoCommit))
            {
                changes.ForEach(change => change());
            }
        }

        public void Dispose()
        {
            this.Flush();
        }

        /// <summary>
        /// A new entity without a key gets a generated one when it is persisted.
        /// </summary>
        static void AssignKeyIfMissing(object entity)
        {
            var property = entity.GetType().GetProperty(KeyMemberName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (property != null && property.PropertyType == typeof(string) && property.GetSetMethod(true) != null && property.GetValue(entity) == null)
            {
                property.SetValue(entity, Key.Generate());
            }
        }

        string GetKey(object entity)
        {
            var type = entity.GetType();
            object key = this.configuration.Binding.GetKeyBinding(type)?.GetKey(entity)
                ?? (object)type.GetProperty(KeyMemberName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(entity)
                ?? type.GetField(KeyMemberName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(entity);
            if (key == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Entity of type '{0}' has no {1}", type, KeyMemberName));
            }

            return Convert.ToString(key, CultureInfo.InvariantCulture);
        }

        string GetRowKey(Type entityType, object key)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            return entityType.IsInstanceOfType(key) && !(key is string) ? this.GetKey(key) : Convert.ToString(key, CultureInfo.InvariantCulture);
        }

        Table GetTable(Type type)
        {
            var binding = this.configuration.Binding.GetTableBinding(type);
            var ns = binding?.Namespace == null ? this.rootNamespace : (Namespace)this.rootNamespace.OpenNamespace(binding.Namespace);
            return ns.GetTable(binding?.TableName ?? type.Name);
        }

        ITableScanner CreateScanner(Type type, ScanSpec scanSpec)
        {
            var table = this.GetTable(type);
            this.configuration.ReviewScanSpec?.Invoke(table, scanSpec);
            return table.CreateScanner(scanSpec);
        }

        List<Cell> ReadRow(Type type, string row)
        {
            var scanSpec = new ScanSpec();
            scanSpec.AddRow(row);
            using (var scanner = this.CreateScanner(type, scanSpec))
            {
                return scanner.Where(c => c.Key.Row == row).ToList();
            }
        }

        /// <summary>
        /// A type with neither a table binding nor a table of its own, such as a base type whose entities are
        /// stored under their own types, is looked up in every table of the root namespace.
        /// </summary>
        bool IsStoredByKind(Type type)
        {
            return this.configuration.Binding.GetTableBinding(type) == null && !this.rootNamespace.TableExists(type.Name);
        }

        IEnumerable<Table> KindTables()
        {
            return this.rootNamespace.Tables.Select(this.rootNamespace.GetTable);
        }

        static List<Cell> ReadRow(Table table, string row)
        {
            var scanSpec = new ScanSpec();
            scanSpec.AddRow(row);
            using (var scanner = table.CreateScanner(scanSpec))
            {
                return scanner.Where(c => c.Key.Row == row).ToList();
            }
        }

        IEnumerable<object> FetchType(Type type)
        {
            if (this.IsStoredByKind(type))
            {
                return this.KindTables().SelectMany(table =>
                {
                    using (var scanner = table.CreateScanner(new ScanSpec()))
                    {
                        return scanner.Select(Materialize).Where(type.IsInstanceOfType).ToList();
                    }
                }).ToList();
            }

            using (var scanner = this.CreateScanner(type, new ScanSpec()))
            {
                return scanner.Select(Materialize).ToList();
            }
        }

        static object Materialize(Cell cell)
        {
            return Deserializer.FromByteArray(typeof(object), cell.Value, 0);
        }

        byte[] ToBytes(object value)
        {
            using (var memory = new MemoryStream())
            {
                this.serializer.Serialize(memory, value);
                return memory.ToArray();
            }
        }
    }
}

/*
 * Registers serialization encoders on construction, then builds entity manager factories over a
 * key-value store for three kinds of storage, after optionally swapping the connection string's
 * provider using an app setting. For each kind it creates the underlying factory from that kind's
 * persistence configuration and makes sure the EntityFragment table exists. For Project and
 * Universal it also upgrades an existing table whose schema has no vector column family. The
 * result wraps the underlying factory together with the kind's registered entity types, while
 * storage services come from a separate parameterless call.
 */
using System;
using System.ComponentModel.Composition;
using System.Configuration;
using System.Globalization;
using System.Linq;
using Cyvovan;
using Cyvovan.Persistence;
using Cyvovan.Xml;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Dom.Persistence.KeyValue
{
    /// <summary>
    /// Exported through MEF under the IPersistenceProvider contract, so a composition container can
    /// discover and construct it.
    /// </summary>
    [Export(typeof(IPersistenceProvider))]
    public sealed class PersistenceProvider : Alrinor.Sprout.Persistence.KeyValue.PersistenceProviderBase
    {
        public PersistenceProvider()
        {
            // Runs in the constructor, so the encoders are registered before GetFactory can be
            // called on this instance.
            Serialization.RegisterEncoders();
        }

        public override IEntityManagerFactory GetFactory(EntityManagerFactoryKind factoryKind, string connectionString, string path)
        {
            // Only null is rejected; an empty connection string passes on to the provider
            // replacement and factory creation.
            if (connectionString == null)
                throw new ArgumentNullException(nameof(connectionString));
            // When the CustomizationPrefix setting is missing or empty, the connection string is
            // used unchanged.
            var customization = ConfigurationManager.AppSettings["CustomizationPrefix"];
            if (!String.IsNullOrEmpty(customization))
                connectionString = StorageReference.ReplaceProvider(connectionString, customization);

            switch (factoryKind)
            {
                case EntityManagerFactoryKind.Inventory:
                    {
                        var mgr = (Cyvovan.Persistence.EntityManagerFactory)EntityManagerFactory.CreateEntityManagerFactory(
                            connectionString, InventoryEntityBindings.Instance.GetPersistenceConfiguration(path));
                        // Inventory only creates the table if absent and never alters an existing
                        // one, unlike the other two kinds.
                        mgr.RootNamespace.CreateTable(nameof(EntityFragment),
                            EntityManagerFactory.BaseEntitySchema, CreateDispositions.CreateIfNotExist);
                        return new Alrinor.Sprout.Persistence.KeyValue.EntityManagerFactory(mgr, InventoryEntityBindings.Instance.RegisteredEntityTypes);
                    }
                case EntityManagerFactoryKind.Project:
                    // Only the Project kind requires a non-empty path; Inventory and Universal
                    // pass the path through unchecked.
                    if (String.IsNullOrEmpty(path))
                        throw new ArgumentNullException(nameof(path));
                    var projectMgr = EntityManagerFactory.CreateEntityManagerFactory(
                        connectionString, ProjectEntityBindings.Instance.GetPersistenceConfiguration(path));
                    var projectNs = projectMgr.RootNamespace;
                    if (!projectNs.TableExists(nameof(EntityFragment)))
                        projectNs.CreateTable(nameof(EntityFragment), ProjectStorageServices.GetFragmentSchemaXml());
                    else
                    {
                        var fragmentSchema = TableSchema.Parse(projectNs.GetTableSchema(nameof(EntityFragment), true));
                        // The upgrade runs only when no column family in any access group carries
                        // the vector column name.
                        if (fragmentSchema.AccessGroups.SelectMany(ag => ag.ColumnFamilies).All(cf => cf.Name != EntityFragmentEntityBindings.VectorColumnName))
                        {
                            // Every occurrence of the cell-id marker in the schema XML becomes a
                            // ColumnFamily opening tag whose generation is one above the current
                            // highest; for example, a highest generation of 5 yields
                            // generation="6".
                            var newFragmentSchema = ProjectStorageServices.GetFragmentSchemaXml().Replace(ProjectEntityFragmentEntityBindings.CellIdColumnName, String.Format(CultureInfo.InvariantCulture, "<ColumnFamily generation=\"{0}\"", fragmentSchema.AccessGroups.SelectMany(ag => ag.ColumnFamilies).Max(cf => cf.Generation) + 1));
                            projectNs.AlterTable(nameof(EntityFragment), newFragmentSchema);
                        }
                    }

                    // The wrapper receives the underlying factory and the entity types registered
                    // for the Project bindings.
                    return new Alrinor.Sprout.Persistence.KeyValue.EntityManagerFactory(projectMgr, ProjectEntityBindings.Instance.RegisteredEntityTypes);
                case EntityManagerFactoryKind.Universal:
                    {
                        var universalMgr = EntityManagerFactory.CreateEntityManagerFactory(
                            connectionString, UniversalEntityBindings.Instance.GetPersistenceConfiguration(path));
                        var universalNs = universalMgr.RootNamespace;
                        if (!universalNs.TableExists(nameof(EntityFragment)))
                            universalNs.CreateTable(nameof(EntityFragment), UniversalEntityBindings.TableSchemaXml);
                        else
                        {
                            var schema = TableSchema.Parse(universalNs.GetTableSchema(nameof(EntityFragment), true));
                            if (schema.AccessGroups.SelectMany(ag => ag.ColumnFamilies).All(cf => cf.Name != UniversalEntityBindings.VectorColumnName))
                            {
                                var schemaXml = UniversalEntityBindings.TableSchemaXml;
                                var keyColumn = schema.AccessGroups.SelectMany(ag => ag.ColumnFamilies).FirstOrDefault(cf => cf.Name == UniversalEntityBindings.KeyColumnName);
                                // An existing key column with Id 3 means the stored Ids sit two
                                // above the target schema's, so every target Id is raised by 2,
                                // for example 1 to 3 and 2 to 4.
                                if (keyColumn != null && keyColumn.IdSpecified && keyColumn.Id == 3)
                                {
                                    var targetSchema = TableSchema.Parse(schemaXml);
                                    foreach (var columnFamily in targetSchema.AccessGroups.SelectMany(ag => ag.ColumnFamilies))
                                        columnFamily.Id = columnFamily.Id + 2;
                                    // The vector column now has Id 4, so the replace below finds no
                                    // Id 2 column; its generation is set here instead.
                                    targetSchema.AccessGroups.SelectMany(ag => ag.ColumnFamilies).Single(cf => cf.Name == UniversalEntityBindings.VectorColumnName).Generation = schema.AccessGroups.SelectMany(ag => ag.ColumnFamilies).Max(cf => cf.Generation) + 1;
                                    // The adjusted schema is serialized back to XML so the same
                                    // string replacement and AlterTable call below serve both
                                    // paths.
                                    schemaXml = targetSchema.ToString();
                                }

                                // With the generation computed as in the Project branch, this
                                // alters the table in place rather than recreating it.
                                var newSchema = schemaXml.Replace(ProjectEntityFragmentEntityBindings.CellIdColumnName, String.Format(CultureInfo.InvariantCulture, "<ColumnFamily generation=\"{0}\"", schema.AccessGroups.SelectMany(ag => ag.ColumnFamilies).Max(cf => cf.Generation) + 1));
                                universalNs.AlterTable(nameof(EntityFragment), newSchema);
                            }
                        }

                        return new Alrinor.Sprout.Persistence.KeyValue.EntityManagerFactory(universalMgr, UniversalEntityBindings.Instance.RegisteredEntityTypes);
                    }
                default:
                    // Any other enum value, including undefined numeric casts, ends here with the
                    // value named in the message.
                    throw new NotSupportedException(String.Format(CultureInfo.InvariantCulture, "The EntityManagerFactoryKind {0} is not supported.", factoryKind));
            }
        }

        public override IStorageServices GetStorageServices()
        {
            // Each call returns a new StorageServices instance; none is cached on the provider.
            return new StorageServices();
        }
    }
}

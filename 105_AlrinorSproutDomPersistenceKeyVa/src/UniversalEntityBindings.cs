/*
 * Builds the persistence configuration for the key-value inventory store and hands it out through
 * one lazily created instance. The first call to GetPersistenceConfiguration, holding the SyncRoot
 * lock, registers encoders, takes the default configuration and binds GenericSettings to a table,
 * a column family and a key taken from its Name. That configuration is cached in a static field.
 * Each call then returns a new configuration built from the cache, with a root namespace derived
 * from the path and with the review scan spec set.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq.Expressions;
using Cyvovan.Persistence;
using Cyvovan.Persistence.Bindings;
using Alrinor.Sprout.Dom.Project;

namespace Alrinor.Sprout.Dom.Persistence.KeyValue
{
    internal sealed partial class UniversalEntityBindings : EntityBindings
    {
        /// <summary>
        /// Lazy&lt;T&gt; built this way uses thread-safe publication, so concurrent first reads of
        /// Instance still create one object.
        /// </summary>
        private static readonly Lazy<UniversalEntityBindings> InstanceField =
            new Lazy<UniversalEntityBindings>(() => new UniversalEntityBindings());

        /// <summary>
        /// Shared base configuration, built once under the lock; callers only receive new
        /// configurations made from it.
        /// </summary>
        private static PersistenceConfiguration inventoryConfiguration;

        private UniversalEntityBindings()
        { }

        public static UniversalEntityBindings Instance
        {
            get { return InstanceField.Value; }
        }

        /// <summary>
        /// Gets the persistence configuration for all entity types in the new inventory format.
        /// </summary>
        /// <returns>The persistence configuration.</returns>
        public override PersistenceConfiguration GetPersistenceConfiguration(string path)
        {
            // The lock keeps two first callers from both building the configuration and
            // registering the same bindings twice.
            lock (SyncRoot)
            {
                if (inventoryConfiguration == null)
                {
                    // Encoders are registered before the default configuration is requested.
                    Serialization.RegisterEncoders();

                    inventoryConfiguration = GetDefaultPersistenceConfiguration();

                    BindingContext context = inventoryConfiguration.Binding;

                    // A false result means the binding context refused the table binding for
                    // GenericSettings, and the else branch below turns that into an exception.
                    if (context.RegisterTableBinding(typeof(GenericSettings),
                                                     new TableBinding(TableNames.GenericSettings)))
                    {
                        // Each tuple holds the entity type, its column family name and the second
                        // ColumnBinding argument, which is null here.
                        var columnBindings = new[]
                                             {
                                                 new Tuple<Type, string, string>(typeof(GenericSettings),
                                                                                 ColumnFamilyNames.Properties,
                                                                                 null)
                                             };

                        foreach (Tuple<Type, string, string> b in columnBindings)
                        {
                            if (!IsValidEntityType(b.Item1))
                            {
                                throw new InvalidDataException(string.Format(CultureInfo.InvariantCulture,
                                                                             "{0} seems not to be a valid entity type",
                                                                             b.Item1));
                            }

                            // A refused column binding throws, and RegisterEntityType below is
                            // then skipped for that type.
                            if (!context.RegisterColumnBinding(b.Item1, new ColumnBinding(b.Item2, b.Item3)))
                            {
                                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture,
                                                                    InvalidBindingToEntityTypeErrorMessage,
                                                                    b.Item1));
                            }

                            RegisterEntityType(b.Item1);
                        }

                        // GenericSettings entities are keyed by their Name property.
                        var settingsKeyBindings = new[]
                                                  {
                                                      new Tuple<Type, IKeyBinding>(typeof(GenericSettings),
                                                                                   new KeyBinding<GenericSettings>(entity => entity.Name)),
                                                  };

                        foreach (Tuple<Type, IKeyBinding> tuple in settingsKeyBindings)
                        {
                            if (!IsValidEntityType(tuple.Item1))
                            {
                                throw new InvalidDataException(string.Format(CultureInfo.InvariantCulture,
                                                                             "{0} seems not to be a valid entity type",
                                                                             tuple.Item1));
                            }

                            // A refused key binding throws with the same message used for refused
                            // column bindings.
                            if (!context.RegisterKeyBinding(tuple.Item1, tuple.Item2))
                            {
                                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture,
                                                                    InvalidBindingToEntityTypeErrorMessage,
                                                                    tuple.Item1));
                            }
                        }
                    }
                    else
                    {
                        throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture,
                                                            CannotOverwriteTableBindingErrorMessage,
                                                            typeof(GenericSettings)));
                    }
                }

                // Building a new configuration from the cache lets each call set its own namespace
                // without touching the shared instance.
                PersistenceConfiguration result = new PersistenceConfiguration(inventoryConfiguration);
                // For example, path "alpha" gives the inventory root namespace followed by
                // "/alpha", while a null or empty path leaves the root namespace unchanged.
                result.RootNamespace = InventoryDefinition.RootNamespace +
                                       (string.IsNullOrEmpty(path) ? string.Empty : "/" + path);
                result.ReviewScanSpec = ReviewScanSpec;
                return result;
            }
        }
    }
}

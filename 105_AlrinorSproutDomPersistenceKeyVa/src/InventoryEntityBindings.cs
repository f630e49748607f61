using System;
using System.Globalization;
using System.IO;

using Cyvovan;
using Cyvovan.Persistence;
using Cyvovan.Persistence.Bindings;

namespace Alrinor.Sprout.Dom.Persistence.KeyValue
{
    /// <summary>
    /// Binding definitions for inventory persistence.
    /// </summary>
    internal sealed class InventoryEntityBindings : EntityBindings
    {
        /// <summary>
        /// The instance is created lazily and only once, on first access to Instance.
        /// </summary>
        private static readonly Lazy<InventoryEntityBindings> InstanceField = new Lazy<InventoryEntityBindings>(() => new InventoryEntityBindings());
        /// <summary>
        /// Holds the shared configuration that every call copies; it stays null until the first
        /// call to GetPersistenceConfiguration and is only read or written under
        /// EntityBindings.SyncRoot.
        /// </summary>
        private static object inventoryConfiguration;

        /// <summary>
        /// Default ctor.
        /// </summary>
        private InventoryEntityBindings()
        {

        }

        public static InventoryEntityBindings Instance
        {
            get { return InstanceField.Value; }
        }

        /// <summary>
        /// Gets a persistence configuration object for the inventory definition.
        /// </summary>
        /// <remarks>Do not cache within an instance of this class since we
        /// don't know who will change it.</remarks>
        /// <param name="path">
        /// The path where to store the inventory. If not provided or a zero
        /// length string, it defaults to the inventory root namespace.
        /// </param>
        /// <returns>A persistence configuration object for the inventory definition.</returns>
        public override PersistenceConfiguration GetPersistenceConfiguration(string path)
        {
            // The lock guards both the one-time setup and the copy, so no caller can copy the
            // shared configuration while another thread is still registering bindings into it.
            lock (EntityBindings.SyncRoot)
            {
                // The bindings are registered only once per process; the null check runs under the
                // lock, so concurrent first calls cannot register the same types twice, which
                // would make the Register calls report a conflict and throw.
                if (inventoryConfiguration == null)
                {
                    // Encoders are registered before any binding so the default configuration and
                    // the bindings below are set up after serialization support is in place.
                    Serialization.RegisterEncoders();
                    inventoryConfiguration = GetDefaultPersistenceConfiguration();
                    BindingContext context = ((PersistenceConfiguration)inventoryConfiguration).Binding;

                    {
                        // Several types share one table name; they are told apart by the column
                        // qualifier registered in the next block, so a table name here must match
                        // the column family given for the same type there.
                        var bindings = new[]
                        {
                            // The target, watch, diagram and collision types are in no part of this program.
#if INVENTORY_TARGET_TYPES
                            new
                            {
                                tableType = typeof(ColumnDefinition),
                                tableName = "table"
                            },
                            new
                            {
                                tableType = typeof(DeviceInfo),
                                tableName = "table"
                            },
                            new
                            {
                                tableType = typeof(EntityTypeDefinition),
                                tableName = "table"
                            },
                            new
                            {
                                tableType = typeof(Link),
                                tableName = "link"
                            },
#endif
                            new
                            {
                                tableType = typeof(global::Alrinor.Sprout.Dom.Project.InventoryDefinition),
                                tableName = "inventory"
                            },
#if INVENTORY_TARGET_TYPES
                            new
                            {
                                tableType = typeof(InventoryItem),
                                tableName = "watch"
                            },
                            new
                            {
                                tableType = typeof(TargetCommonInfoDefinition),
                                tableName = "target"
                            },
                            new
                            {
                                tableType = typeof(SimpleTargetDefinition),
                                tableName = "target"
                            },
                            new
                            {
                                tableType = typeof(MultiTargetDefinition),
                                tableName = "target"
                            },
                            new
                            {
                                tableType = typeof(SpecialTargetDefinition),
                                tableName = "target"
                            },
                            new
                            {
                                tableType = typeof(MultiTargetItem),
                                tableName = "watch"
                            },
                            new
                            {
                                tableType = typeof(WatchItem),
                                tableName = "watch"
                            },
                            new
                            {
                                tableType = typeof(HousingInfoDefinition),
                                tableName = "target"
                            },
                            new
                            {
                                tableType = typeof(MagnetShapeInfoDefinition),
                                tableName = "target"
                            },
                            new
                            {
                                tableType = typeof(MagnetShapeInfoMagnetDefinition),
                                tableName = "target"
                            },
#endif
                            new
                            {
                                tableType = typeof(GenericSettings),
                                tableName = "generic"
                            },
#if INVENTORY_TARGET_TYPES
                            new
                            {
                                tableType = typeof(Diagram),
                                tableName = "diagram"
                            },
                            new
                            {
                                tableType = typeof(GraphItem),
                                tableName = "diagram"
                            },
                            new
                            {
                                tableType = typeof(LineItem),
                                tableName = "diagram"
                            },
                            new
                            {
                                tableType = typeof(TextItem),
                                tableName = "diagram"
                            },
                            new
                            {
                                tableType = typeof(FilledPolygonItem),
                                tableName = "diagram"
                            },
                            new
                            {
                                tableType = typeof(CollisionModel),
                                tableName = "collisionSet"
                            }
#endif
                        };
                        foreach (var binding in bindings)
                        {
                            // Every type is checked before it is bound; an invalid one stops the
                            // whole setup, and because the shared configuration was already
                            // assigned, later calls skip the setup and use what was registered so
                            // far.
                            if (!IsValidEntityType(binding.tableType))
                            {
                                throw new InvalidDataException(string.Format(CultureInfo.InvariantCulture, "Invalid table type {0}", binding.tableType));
                            }

                            // A false result means the type already has a table binding, and the
                            // setup stops with an exception rather than keeping a second,
                            // conflicting mapping.
                            if (!context.RegisterTableBinding(binding.tableType, new TableBinding(binding.tableName)))
                            {
                                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Conflicting table definition for type {0}", binding.tableType));
                            }
                        }
                    }

                    {
                        // This list must cover the same types as the table list; a type is
                        // registered as an entity type only here, after its column binding
                        // succeeds.
                        var bindings = new[]
                        {
#if INVENTORY_TARGET_TYPES
                            new
                            {
                                // Column family equals the table name chosen above, and the
                                // qualifier tells apart types stored in the same family, such as
                                // the several target definitions in "target".
                                tableType = typeof(ColumnDefinition),
                                cf = "table",
                                cq = "columnDefinition"
                            },
                            new
                            {
                                tableType = typeof(DeviceInfo),
                                cf = "table",
                                cq = "deviceInfo"
                            },
                            new
                            {
                                tableType = typeof(EntityTypeDefinition),
                                cf = "table",
                                cq = "entityTypeDefinition"
                            },
                            new
                            {
                                tableType = typeof(Link),
                                cf = "link",
                                cq = "link"
                            },
#endif
                            new
                            {
                                tableType = typeof(global::Alrinor.Sprout.Dom.Project.InventoryDefinition),
                                cf = "inventory",
                                cq = "inventoryDefinition"
                            },
#if INVENTORY_TARGET_TYPES
                            new
                            {
                                tableType = typeof(InventoryItem),
                                cf = "watch",
                                cq = "inventoryItem"
                            },
                            new
                            {
                                tableType = typeof(TargetCommonInfoDefinition),
                                cf = "target",
                                cq = "targetCommonInfoDefinition"
                            },
                            new
                            {
                                tableType = typeof(SimpleTargetDefinition),
                                cf = "target",
                                cq = "simpleTargetDefinition"
                            },
                            new
                            {
                                tableType = typeof(MultiTargetDefinition),
                                cf = "target",
                                cq = "multiTargetDefinition"
                            },
                            new
                            {
                                tableType = typeof(SpecialTargetDefinition),
                                cf = "target",
                                cq = "specialTargetDefinition"
                            },
                            new
                            {
                                tableType = typeof(MultiTargetItem),
                                cf = "watch",
                                cq = "multiTargetItem"
                            },
                            new
                            {
                                tableType = typeof(WatchItem),
                                cf = "watch",
                                cq = "watchItem"
                            },
                            new
                            {
                                tableType = typeof(HousingInfoDefinition),
                                cf = "target",
                                cq = "housingInfoDefinition"
                            },
                            new
                            {
                                tableType = typeof(MagnetShapeInfoDefinition),
                                cf = "target",
                                cq = "magnetShapeInfoDefinition"
                            },
                            new
                            {
                                tableType = typeof(MagnetShapeInfoMagnetDefinition),
                                cf = "target",
                                cq = "magnetShapeInfoMagnetDefinition"
                            },
#endif
                            new
                            {
                                tableType = typeof(GenericSettings),
                                cf = "generic",
                                cq = default(string)
                            },
#if INVENTORY_TARGET_TYPES
                            new
                            {
                                tableType = typeof(Diagram),
                                cf = "diagram",
                                cq = "diagram"
                            },
                            new
                            {
                                tableType = typeof(GraphItem),
                                cf = "diagram",
                                cq = "graphItem"
                            },
                            new
                            {
                                tableType = typeof(LineItem),
                                cf = "diagram",
                                cq = "lineItem"
                            },
                            new
                            {
                                tableType = typeof(TextItem),
                                cf = "diagram",
                                cq = "textItem"
                            },
                            new
                            {
                                tableType = typeof(FilledPolygonItem),
                                cf = "diagram",
                                cq = "filledPolygonItem"
                            },
                            new
                            {
                                tableType = typeof(CollisionModel),
                                cf = "collisionSet",
                                cq = "collisionModel"
                            }
#endif
                        };
                        foreach (var binding in bindings)
                        {
                            if (!IsValidEntityType(binding.tableType))
                            {
                                throw new InvalidDataException(string.Format(CultureInfo.InvariantCulture, "Invalid table type {0}", binding.tableType));
                            }

                            // Only a type whose column binding was accepted is registered as an
                            // entity type, so a conflict leaves that type unregistered and aborts
                            // the setup with an exception.
                            if (context.RegisterColumnBinding(binding.tableType, new ColumnBinding(binding.cf, binding.cq)))
                            {
                                RegisterEntityType(binding.tableType);
                            }
                            else
                            {
                                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Conflicting column definition for type {0}", binding.tableType));
                            }
                        }
                    }

                    {
                        // Only GenericSettings gets an explicit key, taken from its Name, so two
                        // settings with the same Name map to the same row key; the other types
                        // keep the default key handling.
                        var keyBindings = new[] {
                            new
                            {
                                // GenericSettings is the one type bound with a null column
                                // qualifier, so its records are stored under the column family
                                // "generic" alone.
                                tableType = typeof(GenericSettings),
                                binding = new KeyBinding<GenericSettings>(x => x.Name)
                            }
                        };
                        foreach (var keyBinding in keyBindings)
                        {
                            if (!IsValidEntityType(keyBinding.tableType))
                            {
                                throw new InvalidDataException(string.Format(CultureInfo.InvariantCulture, "Invalid table type {0}", keyBinding.tableType));
                            }

                            // A false result means a key binding already exists for the type,
                            // which is treated as a conflict.
                            if (!context.RegisterKeyBinding(keyBinding.tableType, keyBinding.binding))
                            {
                                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Conflicting key definition for type {0}", keyBinding.tableType));
                            }
                        }
                    }
                }

                // Each call returns a new configuration built from the shared one, so a caller
                // that changes RootNamespace or other settings on its copy does not alter what
                // later callers receive.
                var configuration = new PersistenceConfiguration((PersistenceConfiguration)inventoryConfiguration);
                // The root namespace is the inventory root alone when path is null or empty;
                // otherwise path is appended after a backslash, e.g. path "sub" gives the root
                // namespace followed by "\sub".
                configuration.RootNamespace = Alrinor.Sprout.Dom.Project.InventoryDefinition.RootNamespace + (!string.IsNullOrEmpty(path) ? @"\" + path : string.Empty);
                // The review scan spec is set on each copy rather than taken from the shared
                // configuration.
                configuration.ReviewScanSpec = ReviewScanSpec;
                return configuration;
            }
        }
    }
}

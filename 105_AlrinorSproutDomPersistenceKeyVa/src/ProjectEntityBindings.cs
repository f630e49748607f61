using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using Alrinor.Sprout.Dom.Features;
using Cyvovan;
using Cyvovan.Persistence;
using Cyvovan.Persistence.Bindings;
using Alrinor.Sprout.Dom.Project;

namespace Alrinor.Sprout.Dom.Persistence.KeyValue
{
	/// <summary>
	/// Single shared instance that holds the one-time bindings for project entities.
	/// </summary>
	internal sealed class ProjectEntityBindings : EntityBindings
	{
		private static readonly Lazy<ProjectEntityBindings> InstanceField = new Lazy<ProjectEntityBindings>(() => new ProjectEntityBindings());

		private static object projectConfiguration;

		private ProjectEntityBindings()
		{
		}

		public static ProjectEntityBindings Instance
		{
			get
			{
				return InstanceField.Value;
			}
		}

		public override PersistenceConfiguration GetPersistenceConfiguration(string path)
		{
			// Both null and empty paths are rejected, since an empty path would place the project
			// directly under the root namespace with a trailing "/".
			if (string.IsNullOrEmpty(path))
			{
				throw new ArgumentNullException("path");
			}

			lock (SyncRoot)
			{
				// The shared configuration and all its bindings are built only once, on the first
				// call, under SyncRoot; every later call reuses it, so edits to the tables below
				// take effect only for a fresh process.
				if (projectConfiguration == null)
				{
					// Encoders are registered before the default configuration is created, so the
					// bindings below are set up with them already in place.
					Serialization.RegisterEncoders();
					projectConfiguration = GetDefaultPersistenceConfiguration();
					BindingContext binding = ((PersistenceConfiguration)projectConfiguration).Binding;
					// DimensionalLineConstraint and the entity types below but Scan are in no part of this program.
#if SCAN_PROJECT_TYPES
					if (!binding.RegisterTableBinding(typeof(DimensionalLineConstraint), new EntityBindings.TableBinding("DimensionalLineConstraint")))
					{
						throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Register table binding failed for {0}!", typeof(DimensionalLineConstraint)));
					}
#endif

					// A null qualifier binds the entity to the whole column family; several types
					// share a family, such as "Color" or "Status", and are kept apart only by
					// their qualifiers or by type.
					var columnBindings = new[]
					{
#if SCAN_PROJECT_TYPES
						new { EntityType = typeof(TestElement), ColumnFamily = "TestProperty1", ColumnQualifier = (string)null },
#endif
						new { EntityType = typeof(Scan), ColumnFamily = "BuildMaterialCondition", ColumnQualifier = "BuildMaterialConditionColumn" },
#if SCAN_PROJECT_TYPES
						new { EntityType = typeof(References), ColumnFamily = "AbsoluteOrientationStatus", ColumnQualifier = "AbsoluteOrientationStatusColumn" },
						new { EntityType = typeof(ControlPointList), ColumnFamily = "SourceType", ColumnQualifier = "SourceTypeColumn" },
						new { EntityType = typeof(ControlPoint), ColumnFamily = "EstimatedCoordinate", ColumnQualifier = (string)null },
						new { EntityType = typeof(TiePointList), ColumnFamily = "Gravity", ColumnQualifier = (string)null },
						new { EntityType = typeof(CloudConstraint), ColumnFamily = "Output", ColumnQualifier = (string)null },
						new { EntityType = typeof(Tube), ColumnFamily = "MaterialCondition", ColumnQualifier = "MaterialConditionColumn" },
						new { EntityType = typeof(TransformationProject), ColumnFamily = "TransformationMode", ColumnQualifier = (string)null },
						new { EntityType = typeof(PointFilterSettings), ColumnFamily = "ColorRange", ColumnQualifier = (string)null },
						new { EntityType = typeof(ColorBase), ColumnFamily = "ColorOrigin", ColumnQualifier = (string)null },
						new { EntityType = typeof(Canvas), ColumnFamily = "ColorBackground", ColumnQualifier = (string)null },
						new { EntityType = typeof(KnownColorEntry), ColumnFamily = "Color", ColumnQualifier = (string)null },
						new { EntityType = typeof(NamedColor), ColumnFamily = "Color", ColumnQualifier = (string)null },
						new { EntityType = typeof(LicenseData), ColumnFamily = "Status", ColumnQualifier = (string)null },
						new { EntityType = typeof(Line), ColumnFamily = "ProjectProperties", ColumnQualifier = (string)null },
						new { EntityType = typeof(ResampledScan), ColumnFamily = "ScanMode", ColumnQualifier = "ScanModeColumn" },
						new { EntityType = typeof(ScanCoordinateSystem), ColumnFamily = "ScanMode", ColumnQualifier = "ScanModeColumn" },
						new { EntityType = typeof(Scanner), ColumnFamily = "Status", ColumnQualifier = "StatusColumn" },
						new { EntityType = typeof(EchoSpot), ColumnFamily = "Status", ColumnQualifier = (string)null },
						new { EntityType = typeof(ScannerSettings), ColumnFamily = "LineProperties", ColumnQualifier = (string)null },
						new { EntityType = typeof(Target), ColumnFamily = "TargetType", ColumnQualifier = (string)null }
#endif
					};
					foreach (var columnBinding in columnBindings)
					{
						if (!IsValidEntityType(columnBinding.EntityType))
						{
							throw new InvalidDataException(string.Format(CultureInfo.InvariantCulture, "Type {0} is not a valid entity type.", columnBinding.EntityType));
						}

						// Registration returns false when it fails; this is raised as an error, so
						// a bad entry stops the whole setup instead of being skipped.
						if (!binding.RegisterColumnBinding(columnBinding.EntityType, new ColumnBinding(columnBinding.ColumnFamily, columnBinding.ColumnQualifier)))
						{
							throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Register column binding failed for {0}!", columnBinding.EntityType));
						}

						// The type is recorded only after its column binding has succeeded.
						RegisterEntityType(columnBinding.EntityType);
					}

					var keyBindings = new[]
					{
						new { EntityType = typeof(GenericSettings), KeyBinding = (IKeyBinding)new KeyBinding<GenericSettings>(x => x.Name) }
					};
					foreach (var keyBinding in keyBindings)
					{
						if (!IsValidEntityType(keyBinding.EntityType))
						{
							throw new InvalidDataException(string.Format(CultureInfo.InvariantCulture, "Type {0} is not a valid entity type.", keyBinding.EntityType));
						}

						if (!binding.RegisterKeyBinding(keyBinding.EntityType, keyBinding.KeyBinding))
						{
							throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Register key binding failed for {0}!", keyBinding.EntityType));
						}
					}
				}

				// Each call gets its own copy of the shared configuration, so setting the
				// namespace here never changes what other projects see.
				var persistenceConfiguration = new PersistenceConfiguration((PersistenceConfiguration)projectConfiguration);
				// Each project is stored under its own namespace, for example path "p1" gives
				// RootProjectNamespace + "/p1".
				persistenceConfiguration.RootNamespace = Project.InventoryDefinition.RootProjectNamespace + "/" + path;
				persistenceConfiguration.ReviewScanSpec = ReviewScanSpec;
				return persistenceConfiguration;
			}
		}
	}
}

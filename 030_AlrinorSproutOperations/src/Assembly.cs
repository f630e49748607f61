/*
 * Registers this module's operation services and a table of per-entity-type operation factories,
 * and keeps the active project's query cache in step with successful operations. Initialize
 * exports an operation factory provider and an operation history provider through
 * ServiceProvider.Current and hooks the scheduler's success event. It then fills
 * OperationProviders with creation, modification and deletion factories keyed by domain entity
 * type. Modification factories come in two forms: whole-entity ones that receive the modified
 * type, and property-level ones keyed by an expression that selects one getter. Uninitialize takes
 * back the factory table and the event hook, so it belongs after Initialize and the two should be
 * paired.
 */
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Operations.Contracts;
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace Alrinor.Sprout.Operations
{
	/// <summary>
	/// Abstract, so it is never instantiated; every member is static. Its effects live in the
	/// shared OperationProviders registry, the scheduler's OperationSucceeded event and
	/// ServiceProvider.Current.
	/// </summary>
	public abstract class Assembly
	{
		/// <summary>
		/// Registration runs in this order: services, event hook, creation factories, modification
		/// factories (whole-entity and property-level mixed), then deletion factories. A second
		/// call would subscribe OnOperationSucceeded a second time and repeat every Add.
		/// </summary>
		public static void Initialize()
		{
			// Both exports pass null as the second argument. The second call casts
			// ServiceProvider.Current to IServiceLocator explicitly, which throws
			// InvalidCastException if Current does not implement that interface.
			ServiceProvider.Current.RegisterExport<global::Alrinor.Sprout.Operations.Contracts.IOperationFactoryProvider>(new OperationFactoryProvider(), null);
			((global::Alrinor.Sprout.Core.Modularity.IServiceLocator) global::Alrinor.Sprout.Core.Modularity.ServiceProvider.Current).RegisterExport<global::Alrinor.Sprout.Operations.Contracts.IOperationHistoryProvider>(new OperationHistoryProvider(), null);
			// The active project's query cache drops the types that an operation, undo or redo changed, as the
			// program's model event relay (part 127) does on its model-changing event.
			Operation.Scheduler.OperationSucceeded += OnOperationSucceeded;
			// Creation factories take only the operation context. FeatureEntity, ImageGroup and
			// TPSTraverseApplication are registered again further down for modification and
			// deletion. Registrations for the same type and the same lambda shape differ only in
			// the operation class they construct.
			OperationProviders.Add<Alrinor.Sprout.Dom.Features.FeatureEntity>((ctx) => new CreateFeatureOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Imaging.GeoreferencedImage>((ctx) => new CreateGeoreferencedImageOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Imaging.ImageGroup>((ctx) => new CreateImageGroupOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication>((ctx) => new CreateTPSTraverseApplicationOperation(ctx));
			// Property-level modification: the tree built here is entity => entity.PointId, made
			// from the getter that reflection finds, public or not, taking no parameters. If the
			// getter were missing, GetMethod would return null and Expression.Property would throw
			// ArgumentNullException. Initialize would then stop with the earlier registrations
			// already made.
			var entityIdParameter = Expression.Parameter(typeof(Alrinor.Sprout.Dom.AbstractPoint), "entity");
			OperationProviders.Add<Alrinor.Sprout.Dom.AbstractPoint>(Expression.Lambda<Func<Alrinor.Sprout.Dom.AbstractPoint, object>>(Expression.Property(entityIdParameter, typeof(Alrinor.Sprout.Dom.AbstractPoint).GetMethod("get_PointId", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] {
		}, null)), new ParameterExpression[] {
			entityIdParameter
		}), (entityId, modifiedProperty, ctx) => new ModifyAbstractPointPointIdOperation(entityId, modifiedProperty, ctx));
			// Whole-entity modification factories receive the modified type and the context.
			// Unlike the selector-keyed registrations, they carry no property expression.
			OperationProviders.Add<Alrinor.Sprout.Dom.Infrastructure.Alignment>((modifiedType, ctx) => new ModifyAlignmentOperation(modifiedType, ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Coding.CodeLookupTable>((modifiedType, ctx) => new ModifyCodeLookupTableOperation(modifiedType, ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Features.ComparisonMap>((modifiedType, ctx) => new ModifyComparisonMapOperation(modifiedType, ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Features.CutFillMap>((modifiedType, ctx) => new ModifyCutFillMapOperation(modifiedType, ctx));
			// Unlike the other modification factories, this one takes only the context. That is
			// the same shape as the FeatureEntity creation and deletion registrations.
			OperationProviders.Add<Alrinor.Sprout.Dom.Features.FeatureEntity>((ctx) => new ModifyFeatureOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Gnss.GNSSBaseline>((modifiedType, ctx) => new ModifyGNSSBaselineOperation(modifiedType, ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Gnss.GNSSInterval>((modifiedType, ctx) => new ModifyGNSSIntervalOperation(modifiedType, ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Gnss.GNSSInstrumentSetupEntity>((modifiedType, ctx) => new ModifyGNSSInstrumentSetupOperation(modifiedType, ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Imaging.ImageGroup>((modifiedType, ctx) => new ModifyImageGroupOperation(modifiedType, ctx));
			// Same pattern as the PointId selector: entity => entity.Source. Its factory builds
			// the operation from entityId, modifiedProperty and ctx.
			var entityParameter = Expression.Parameter(typeof(Alrinor.Sprout.Dom.MeasurementEntity), "entity");
			OperationProviders.Add<Alrinor.Sprout.Dom.MeasurementEntity>(Expression.Lambda<Func<Alrinor.Sprout.Dom.MeasurementEntity, object>>(Expression.Property(entityParameter, typeof(Alrinor.Sprout.Dom.MeasurementEntity).GetMethod("get_Source", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] {
		}, null)), new ParameterExpression[] {
			entityParameter
		}), (entityId, modifiedProperty, ctx) => new ModifyMeasurementEntitySourceOperation(entityId, modifiedProperty, ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Level.Applications.LevelLineApplication>((modifiedType, ctx) => new ModifyLevelLineApplicationOperation(modifiedType, ctx));
			// One parameter expression serves the three TechnicalPoint selectors that follow. Each
			// lambda lists it as its own parameter, so sharing it is valid. Each getter yields a
			// separate registration with its own operation class.
			var technicalPointParameter = Expression.Parameter(typeof(Alrinor.Sprout.Dom.TechnicalPoint), "technicalPoint");
			OperationProviders.Add<Alrinor.Sprout.Dom.TechnicalPoint>(Expression.Lambda<Func<Alrinor.Sprout.Dom.TechnicalPoint, object>>(Expression.Property(technicalPointParameter, typeof(Alrinor.Sprout.Dom.TechnicalPoint).GetMethod("get_AbstractPoint", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] {
		}, null)), new ParameterExpression[] {
			technicalPointParameter
		}), (entityId, modifiedProperty, ctx) => new ModifyTechnicalPointAbstractPointOperation(entityId, modifiedProperty, ctx));
			// Second TechnicalPoint selector, technicalPoint => technicalPoint.Position. It is
			// distinct from the AbstractPoint selector above, so the two map to different
			// operations.
			OperationProviders.Add<Alrinor.Sprout.Dom.TechnicalPoint>(Expression.Lambda<Func<Alrinor.Sprout.Dom.TechnicalPoint, object>>(Expression.Property(technicalPointParameter, typeof(Alrinor.Sprout.Dom.TechnicalPoint).GetMethod("get_Position", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] {
		}, null)), new ParameterExpression[] {
			technicalPointParameter
		}), (entityId, modifiedProperty, ctx) => new ModifyTechnicalPointPositionOperation(entityId, modifiedProperty, ctx));
			// Third TechnicalPoint selector, for GNSSPppMeasurementInfo. TechnicalPoint has no
			// whole-entity modification registration here, only these three property-level ones.
			OperationProviders.Add<Alrinor.Sprout.Dom.TechnicalPoint>(Expression.Lambda<Func<Alrinor.Sprout.Dom.TechnicalPoint, object>>(Expression.Property(technicalPointParameter, typeof(Alrinor.Sprout.Dom.TechnicalPoint).GetMethod("get_GNSSPppMeasurementInfo", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] {
		}, null)), new ParameterExpression[] {
			technicalPointParameter
		}), (entityId, modifiedProperty, ctx) => new ModifyTechnicalPointGNSSPppMeasurementInfoOperation(entityId, modifiedProperty, ctx));
			// Road gets a whole-entity modification factory here and a dedicated deletion
			// operation further down.
			OperationProviders.Add<Alrinor.Sprout.Dom.Infrastructure.Road.Road>((modifiedType, ctx) => new ModifyRoadOperation(modifiedType, ctx));
			// Scan's only modification registration is property-level, on Setup. ScanGroup, next,
			// is registered as a whole entity.
			var scanParameter = Expression.Parameter(typeof(Alrinor.Sprout.Dom.Features.Scan), "scan");
			OperationProviders.Add<Alrinor.Sprout.Dom.Features.Scan>(Expression.Lambda<Func<Alrinor.Sprout.Dom.Features.Scan, object>>(Expression.Property(scanParameter, typeof(Alrinor.Sprout.Dom.Features.Scan).GetMethod("get_Setup", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] {
		}, null)), new ParameterExpression[] {
			scanParameter
		}), (entityId, modifiedProperty, ctx) => new ModifyScanSetupOperation(entityId, modifiedProperty, ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Scanning.ScanGroup>((modifiedType, ctx) => new ModifyScanGroupOperation(modifiedType, ctx));
			// SetupEntity is keyed on its TechnicalPoint getter. TPSInstrumentSetup is registered
			// separately as a whole entity just after.
			var setupEntityParameter = Expression.Parameter(typeof(Alrinor.Sprout.Dom.SetupEntity), "entity");
			OperationProviders.Add<Alrinor.Sprout.Dom.SetupEntity>(Expression.Lambda<Func<Alrinor.Sprout.Dom.SetupEntity, object>>(Expression.Property(setupEntityParameter, typeof(Alrinor.Sprout.Dom.SetupEntity).GetMethod("get_TechnicalPoint", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] {
		}, null)), new ParameterExpression[] {
			setupEntityParameter
		}), (entityId, modifiedProperty, ctx) => new ModifySetupEntityTechnicalPointOperation(entityId, modifiedProperty, ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Tps.TPSInstrumentSetup>((modifiedType, ctx) => new ModifyTPSInstrumentSetupOperation(modifiedType, ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication>((modifiedType, ctx) => new ModifyTPSTraverseApplicationOperation(modifiedType, ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Tps.TPSMeasurement>((modifiedType, ctx) => new ModifyTPSMeasurementOperation(modifiedType, ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Tps.TPSCorrection>((modifiedType, ctx) => new ModifyTPSCorrectionOperation(modifiedType, ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Tps.TPSReflector>((modifiedType, ctx) => new ModifyTPSReflectorOperation(modifiedType, ctx));
			// Deletion factories take only the context. Many types share the generic
			// DeleteEntityOperation, while types such as AbstractPoint, DataSource or Image get a
			// dedicated operation class.
			OperationProviders.Add<Alrinor.Sprout.Dom.AbstractPoint>((ctx) => new DeleteAbstractPointOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Infrastructure.Alignment>((ctx) => new DeleteAlignmentOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Project.AsciiTemplate>((ctx) => new DeleteEntityOperation(ctx));
			// ApplicationEntity uses the generic deletion. LevelLineApplication and
			// TPSTraverseApplication are registered later with their own deletion operations.
			OperationProviders.Add<Alrinor.Sprout.Dom.ApplicationEntity>((ctx) => new DeleteEntityOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Imaging.CameraCalibration>((ctx) => new DeleteCameraCalibrationOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Project.CameraFlightTemplate>((ctx) => new DeleteEntityOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Coding.CodeTable>((ctx) => new DeleteEntityOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionTemplate>((ctx) => new DeleteEntityOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.DataSource>((ctx) => new DeleteDataSourceOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Features.FeatureEntity>((ctx) => new DeleteFeatureEntityOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Coding.FreeCode>((ctx) => new DeleteEntityOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.GenericSettings>((ctx) => new DeleteEntityOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Gnss.GNSSAntenna>((ctx) => new DeleteEntityOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Gnss.GNSSChain>((ctx) => new DeleteGNSSChainOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Gnss.GNSSInterval>((ctx) => new DeleteGNSSIntervalOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Gnss.GNSSMessageGroup>((ctx) => new DeleteEntityOperation(ctx));
			// The fully qualified name resolves to the same DeleteEntityOperation as the
			// unqualified uses. Lookup inside this namespace finds its own members before those
			// brought in by using directives.
			OperationProviders.Add<Alrinor.Sprout.Dom.Gnss.GNSSPlanning>((ctx) => new Alrinor.Sprout.Operations.DeleteEntityOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Gnss.GNSSTrack>((ctx) => new DeleteGNSSTrackOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Group>((ctx) => new DeleteEntityOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Imaging.Image>((ctx) => new DeleteImageOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Imaging.ImageGroup>((ctx) => new DeleteImageGroupOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Features.Layer>((ctx) => new DeleteLayerOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Level.Applications.LevelLineApplication>((ctx) => new DeleteLevelLineApplicationOperation(ctx));
			// MeasurementEntity gets a dedicated deletion. TPSMeasurement has a modification
			// registration above but no deletion entry of its own.
			OperationProviders.Add<Alrinor.Sprout.Dom.MeasurementEntity>((ctx) => new DeleteMeasurementEntityOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Imaging.Panorama>((ctx) => new DeletePanoramaOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Result>((ctx) => new DeleteResultOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Infrastructure.Road.Road>((ctx) => new DeleteRoadOperation(ctx));
			// SetupEntity, Scan and TechnicalPoint each get their own deletion operation.
			// ScanGroup uses the generic one.
			OperationProviders.Add<Alrinor.Sprout.Dom.SetupEntity>((ctx) => new DeleteSetupEntityOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Features.Scan>((ctx) => new DeleteScanOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Scanning.ScanGroup>((ctx) => new DeleteEntityOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.TechnicalPoint>((ctx) => new DeleteTechnicalPointOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Tps.TPSCalibration>((ctx) => new DeleteTPSCalibrationOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Tps.TPSCorrection>((ctx) => new DeleteTPSCorrectionOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Tps.TPSReflector>((ctx) => new DeleteTPSReflectorOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication>((ctx) => new DeleteTPSTraverseApplicationOperation(ctx));
			// The coordinate-system types, from transformation sets to CSCS models, each have a
			// dedicated deletion operation.
			OperationProviders.Add<Alrinor.Sprout.Dom.CoordinateSystems.TransformationSet>((ctx) => new DeleteTransformationSetOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.CoordinateSystems.Ellipsoid>((ctx) => new DeleteEllipsoidOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.CoordinateSystems.Projections.Projection>((ctx) => new DeleteProjectionOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Transformation>((ctx) => new DeleteTransformationOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.CoordinateSystems.GeoidModel>((ctx) => new DeleteGeoidModelOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.CoordinateSystems.CscsModel>((ctx) => new DeleteCscsModelOperation(ctx));
			// Of the two audit log entry types, ArchiveAuditLogEntry uses the generic deletion and
			// OperationAuditLogEntry a dedicated one.
			OperationProviders.Add<Alrinor.Sprout.Dom.ArchiveAuditLogEntry>((ctx) => new DeleteEntityOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.Gnss.GNSSReferenceStation>((ctx) => new DeleteEntityOperation(ctx));
			OperationProviders.Add<Alrinor.Sprout.Dom.OperationAuditLogEntry>((ctx) => new DeleteOperationAuditLogEntryOperation(ctx));
		}
		/// <summary>
		/// The operation providers are cleared and the query cache handler is detached; the two
		/// services exported in Initialize stay registered with ServiceProvider.Current.
		/// </summary>
		public static void Uninitialize()
		{
			// After this, lookups through OperationProviders find none of the factories added in
			// Initialize until Initialize runs again.
			OperationProviders.Clear();
			// Removing a method-group handler drops one matching subscription. If Initialize had
			// run twice, one subscription would remain and the cache would still be cleared.
			Operation.Scheduler.OperationSucceeded -= OnOperationSucceeded;
		}

		/// <summary>
		/// Runs inside the scheduler's raise of OperationSucceeded, as an ordinary event handler,
		/// for every succeeded operation, including undo and redo.
		/// </summary>
		private static void OnOperationSucceeded(object sender, OperationSucceededEventArgs e)
		{
			// The && short-circuit keeps ActiveProject from being read when no project is active.
			// The Equals test limits clearing to operations whose unit provider is the active
			// project's catalog, so operations on other catalogs leave this cache untouched.
			if (Workspace.Project.ProjectPerspective.HasActiveProject && Workspace.Project.ProjectPerspective.ActiveProject.Catalog.Equals(e.OperationUnitProvider))
			{
				// ChangedEntities is passed through unchanged. With no active project, or a
				// different catalog, nothing is cleared and the event is ignored.
				Workspace.Project.ProjectPerspective.ActiveProject.QueryCache.Clear(e.ChangedEntities);
			}
		}
	}
}

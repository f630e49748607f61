/*
 * Converts records held in native TPS structures into domain entities and writes them to a
 * persistence catalog. Each import method first asks TPSData.MarkInUse whether the native record
 * may be used, then returns an object already cached under the record's dwDBHnd handle or builds a
 * new one, so repeated references share one instance. The Store and AddAll methods later walk
 * those caches and put each entity through a catalog operation unit, skipping whatever the
 * dbxImportOption date filter rejects. The public entry points each start a new data source, run
 * their step, log the elapsed time and report whether anything was written. Native record blocks
 * held by the importer are freed on Dispose.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Data.Mdb;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace;
using NativeLayouts;

namespace Converters
{
	internal sealed unsafe partial class DataImporter : ImporterBase
	{
		private readonly DataContext dataContext;
		/// <summary>
		/// Keyed by point id, so each id maps to one AbstractPoint. RestoreDbxEntitiesFromCatalog
		/// seeds it from the catalog and ImportAbstractPoint adds to it.
		/// </summary>
		private Dictionary<string, AbstractPoint> abstractPoints;
		private Dictionary<string, TechnicalPoint> reducedMeasurementPoints;
		private CodeLookupTable codeLookupTable;
		private ShapeStyleFactory shapeStyleFactory;
		/// <summary>
		/// Keyed by native dwDBHnd. ImportPoint fills it, GetReducedTechnicalPoint reads it, and
		/// StoreTechnicalPoints writes its values to the catalog.
		/// </summary>
		private Dictionary<uint, TechnicalPoint> importedTPSReducedPoints;
		/// <summary>
		/// Filled by the uint overload of MarkManagedDbxEntityInUsed. Because it is a set, marking
		/// a key twice has no further effect.
		/// </summary>
		private readonly HashSet<uint> managedDbxEntityInUsedKeys;
		private Dictionary<uint, IFeature> importedDbxFeatures;
		private Dictionary<uint, TPSCalibration> importedTPSCalibrations;
		private Dictionary<uint, TPSCorrection> importedTPSCorrections;
		private Dictionary<uint, TPSInstrumentInfo> importedTPSInstrumentInfos;
		private Dictionary<uint, ITPSMeasurement> importedTPSMeasurements;
		private Dictionary<uint, TPSInstrumentSetup> importedTPSInstrumentSetup;
		/// <summary>
		/// GetOrAdd in CreateReflector hands back an existing equal reflector, so one stored
		/// instance serves each repeated reflector.
		/// </summary>
		private DistinctValueCollection<string, TPSReflector> referenceReflectors;
		private Dictionary<uint, TransformationSet> transformationSets;
		/// <summary>
		/// Transformation sets already in the catalog. They are used to give new sets unique names
		/// and to detect sets that already exist.
		/// </summary>
		private IList<ITransformationSet> cachedTransformationSets;
		private Dictionary<uint, Ellipsoid> importedEllipsoids;
		private Dictionary<uint, Projection> importedProjections;
		private Dictionary<uint, Transformation> importedTransformations;
		private Dictionary<uint, CscsModel> importedCscsModels;
		/// <summary>
		/// Holds only paths whose file was found; StoreCscsModels uses it to load the model files.
		/// </summary>
		private Dictionary<uint, string> cscsModelFileMap;
		private IScanUtils scanUtils;
		private Dictionary<uint, GeoidModel> importedGeoidModels;
		private Dictionary<uint, string> geoidModelFileMap;
		private Dictionary<uint, CogoApplication> cogoApplications;
		private Dictionary<uint, StakeoutApplication> stakeoutApplications;
		private Dictionary<uint, TPSTraverseApplication> tpsTraverseApplications;
		private Dictionary<uint, Image> importedImages;
		/// <summary>
		/// Maps image handles to file paths. ImageImportWorker takes a concurrent copy of it before
		/// the parallel image import.
		/// </summary>
		private Dictionary<uint, string> dbxJpgFileMap;
		private uint currentDbxEntityId;
		private Dictionary<uint, Panorama> importedPanoramas;
		/// <summary>
		/// Native block owned by this importer; ReleaseNativeBuffers destroys its records and
		/// deletes it.
		/// </summary>
		private Block16Item65* primaryNativeRecords;
		/// <summary>
		/// Files in this set are deleted once panoramas have been stored.
		/// </summary>
		private HashSet<string> panoramaEntityFileSet;
		private Dictionary<uint, InteriorOrientation> importedInteriorOrientations;
		private Dictionary<uint, CameraCalibration> importedCameraCalibrations;
		private Dictionary<uint, ChipWindow> importedChipWindows;
		private Dictionary<uint, ImageGroup> importedImageGroups;
		private Dictionary<uint, FreeCode> importedFreeCodes;
		private TPSSettings tpsSettings;
		private DataSource dataSource;
		private double currentHeightOffset;
		private HashSet<uint> handledEntityKeys;
		private EntitySet<Entity> customEntities;
		private Block16Item62* secondaryNativeRecords;
		private Dictionary<uint, GNSSInstrumentSetupEntity> importedGnssInstrumentSetups;
		private List<GNSSAntenna> cachedGnssAntennas;
		private SetupEntityList instrumentImportMap;
		private List<GNSSBaseline> gpsBaselines;
		private DbxImportOptions dbxImportOption;
		/// <summary>
		/// Collects warnings, such as model files that cannot be located during import.
		/// </summary>
		private List<DataAuditInfo> auditInfoList;
		private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Each block has its records destroyed before its memory is deleted, and the pointer is
		/// then set to null. A second call therefore finds nothing to free and does nothing.
		/// </summary>
		private unsafe void ReleaseNativeBuffers()
		{
			Block16Item65* primary = this.primaryNativeRecords;
			if (primary != null)
			{
				TPSData.DestroyRecords((NativeRecord107*)primary, (NativeAllocator107*)primary);
				TPSData.Delete((void*)primary, 16ul);
				this.primaryNativeRecords = null;
			}
			Block16Item62* secondary = this.secondaryNativeRecords;
			if (secondary != null)
			{
				TPSData.DestroyRecords((NativeRecord104*)secondary, (NativeAllocator104*)secondary);
				TPSData.Delete((void*)secondary, 16ul);
				this.secondaryNativeRecords = null;
			}
		}
		public IDataSource DataSource
		{
			get
			{
				return this.dataSource;
			}
		}
		/// <summary>
		/// Falls back to TwoPointFiveD when there is no data context or the context has no project
		/// settings.
		/// </summary>
		public DimensionKind ProjectDimensionKind
		{
			get
			{
				DimensionKind result = DimensionKind.TwoPointFiveD;
				DataContext dataContext2 = this.dataContext;
				if (dataContext2 != null && dataContext2.ProjectSettings != null)
				{
					result = this.dataContext.ProjectSettings.ArcDimensionKind;
				}
				return result;
			}
		}
		/// <summary>
		/// The code table is only written back, and HasDataImported set, when the builder reports a
		/// change. An unchanged table leaves the result with just the new data source.
		/// </summary>
		public ImportResult ImportCodeTable(ICodeTable codeTable)
		{
			base.ThrowIfDisposed();
			if (codeTable == null)
			{
				throw new ArgumentNullException("codeTable");
			}
			ImportResult importResult = new ImportResult();
			Stopwatch stopwatch = Stopwatch.StartNew();
			NewDataSource();
			importResult.DataSource = this.dataSource;
			CodeTableBuilder codeTableBuilder = ImportCodetableData(codeTable);
			if (codeTableBuilder.IsModified)
			{
				codeTableBuilder.Build(codeTable);
				importResult.HasDataImported = true;
			}
			stopwatch.Stop();
			DataImporter.Logger.Info("Add codetable data in {0}ms", new object[]
			{
				stopwatch.ElapsedMilliseconds
			});
			return importResult;
		}
		/// <summary>
		/// Builds the field code table with no source table, merges it into codeLookupTable, and
		/// stores the lookup table in the same catalog unit. The finally block disposes the unit
		/// even when building or storing throws.
		/// </summary>
		public ImportResult ImportData()
		{
			base.ThrowIfDisposed();
			ImportResult importResult = new ImportResult();
			Stopwatch stopwatch = Stopwatch.StartNew();
			NewDataSource();
			importResult.DataSource = this.dataSource;
			ICatalogOperationUnit catalogOperationUnit = null;
			try
			{
				catalogOperationUnit = this.CreateCatalogOperationUnit(this.dataContext.Catalog);
				CodeTableBuilder codeTableBuilder = ImportCodetableData(null);
				if (codeTableBuilder.IsModified)
				{
					this.codeLookupTable.AddFieldCodeTable(this.dataSource, codeTableBuilder, true);
					this.StoreCodeLookupTable(catalogOperationUnit);
					importResult.HasDataImported = true;
				}
			}
			finally
			{
				if (catalogOperationUnit != null)
				{
					catalogOperationUnit.Dispose();
				}
			}
			stopwatch.Stop();
			DataImporter.Logger.Info("Put data in {0}ms", new object[]
			{
				stopwatch.ElapsedMilliseconds
			});
			return importResult;
		}
		/// <summary>
		/// The parameter has the same name as the field. this.transformationSets is the importer's
		/// own map of imported sets, while the unqualified name in the Contains and Add calls is
		/// the caller's list.
		/// </summary>
		public ImportResult ImportTransformationSets(IList<ITransformationSet> transformationSets)
		{
			base.ThrowIfDisposed();
			if (this.transformationSets == null)
			{
				throw new ArgumentNullException("transformationSets");
			}
			ImportResult importResult = new ImportResult();
			Stopwatch stopwatch = Stopwatch.StartNew();
			NewDataSource();
			importResult.DataSource = this.dataSource;
			// Sensor data is imported first so that the transformation-set map is filled before it
			// is walked below.
			this.ImportSensorData();
			DataContext dataContext2 = this.dataContext;
			if (dataContext2 != null && dataContext2.Catalog != null)
			{
				ICatalogOperationUnit catalogOperationUnit = null;
				try
				{
					catalogOperationUnit = ((ICatalogOperationUnitProvider)this.dataContext.Catalog).BeginReadWrite();
					// CSCS and geoid models are stored before the loop so that each set already
					// refers to the catalog's model instances when it is handed out.
					this.StoreCscsModels(catalogOperationUnit);
					this.StoreGeoidModels(catalogOperationUnit);
					foreach (TransformationSet current in this.transformationSets.Values)
					{
						// Only sets not yet persisted, which have an empty Id, are renamed against
						// the cached sets so their names don't collide.
						if (string.IsNullOrEmpty(((Entity)current).Id))
						{
							((ITransformationSet)current).EnsureUniqueNames(this.cachedTransformationSets);
						}
						Ellipsoid ellipsoid = current.Ellipsoid as Ellipsoid;
						// TryGetEllipsoid may replace the local through ref with the catalog's
						// matching instance. For a two-step set the Twostep parameter is repointed
						// as well, so both refer to the same ellipsoid object.
						if (ellipsoid != null && EllipsoidManager.Instance.TryGetEllipsoid(catalogOperationUnit, ref ellipsoid))
						{
							current.Ellipsoid = ellipsoid;
							if (current.TransformationSetKind == TransformationSetKind.TwoStep && current.ProjectedTransformation != null)
							{
								Twostep twostep = current.ProjectedTransformation.TransformationParam as Twostep;
								if (twostep != null)
								{
									twostep.Ellipsoid = ellipsoid;
								}
							}
						}
						Projection projection;
						if ((projection = (current.Projection as Projection)) != null && ProjectionManager.Instance.TryGetProjection(catalogOperationUnit, ref projection))
						{
							current.Projection = projection;
						}
						Transformation transformation;
						if ((transformation = (current.DatumTransformation as Transformation)) != null && TransformationManager.Instance.TryGetTransformation(catalogOperationUnit, ref transformation))
						{
							current.DatumTransformation = transformation;
						}
						Transformation transformation2;
						if ((transformation2 = (current.LocalTransformation as Transformation)) != null && TransformationManager.Instance.TryGetTransformation(catalogOperationUnit, ref transformation2))
						{
							current.LocalTransformation = transformation2;
						}
						Transformation transformation3;
						// For a two-step set the Twostep parameter's own ellipsoid is resolved and
						// also becomes the set's ellipsoid, replacing the one assigned earlier in
						// this loop.
						if ((transformation3 = (current.ProjectedTransformation as Transformation)) != null && TransformationManager.Instance.TryGetTransformation(catalogOperationUnit, ref transformation3))
						{
							current.ProjectedTransformation = transformation3;
							if (current.TransformationSetKind == TransformationSetKind.TwoStep)
							{
								Twostep twostep2 = transformation3.TransformationParam as Twostep;
								if (twostep2 != null)
								{
									Ellipsoid ellipsoid2 = twostep2.Ellipsoid as Ellipsoid;
									if (ellipsoid2 != null && EllipsoidManager.Instance.TryGetEllipsoid(catalogOperationUnit, ref ellipsoid2))
									{
										twostep2.Ellipsoid = ellipsoid2;
										current.Ellipsoid = ellipsoid2;
									}
								}
							}
						}
						// A set already in the caller's list is neither added again nor counted as
						// imported data.
						if (!transformationSets.Contains(current))
						{
							current.DataSource = this.dataSource;
							transformationSets.Add(current);
							importResult.HasDataImported = true;
						}
					}
				}
				finally
				{
					if (catalogOperationUnit != null)
					{
						catalogOperationUnit.Dispose();
					}
				}
			}
			stopwatch.Stop();
			DataImporter.Logger.Info("Add transformation sets in {0}ms", new object[]
			{
				stopwatch.ElapsedMilliseconds
			});
			return importResult;
		}
		/// <summary>
		/// The catalog is read before NewDataSource and ImportSensorData so that points, reflectors
		/// and cached sets are known when the import runs. The using block disposes the unit after
		/// the sets are stored.
		/// </summary>
		public ImportResult SaveAll()
		{
			base.ThrowIfDisposed();
			ImportResult importResult = new ImportResult();
			Stopwatch stopwatch = Stopwatch.StartNew();
			using (ICatalogOperationUnit catalogOperationUnit = this.RestoreDbxEntitiesFromCatalog(this.dataContext.Catalog))
			{
				NewDataSource();
				importResult.DataSource = this.dataSource;
				this.ImportSensorData();
				this.StoreTransformationSets(catalogOperationUnit, null);
				// Any imported set counts as imported data, including one that matched an existing
				// catalog set.
				if (this.transformationSets.Count > 0)
				{
					importResult.HasDataImported = true;
				}
			}
			stopwatch.Stop();
			DataImporter.Logger.Info("Put data in {0}ms", new object[]
			{
				stopwatch.ElapsedMilliseconds
			});
			return importResult;
		}
		/// <summary>
		/// Reads nine entity kinds in one query and fills the importer's caches from them. It
		/// returns the read-write unit still open, and the caller owns its disposal.
		/// </summary>
		private ICatalogOperationUnit RestoreDbxEntitiesFromCatalog(IPersistenceCatalog catalog)
		{
			if (catalog == null)
			{
				throw new ArgumentNullException("catalog");
			}
			ICatalogOperationUnit catalogOperationUnit = ((ICatalogOperationUnitProvider)catalog).BeginReadWrite();
			IEnumerable<Entity> entities = catalogOperationUnit.Get<Entity>(new Type[]
			{
				typeof(AbstractPoint),
				typeof(TechnicalPoint),
				typeof(TPSReflector),
				typeof(CodeLookupTable),
				typeof(TransformationSet),
				typeof(GNSSAntenna),
				typeof(GNSSTrack),
				typeof(GNSSInterval),
				typeof(GNSSInstrumentSetupEntity)
			});
			foreach (AbstractPoint current in from it in entities.OfType<AbstractPoint>()
			select it)
			{
				// TryAdd keeps the first point for a duplicate id.
				this.abstractPoints.TryAdd(current.PointId, current);
			}
			foreach (TechnicalPoint current2 in from it in entities.OfType<TechnicalPoint>()
			select it)
			{
				// Only reduced points with a point id are cached, keyed by that id.
				if (current2.PointRole == PointRole.Reduced && current2.AbstractPoint != null && current2.AbstractPoint.PointId != null)
				{
					this.reducedMeasurementPoints.TryAdd(current2.AbstractPoint.PointId, current2);
				}
			}
			this.referenceReflectors.AddRange(from it in entities.OfType<TPSReflector>()
			select it);
			// SingleOrDefault throws if the catalog holds more than one CodeLookupTable. When
			// there is none, an empty table is created.
			CodeLookupTable codeLookupTable = entities.OfType<CodeLookupTable>().SingleOrDefault<CodeLookupTable>();
			this.codeLookupTable = codeLookupTable;
			if (codeLookupTable == null)
			{
				this.codeLookupTable = new CodeLookupTable();
			}
			foreach (ITransformationSet current3 in from it in entities.OfType<TransformationSet>()
			select it)
			{
				this.cachedTransformationSets.Add(current3);
			}
			foreach (GNSSAntenna current4 in from it in entities.OfType<GNSSAntenna>()
			select it)
			{
				this.cachedGnssAntennas.Add(current4);
			}
			// Existing GNSS setups are registered in instrumentImportMap so that imported setups
			// can be matched against them.
			MdbImport.ImportSetups(from it in entities.OfType<GNSSInstrumentSetupEntity>()
			select it, this.instrumentImportMap);
			return catalogOperationUnit;
		}
		private ICatalogOperationUnit CreateCatalogOperationUnit(IPersistenceCatalog catalog)
		{
			if (catalog == null)
			{
				throw new ArgumentNullException("catalog");
			}
			return ((ICatalogOperationUnitProvider)catalog).BeginReadWrite();
		}
		private void MarkManagedDbxEntityInUsed(uint tempKey)
		{
			this.managedDbxEntityInUsedKeys.Add(tempKey);
		}
		/// <summary>
		/// A handle of 0 is treated as no reference and returns null without a lookup.
		/// </summary>
		private TechnicalPoint GetReducedTechnicalPoint(uint dbxEntityId)
		{
			TechnicalPoint result = null;
			if (dbxEntityId != 0u)
			{
				this.importedTPSReducedPoints.TryGetValue(dbxEntityId, out result);
			}
			return result;
		}
		/// <summary>
		/// Nothing is returned when MarkInUse refuses the record. A record with the low bit of
		/// pt_gos.dwFlag set is skipped unless ImportDeletedPoints is on. A null result from
		/// CreateTechnicalPoint is not cached, so the next call tries again.
		/// </summary>
		private unsafe TechnicalPoint ImportPoint(tPNT_PT* point)
		{
			TechnicalPoint result = null;
			if (this.MarkManagedDbxEntityInUsed((TPS_HANDLE*)point))
			{
				if (this.dbxImportOption.ImportDeletedPoints || (point->pt_gos.dwFlag & 1u) == 0u)
				{
					if (!this.importedTPSReducedPoints.TryGetValue(point->dwDBHnd, out result))
					{
						result = this.CreateTechnicalPoint(point, false);
						if (result != null)
						{
							this.importedTPSReducedPoints.AddChecked(point->dwDBHnd, result);
						}
					}
				}
			}
			return result;
		}
		/// <summary>
		/// A null reference, a set low bit in wEFlag, or an id whose first character is zero yields
		/// null. SetCommCode is applied on every call, including for a point taken from the cache.
		/// </summary>
		private unsafe AbstractPoint ImportAbstractPoint(tPNT_ID* point)
		{
			AbstractPoint result = null;
			if (!TPSData.IsReferenceNull((TPS_HANDLE*)point) && (point->pt_gos.wEFlag & 1) == 0)
			{
				char* pointId = TPSData.GetPointID(point->ptID);
				if (pointId != null && *(ushort*)pointId != 0)
				{
					string text = new string(pointId);
					if (!this.abstractPoints.TryGetValue(text, out result))
					{
						result = new AbstractPoint(text);
						this.abstractPoints.AddChecked(text, result);
					}
					SetCommCode(point, result);
				}
			}
			return result;
		}
		/// <summary>
		/// Same pattern as the other import wrappers: when MarkInUse refuses the record the result
		/// is null even if the handle is cached. Otherwise a cached feature is reused and only a
		/// cache miss builds a new one.
		/// </summary>
		private unsafe IFeature ImportFeature(tCEX* feature)
		{
			IFeature result = null;
			if (this.MarkManagedDbxEntityInUsed((TPS_HANDLE*)feature) && !this.importedDbxFeatures.TryGetValue(feature->dwDBHnd, out result))
			{
				result = this.ImportFeatureInternal(feature);
			}
			return result;
		}
		private unsafe TPSInstrumentMeasurement ImportTPSMeasurement(tSHOT* measurement)
		{
			ITPSMeasurement result = null;
			if (this.MarkManagedDbxEntityInUsed((TPS_HANDLE*)measurement) && !this.importedTPSMeasurements.TryGetValue(measurement->dwDBHnd, out result))
			{
				result = this.ImportSurveyData(measurement);
			}
			// The cast requires the stored measurement to be a TPSInstrumentMeasurement; a null
			// result passes through as null.
			return (TPSInstrumentMeasurement)result;
		}
		/// <summary>
		/// The four user-defined types keep the supplied name; every other type uses the standard
		/// name for that type. GetOrAdd returns an existing equal reflector, so the new object is
		/// dropped when one is already known.
		/// </summary>
		private TPSReflector CreateReflector(string reflectorName, ReflectorType reflectorType, double constant)
		{
			if (reflectorName == null)
			{
				throw new ArgumentNullException("reflectorName");
			}
			TPSReflector tPSReflector = new TPSReflector();
			if (reflectorType == ReflectorType.UserDefined1 || reflectorType == ReflectorType.UserDefined2 || reflectorType == ReflectorType.UserDefined3 || reflectorType == ReflectorType.UserDefined4)
			{
				tPSReflector.Name = reflectorName;
			}
			else
			{
				tPSReflector.Name = ValueConverters.GetReflectorName(reflectorType);
			}
			tPSReflector.Constant = constant;
			tPSReflector.DataSource = this.dataSource;
			return this.referenceReflectors.GetOrAdd(tPSReflector);
		}
		private unsafe TPSInstrumentSetup CreateTPSInstrumentSetup(tINST* instrument)
		{
			TPSInstrumentSetup result = null;
			if (this.MarkManagedDbxEntityInUsed((TPS_HANDLE*)instrument) && !this.importedTPSInstrumentSetup.TryGetValue(instrument->dwDBHnd, out result))
			{
				result = this.ImportTPSInstrumentSetup(instrument);
			}
			return result;
		}
		/// <summary>
		/// Works only when the source position is in a Grid CRS. X = X0 + cos(az)·hd and Y = Y0 +
		/// sin(az)·hd; for example, source (100, 200) with az 0 and hd 10 gives (110, 200). Z = Z0
		/// + height difference. The dimension becomes TwoD with XY, ThreeD with XY and Z, OneD with
		/// Z alone, and stays None otherwise.
		/// </summary>
		private void AdjustMeasurementTarget(ref ITPSMeasurement measurement)
		{
			ITPSMeasurement tPSMeasurement = measurement;
			if (tPSMeasurement != null)
			{
				ITechnicalPoint technicalPoint = ((IMeasurement)tPSMeasurement).SourceTechnicalPoint();
				ITechnicalPoint technicalPoint2 = ((IMeasurement)measurement).TargetTechnicalPoint();
				if (technicalPoint != null && technicalPoint2 != null)
				{
					IPosition position = technicalPoint.Position;
					IPosition position2 = technicalPoint2.Position;
					if (position != null && position.CRS != null && position.CRS.CoordinateSystem == CoordinateSystemKind.Grid)
					{
						double targetX = double.NaN;
						double targetY = double.NaN;
						double num = double.NaN;
						double num2 = measurement.Azimuth();
						double num3 = measurement.HorizontalDistance;
						DimensionKind dimension = DimensionKind.None;
						if (position.HasXY())
						{
							if (double.IsNaN(num3))
							{
								// A missing horizontal distance is derived from the measurement
								// before the XY coordinates are computed.
								num3 = measurement.CalculateHorizontalDistance();
							}
							if (!double.IsNaN(num3) && !double.IsNaN(num2))
							{
								targetX = position.X + Math.Cos(num2) * num3;
								targetY = position.Y + Math.Sin(num2) * num3;
								dimension = DimensionKind.TwoD;
							}
						}
						if (position.HasZ())
						{
							num = position.Z + measurement.HeightDifference();
						}
						if (dimension == DimensionKind.TwoD)
						{
							if (!double.IsNaN(num))
							{
								dimension = DimensionKind.ThreeD;
							}
						}
						else
						{
							dimension = (double.IsNaN(num) ? dimension : DimensionKind.OneD);
						}
						// With no target position, a new Position is built and given to the
						// target point.
						if (position2 == null)
						{
							Position newPosition = new Position(targetX, targetY, num, dimension);
							((IPosition)newPosition).CRS = position.CRS;
							technicalPoint2.Position = newPosition;
							return;
						}
						// An existing target position is updated in place. Its dimension is set
						// only when it is a concrete Position, and its CRS is always set to the
						// source's.
						Position position3 = position2 as Position;
						if (position3 != null)
						{
							position3.Dimension = dimension;
						}
						position2.X = targetX;
						position2.Y = targetY;
						position2.Z = num;
						position2.CRS = position.CRS;
					}
				}
			}
		}
		/// <summary>
		/// An index at or past the end of Sets returns null, as does a missing application or set
		/// list.
		/// </summary>
		private ITPSSetsOfAngles GetSetsOfAngles(int identity, TPSSetsOfAnglesApplication application)
		{
			if (application != null && application.Sets != null)
			{
				if (identity >= application.Sets.Count)
				{
					return null;
				}
				return application.Sets[identity];
			}
			return null;
		}
		/// <summary>
		/// Returns the first observation whose face-one or face-two target has the given point id,
		/// or null when there is none.
		/// </summary>
		private ITPSSetsOfAnglesObservation GetSetsOfAnglesObservation(ITPSSetsOfAngles setsOfAngles, IAbstractPoint abstractPoint)
		{
			if (setsOfAngles != null && abstractPoint != null)
			{
				foreach (ITPSSetsOfAnglesObservation current in setsOfAngles.Observations)
				{
					if ((current.FaceOne != null && ((IMeasurement)current.FaceOne).Target != null && ((IMeasurement)current.FaceOne).Target.TechnicalPoint != null && ((IMeasurement)current.FaceOne).Target.TechnicalPoint.AbstractPoint != null && ((IMeasurement)current.FaceOne).Target.TechnicalPoint.AbstractPoint.PointId.Equals(abstractPoint.PointId)) || (current.FaceTwo != null && ((IMeasurement)current.FaceTwo).Target != null && ((IMeasurement)current.FaceTwo).Target.TechnicalPoint != null && ((IMeasurement)current.FaceTwo).Target.TechnicalPoint.AbstractPoint != null && ((IMeasurement)current.FaceTwo).Target.TechnicalPoint.AbstractPoint.PointId.Equals(abstractPoint.PointId)))
					{
						return current;
					}
				}
				return null;
			}
			return null;
		}
		/// <summary>
		/// Expects a non-empty target list with at least one observation on the first target,
		/// because both are indexed at 0. The reduced orientation comes from that observation's
		/// face-one angle. If face one is missing, the face-two angle plus π is used, since face
		/// two points the opposite way.
		/// </summary>
		private void AssignReducedMeasurement(List<ITPSSetsOfAnglesTarget> targets, Dictionary<IAbstractPoint, TPSReducedMeasurement> reducedSurveyPoints, TPSInstrumentSetup instrumentSetup)
		{
			double horizontalDistance = 0.0;
			double verticalDistance = 0.0;
			TPSReducedMeasurement tPSReducedMeasurement = null;
			if (targets != null && reducedSurveyPoints != null && instrumentSetup != null)
			{
				IPosition position = instrumentSetup.TechnicalPoint.Position;
				double instrumentHeight = instrumentSetup.InstrumentHeight;
				if (targets[0].Observations[0] != null)
				{
					if (targets[0].Observations[0].FaceOne != null)
					{
						instrumentSetup.SetsOfAnglesApplication.ReducedOrientation = targets[0].Observations[0].FaceOne.HorizontalAngle;
					}
					else
					{
						if (targets[0].Observations[0].FaceTwo != null)
						{
							instrumentSetup.SetsOfAnglesApplication.ReducedOrientation = targets[0].Observations[0].FaceTwo.HorizontalAngle + 3.1415926535897931;
						}
					}
				}
				foreach (ITPSSetsOfAnglesTarget current in targets)
				{
					IAbstractPoint abstractPoint = null;
					// The target's point is taken from the first observation that has any face.
					foreach (ITPSSetsOfAnglesObservation current2 in current.Observations)
					{
						if (current2.FaceOne != null)
						{
							abstractPoint = ((IMeasurement)current2.FaceOne).Target.TechnicalPoint.AbstractPoint;
							break;
						}
						if (current2.FaceTwo != null)
						{
							abstractPoint = ((IMeasurement)current2.FaceTwo).Target.TechnicalPoint.AbstractPoint;
							break;
						}
					}
					if (abstractPoint != null)
					{
						tPSReducedMeasurement = null;
						ICoordinateReferenceSystem coordinateReferenceSystem = null;
						ITPSReflector reflector = null;
						double reflectorHeight = 0.0;
						if (reducedSurveyPoints.TryGetValue(abstractPoint, out tPSReducedMeasurement))
						{
							current.Reduced = tPSReducedMeasurement;
							tPSReducedMeasurement.Source = instrumentSetup;
							List<double> list = new List<double>();
							// Only active faces join the composite reduced measurement. Face-two
							// angles are converted to face one before averaging, so both faces
							// contribute to the same mean.
							foreach (ITPSSetsOfAnglesObservation current3 in current.Observations)
							{
								ITPSMeasurement tPSInstrumentMeasurement = null;
								if (current3.FaceOne != null)
								{
									tPSInstrumentMeasurement = current3.FaceOne;
									if (current3.IsActive)
									{
										((ICompositeMeasurement)current.Reduced).Measurements.Add((IMeasurement)tPSInstrumentMeasurement);
										current.IsActive = true;
										list.Add(tPSInstrumentMeasurement.HorizontalAngle);
									}
								}
								if (current3.FaceTwo != null)
								{
									tPSInstrumentMeasurement = current3.FaceTwo;
									if (current3.IsActive)
									{
										((ICompositeMeasurement)current.Reduced).Measurements.Add((IMeasurement)tPSInstrumentMeasurement);
										current.IsActive = true;
										list.Add(Numerics.HorizontalAngleToFaceOne(tPSInstrumentMeasurement.HorizontalAngle));
									}
								}
								if (tPSInstrumentMeasurement != null && ((IMeasurement)tPSInstrumentMeasurement).Target != null)
								{
									// The reflector height is overwritten for each observation, so
									// the last observation's value is the one used. The CRS stays
									// that of the first target unless a later one differs, in
									// which case it becomes Undefined.
									reflectorHeight = ((TPSTarget)((IMeasurement)tPSInstrumentMeasurement).Target).ReflectorHeight;
									ICoordinateReferenceSystem targetCrs = ((IMeasurement)tPSInstrumentMeasurement).Target.TechnicalPoint.CRS();
									if (coordinateReferenceSystem != null)
									{
										if (!coordinateReferenceSystem.IsUndefined() && !targetCrs.GeodeticDatumAndCoordinateSystemEquals(coordinateReferenceSystem))
										{
											coordinateReferenceSystem = CoordinateReferenceSystem.Undefined;
										}
									}
									else
									{
										coordinateReferenceSystem = targetCrs;
									}
									if (reflector == null)
									{
										reflector = ((IMeasurement)tPSInstrumentMeasurement).Reflector();
									}
								}
							}
							if (list.Count > 0)
							{
								double meanAngle = Angle.Mean(list);
								// When the mean of the raw angles differs from the reduced angle
								// by more than 1e-5, the reduced angle is treated as relative to
								// the orientation. The orientation is added and the sum is
								// normalized to radians.
								if (Angle.RelativeDifference(tPSReducedMeasurement.HorizontalAngle, meanAngle) > 1E-05)
								{
									tPSReducedMeasurement.HorizontalAngle = (instrumentSetup.SetsOfAnglesApplication.ReducedOrientation + tPSReducedMeasurement.HorizontalAngle).ToAngle(AngularUnit.Radian);
								}
							}
							double targetX = double.NaN;
							double targetY = double.NaN;
							double targetZ = double.NaN;
							if (tPSReducedMeasurement.Target == null)
							{
								ITPSTarget newTarget = new TPSTarget();
								ITPSReflector reflector2;
								if (reflector != null)
								{
									reflector2 = reflector;
								}
								else
								{
									reflector2 = TPSReflector.Reflectorless;
								}
								newTarget.Reflector = reflector2;
								newTarget.ReflectorHeight = reflectorHeight;
								tPSReducedMeasurement.Target = (ISetup)newTarget;
							}
							// Z = vd + Z0 + instrument height − reflector height; for example, 2 +
							// 50 + 1.6 − 1.5 = 52.1. If the distances cannot be computed, all
							// three coordinates stay NaN.
							if (((ITPSMeasurement)tPSReducedMeasurement).CalculateHorizontalAndVerticalDistance(ref horizontalDistance, ref verticalDistance))
							{
								tPSReducedMeasurement.HorizontalDistance = horizontalDistance;
								tPSReducedMeasurement.VerticalDistance = verticalDistance;
								double num3 = Math.Cos(((ITPSMeasurement)tPSReducedMeasurement).Azimuth()) * tPSReducedMeasurement.HorizontalDistance;
								targetX = ((IPoint2)position).GetX() + num3;
								double num4 = Math.Sin(((ITPSMeasurement)tPSReducedMeasurement).Azimuth()) * tPSReducedMeasurement.HorizontalDistance;
								targetY = ((IPoint2)position).GetY() + num4;
								targetZ = tPSReducedMeasurement.VerticalDistance + ((IPoint3)position).GetZ() + instrumentHeight - reflectorHeight;
							}
							TechnicalPoint technicalPoint = new TechnicalPoint();
							technicalPoint.AbstractPoint = abstractPoint;
							technicalPoint.Position = new Position(targetX, targetY, targetZ, DimensionKind.ThreeD);
							technicalPoint.Position.CRS = coordinateReferenceSystem;
							technicalPoint.PointRole = PointRole.Measured;
							technicalPoint.DataSource = this.dataSource;
							// Both the new point and the reduced measurement take the time of the
							// last measurement added.
							IMeasurement measurement = ((ICompositeMeasurement)current.Reduced).Measurements.LastOrDefault<IMeasurement>();
							if (measurement != null)
							{
								DateTime dateTime = measurement.DateTime;
								technicalPoint.DateTime = dateTime;
								DateTime dateTime2 = measurement.DateTime;
								((IMeasurement)current.Reduced).DateTime = dateTime2;
							}
							tPSReducedMeasurement.Target.TechnicalPoint = technicalPoint;
							// Reduced measurements have no native handle, so they are keyed by ids
							// counted down from the top of the uint range. This keeps them away
							// from the native handles.
							this.CheckAndAddEntity<uint, ITPSMeasurement, TPSReducedMeasurement>(this.importedTPSMeasurements, DataImporter.GenerateObjectId<ITPSMeasurement>(this.importedTPSMeasurements), this.dataSource, tPSReducedMeasurement);
						}
					}
				}
			}
		}
		/// <summary>
		/// With no sets the result is 0. It returns the index of the first set whose match is 1. If
		/// no set returns 1, it returns the count of sets whose match is 0; for example, two sets
		/// that both match 0 give 2.
		/// </summary>
		private int FindBestMatchingSet(TPSSetsOfAnglesApplication sotApplication, ITPSInstrumentMeasurement surveyData)
		{
			if (sotApplication.Sets.Count == 0)
			{
				return 0;
			}
			int num = 0;
			int num2 = 0;
			while (num2 < sotApplication.Sets.Count)
			{
				ITPSSetsOfAngles setsOfAngles = this.GetSetsOfAngles(num2, sotApplication);
				int match = GetObservationMatch(setsOfAngles.Observations, surveyData);
				if (match == 1)
				{
					return num2;
				}
				if (match == 0)
				{
					num++;
				}
				num2++;
			}
			return num;
		}
		/// <summary>
		/// A missing parameter is given a Standard default. Targets without a reduced measurement
		/// are removed, and every observation aimed at their points is then removed from all sets.
		/// Looping over ToList copies keeps these removals from disturbing the enumeration.
		/// </summary>
		private void AdjustSetsOfAngles(ITPSSetsOfAnglesApplication sotApplication)
		{
			if (sotApplication != null)
			{
				if (sotApplication.Parameter == null)
				{
					sotApplication.Parameter = new TPSSetsOfAnglesParameter();
					sotApplication.Parameter.Method = TPSSetsOfAnglesMethod.Standard;
				}
				IList<string> list = new List<string>();
				bool flag = false;
				foreach (ITPSSetsOfAnglesTarget current in sotApplication.Targets.ToList<ITPSSetsOfAnglesTarget>())
				{
					if (current.Reduced == null)
					{
						sotApplication.Targets.Remove(current);
						if (current.Observations != null && current.Observations.Count > 0)
						{
							foreach (ITPSSetsOfAnglesObservation current2 in current.Observations)
							{
								// Only the first observation with a fully resolved target point
								// supplies the removed target's id.
								if (current2.FaceOne != null && ((IMeasurement)current2.FaceOne).Target != null && ((IMeasurement)current2.FaceOne).Target.TechnicalPoint != null && ((IMeasurement)current2.FaceOne).Target.TechnicalPoint.AbstractPoint != null)
								{
									list.Add(((IMeasurement)current2.FaceOne).Target.TechnicalPoint.AbstractPoint.PointId);
									break;
								}
								if (current2.FaceTwo != null && ((IMeasurement)current2.FaceTwo).Target != null && ((IMeasurement)current2.FaceTwo).Target.TechnicalPoint != null && ((IMeasurement)current2.FaceTwo).Target.TechnicalPoint.AbstractPoint != null)
								{
									list.Add(((IMeasurement)current2.FaceTwo).Target.TechnicalPoint.AbstractPoint.PointId);
									break;
								}
							}
						}
					}
					else
					{
						if (double.IsNaN(((ITPSMeasurement)current.Reduced).HorizontalAngle) || double.IsNaN(((ITPSMeasurement)current.Reduced).VerticalAngle))
						{
							flag = true;
						}
					}
				}
				if (list.Count > 0)
				{
					foreach (ITPSSetsOfAngles current3 in sotApplication.Sets)
					{
						foreach (ITPSSetsOfAnglesObservation current4 in current3.Observations.ToList<ITPSSetsOfAnglesObservation>())
						{
							if (current4.FaceOne != null && ((IMeasurement)current4.FaceOne).Target != null && ((IMeasurement)current4.FaceOne).Target.TechnicalPoint != null && ((IMeasurement)current4.FaceOne).Target.TechnicalPoint.AbstractPoint != null && list.Contains(((IMeasurement)current4.FaceOne).Target.TechnicalPoint.AbstractPoint.PointId))
							{
								current3.Observations.Remove(current4);
							}
							else
							{
								if (current4.FaceTwo != null && ((IMeasurement)current4.FaceTwo).Target != null && ((IMeasurement)current4.FaceTwo).Target.TechnicalPoint != null && ((IMeasurement)current4.FaceTwo).Target.TechnicalPoint.AbstractPoint != null && list.Contains(((IMeasurement)current4.FaceTwo).Target.TechnicalPoint.AbstractPoint.PointId))
								{
									current3.Observations.Remove(current4);
								}
							}
						}
					}
				}
				// The Standard calculation reruns only if something was removed or some reduced
				// angle is NaN.
				if (flag || list.Count > 0)
				{
					new SetsOfAngles(sotApplication, TPSSetsOfAnglesMethod.Standard).TryCalculate();
				}
			}
		}
		/// <summary>
		/// Starts from the traverse defaults in tpsSettings and overrides three methods from the
		/// native calculation. The calculation method is always Standard.
		/// </summary>
		private unsafe TPSTraverseParameter GetTraverseParameter(tDBX_CALCULATION* calculation)
		{
			TPSTraverseParameter tPSTraverseParameter = TPSSettings.CreateTraverseParameter(this.tpsSettings);
			tPSTraverseParameter.AdjustmentMethod = ValueConverters.ToTpsTraverseAdjustmentMethod(calculation->dbxCalculation.iCalculationMethod);
			tPSTraverseParameter.AngleBalanceMethod = ValueConverters.ToTpsTraverseBalanceMethod(calculation->iAngleBalanceMethod);
			tPSTraverseParameter.HeightBalanceMethod = ValueConverters.ToTpsTraverseBalanceMethodFromCode(calculation->iHeightBalanceMethod);
			tPSTraverseParameter.CalculationMethod = TPSTraverseCalculationMethod.Standard;
			return tPSTraverseParameter;
		}
		/// <summary>
		/// A virtual reduced measurement gets no data source and no new target point. A concrete
		/// one marks an existing point Measured, or creates a Measured point for the target's
		/// abstract point. The time is the setup's, replaced by the existing point's when one is
		/// given.
		/// </summary>
		private unsafe ITPSReducedMeasurement ImportReducedMeasurement(TPSInstrumentSetup tpsInstrumentSetup, ISetup target, TechnicalPoint technicalPoint, bool isVirtual, tSHOT_RD* reducedMeasurementData)
		{
			ITPSReducedMeasurement tPSReducedMeasurement;
			if (isVirtual)
			{
				tPSReducedMeasurement = new VirtualTPSReducedMeasurement();
			}
			else
			{
				TPSReducedMeasurement tPSReducedMeasurement2 = new TPSReducedMeasurement();
				tPSReducedMeasurement2.DataSource = this.dataSource;
				tPSReducedMeasurement = tPSReducedMeasurement2;
			}
			double horizontalDistance = 0.0;
			double verticalDistance = 0.0;
			((IMeasurement)tPSReducedMeasurement).DateTime = ((SetupEntity)tpsInstrumentSetup).DateTime;
			((IMeasurement)tPSReducedMeasurement).Source = tpsInstrumentSetup;
			if (target != null)
			{
				ITPSTarget tPSTarget = new TPSTarget();
				ITPSTarget tPSTarget2 = target as TPSTarget;
				if (tPSTarget2 != null)
				{
					tPSTarget.Reflector = tPSTarget2.Reflector;
					tPSTarget.ReflectorHeight = tPSTarget2.ReflectorHeight;
				}
				((IMeasurement)tPSReducedMeasurement).Target = (ISetup)tPSTarget;
				TechnicalPoint technicalPoint2 = null;
				if (technicalPoint != null)
				{
					technicalPoint2 = technicalPoint;
					if (!isVirtual)
					{
						technicalPoint.PointRole = PointRole.Measured;
					}
					((IMeasurement)tPSReducedMeasurement).DateTime = technicalPoint.DateTime;
				}
				else
				{
					if (!isVirtual)
					{
						technicalPoint2 = new TechnicalPoint();
						technicalPoint2.AbstractPoint = target.TechnicalPoint.AbstractPoint;
						technicalPoint2.PointRole = PointRole.Measured;
						technicalPoint2.DataSource = this.dataSource;
						DateTime dateTime = target.DateTime;
						technicalPoint2.DateTime = dateTime;
					}
				}
				((IMeasurement)tPSReducedMeasurement).Target.TechnicalPoint = technicalPoint2;
			}
			((ITPSMeasurement)tPSReducedMeasurement).HorizontalAngle = reducedMeasurementData->HorzAngle;
			// A NaN horizontal angle falls back to AnteHorzAngle.
			if (double.IsNaN(((ITPSMeasurement)tPSReducedMeasurement).HorizontalAngle))
			{
				((ITPSMeasurement)tPSReducedMeasurement).HorizontalAngle = reducedMeasurementData->AnteHorzAngle;
			}
			tPSReducedMeasurement.SdHorizontalAngle = reducedMeasurementData->SdHzAngle;
			((ITPSMeasurement)tPSReducedMeasurement).VerticalAngle = reducedMeasurementData->VertAngle;
			tPSReducedMeasurement.SdVerticalAngle = reducedMeasurementData->SdVertAngle;
			((ITPSMeasurement)tPSReducedMeasurement).SlopeDistance = reducedMeasurementData->SlantDist;
			tPSReducedMeasurement.SdSlopeDistance = reducedMeasurementData->SdSlantDist;
			if (((ITPSMeasurement)tPSReducedMeasurement).CalculateHorizontalAndVerticalDistance(ref horizontalDistance, ref verticalDistance))
			{
				((ITPSMeasurement)tPSReducedMeasurement).HorizontalDistance = horizontalDistance;
				// The horizontal distance's standard deviation reuses the slope distance's.
				tPSReducedMeasurement.SdHorizontalDistance = reducedMeasurementData->SdSlantDist;
				((ITPSMeasurement)tPSReducedMeasurement).VerticalDistance = verticalDistance;
			}
			return tPSReducedMeasurement;
		}
		/// <summary>
		/// Always creates a concrete reduced measurement, with a new Measured point for the target.
		/// Angles, slope distance and their deviations come from the in-work channel, where the
		/// slope distance is read from the Sd entry's Ang field.
		/// </summary>
		private unsafe TPSReducedMeasurement ImportReducedMeasurementPoint(TPSInstrumentSetup tpsInstrumentSetup, ISetup target, tSHOT_DATA* surveyData)
		{
			TPSReducedMeasurement tPSReducedMeasurement = new TPSReducedMeasurement();
			IPosition position = null;
			tPSReducedMeasurement.DateTime = ((SetupEntity)tpsInstrumentSetup).DateTime;
			tPSReducedMeasurement.Source = tpsInstrumentSetup;
			tPSReducedMeasurement.DataSource = this.dataSource;
			if (target != null)
			{
				ITPSTarget tPSTarget = new TPSTarget();
				ITPSTarget tPSTarget2 = target as TPSTarget;
				if (tPSTarget2 != null)
				{
					tPSTarget.Reflector = tPSTarget2.Reflector;
					tPSTarget.ReflectorHeight = tPSTarget2.ReflectorHeight;
				}
				tPSReducedMeasurement.Target = (ISetup)tPSTarget;
				TechnicalPoint technicalPoint = new TechnicalPoint();
				technicalPoint.AbstractPoint = target.TechnicalPoint.AbstractPoint;
				technicalPoint.PointRole = PointRole.Measured;
				technicalPoint.DataSource = this.dataSource;
				DateTime dateTime = target.DateTime;
				technicalPoint.DateTime = dateTime;
				tPSReducedMeasurement.Target.TechnicalPoint = technicalPoint;
			}
			tPSReducedMeasurement.HorizontalAngle = surveyData->st_InWork.s_InstChs.s_HzVaHA.Hz.Ang;
			tPSReducedMeasurement.SdHorizontalAngle = surveyData->st_InWork.s_InstChs.s_HzVaHA.Hz.StDev;
			tPSReducedMeasurement.VerticalAngle = surveyData->st_InWork.s_InstChs.s_HzVaHA.Va.Ang;
			tPSReducedMeasurement.SdVerticalAngle = surveyData->st_InWork.s_InstChs.s_HzVaHA.Va.StDev;
			tPSReducedMeasurement.SlopeDistance = surveyData->st_InWork.s_InstChs.s_HzVaHA.Sd.Ang;
			tPSReducedMeasurement.SdSlopeDistance = surveyData->st_InWork.s_InstChs.s_HzVaHA.Sd.StDev;
			double horizontalDistance = 0.0;
			double verticalDistance = 0.0;
			if (((ITPSMeasurement)tPSReducedMeasurement).CalculateHorizontalAndVerticalDistance(ref horizontalDistance, ref verticalDistance))
			{
				tPSReducedMeasurement.HorizontalDistance = horizontalDistance;
				tPSReducedMeasurement.VerticalDistance = verticalDistance;
			}
			position = null;
			// Only the coordinates the computed position actually has are copied; the target
			// position's CRS is always set.
			if (((ITPSMeasurement)tPSReducedMeasurement).CalculateTargetPosition(ref position))
			{
				tPSReducedMeasurement.Target.TechnicalPoint.Position.CRS = position.CRS;
				if (position.HasXY())
				{
					tPSReducedMeasurement.Target.TechnicalPoint.Position.X = position.X;
					tPSReducedMeasurement.Target.TechnicalPoint.Position.Y = position.Y;
				}
				if (position.HasZ())
				{
					tPSReducedMeasurement.Target.TechnicalPoint.Position.Z = position.Z;
				}
			}
			return tPSReducedMeasurement;
		}
		/// <summary>
		/// The record is marked in use first. A set of kind None or Undefined then returns null and
		/// is not cached.
		/// </summary>
		private unsafe TransformationSet ImportTransformationSet(tPROJECTED_TRANSFORMATION* transformation)
		{
			TransformationSet result = null;
			if (this.MarkManagedDbxEntityInUsed((TPS_HANDLE*)transformation))
			{
				ProjectedTransformationType eKind = transformation->TransSetDbx.Transformation.eKind;
				if (eKind == ProjectedTransformationType.None || eKind == ProjectedTransformationType.Undefined)
				{
					return result;
				}
				if (!this.transformationSets.TryGetValue(transformation->TransSetDbx.dwDBHnd, out result))
				{
					result = ImportTransformationSetInternal(transformation);
				}
			}
			return result;
		}
		/// <summary>
		/// Only one-step and two-step records become transformations. They share
		/// importedTransformations with height transformations, all keyed by TransSetDbx.dwDBHnd.
		/// </summary>
		private unsafe Transformation ImportTransformation(tPROJECTED_TRANSFORMATION* transformation)
		{
			Transformation result = null;
			if (this.MarkManagedDbxEntityInUsed((TPS_HANDLE*)transformation))
			{
				ProjectedTransformationType eKind = transformation->TransSetDbx.Transformation.eKind;
				if (eKind != ProjectedTransformationType.OneStep && eKind != ProjectedTransformationType.TwoStep)
				{
					return result;
				}
				if (!this.importedTransformations.TryGetValue(transformation->TransSetDbx.dwDBHnd, out result))
				{
					result = ImportTransformationInternal(transformation);
				}
			}
			return result;
		}
		private unsafe Transformation ImportHeightTransformation(tLOCAL_TRANSFORMATION* transformation)
		{
			Transformation result = null;
			if (this.MarkManagedDbxEntityInUsed((TPS_HANDLE*)transformation) && !this.importedTransformations.TryGetValue(transformation->TransSetDbx.dwDBHnd, out result))
			{
				result = this.ImportHeightTransformationInternal(transformation);
			}
			return result;
		}
		/// <summary>
		/// The name is set only when non-empty. The parameters and height control point pairs are
		/// converted, and the result is cached under the set's handle.
		/// </summary>
		private unsafe Transformation ImportHeightTransformationInternal(tLOCAL_TRANSFORMATION* transformation)
		{
			Transformation transformation2 = new Transformation();
			char* name = TPSData.GetTransformationSetName(&transformation->TransSetDbx);
			if (name != null && *(ushort*)name != 0)
			{
				transformation2.Name = new string(name);
			}
			transformation2.TransformationParam = (ITransformationParam)ValueConverters.ToTransformationParam(transformation->TransSetDbx.Transformation.GrsParam);
			transformation2.ControlPointPairs = ValueConverters.ToHeightControlPointPairs(transformation->TransSetDbx.Transformation.Base);
			this.importedTransformations.AddChecked(transformation->TransSetDbx.dwDBHnd, transformation2);
			return transformation2;
		}
		private unsafe Ellipsoid ImportEllipsoid(tGRS* grs)
		{
			Ellipsoid result = null;
			if (this.MarkManagedDbxEntityInUsed((TPS_HANDLE*)grs) && !this.importedEllipsoids.TryGetValue(grs->dwDBHnd, out result))
			{
				result = this.ImportEllipsoidInternal(grs);
			}
			return result;
		}
		/// <summary>
		/// The record is marked in use again here, so a refused record gives null. The semi-major
		/// axis and flattening are copied as stored.
		/// </summary>
		private unsafe Ellipsoid ImportEllipsoidInternal(tGRS* grs)
		{
			Ellipsoid ellipsoid = null;
			if (this.MarkManagedDbxEntityInUsed((TPS_HANDLE*)grs))
			{
				ellipsoid = new Ellipsoid();
				char* gRSName = TPSData.GetGRSName(grs);
				if (gRSName != null && *(ushort*)gRSName != 0)
				{
					ellipsoid.Name = new string(gRSName);
				}
				ellipsoid.SemiMajorAxis = grs->Params.A;
				ellipsoid.Flattening = grs->Params.F;
				this.importedEllipsoids.AddChecked(grs->dwDBHnd, ellipsoid);
			}
			return ellipsoid;
		}
		private unsafe Projection ImportProjection(tGENERIC_PROJECTION* projection)
		{
			Projection result = null;
			if (this.MarkManagedDbxEntityInUsed((TPS_HANDLE*)projection) && !this.importedProjections.TryGetValue(projection->dwDBHnd, out result))
			{
				result = this.ImportProjectionInternal(projection);
			}
			return result;
		}
		private unsafe Projection ImportProjectionInternal(tGENERIC_PROJECTION* projection)
		{
			Projection projection2 = null;
			if (this.MarkManagedDbxEntityInUsed((TPS_HANDLE*)projection))
			{
				projection2 = new Projection();
				char* projectionName = TPSData.GetProjectionName(projection);
				if (projectionName != null && *(ushort*)projectionName != 0)
				{
					projection2.Name = new string(projectionName);
				}
				projection2.ProjectionParam = (IProjectionParam)ValueConverters.ToProjectionParam(projection->GeneralParam);
				this.importedProjections.AddChecked(projection->dwDBHnd, projection2);
			}
			return projection2;
		}
		private unsafe CscsModel ImportCscsModel(tGPS_CSCS_FILE* cscsFile)
		{
			CscsModel result = null;
			if (this.MarkManagedDbxEntityInUsed((TPS_HANDLE*)cscsFile) && !this.importedCscsModels.TryGetValue(cscsFile->dwDBHnd, out result))
			{
				result = this.ImportCscsModelInternal(cscsFile);
			}
			return result;
		}
		/// <summary>
		/// Looks for the model file in this order: the name as given, then relative to
		/// dbxArchiveDirectory, then a Data\Gps\Cscs folder, then the model manager. When nothing
		/// is found, an audit warning is added and null is returned without caching, so a later
		/// call searches and warns again.
		/// </summary>
		private unsafe CscsModel ImportCscsModelInternal(tGPS_CSCS_FILE* cscsFile)
		{
			CscsModel cscsModel = null;
			if (this.MarkManagedDbxEntityInUsed((TPS_HANDLE*)cscsFile))
			{
				cscsModel = new CscsModel();
				char* gPSCSCSModelName = TPSData.GetGPSCSCSModelName(cscsFile);
				if (gPSCSCSModelName != null && *(ushort*)gPSCSCSModelName != 0)
				{
					cscsModel.Name = new string(gPSCSCSModelName);
				}
				cscsModel.ModelKind = ValueConverters.FromNativeCscsModelKind(cscsFile->pathKind);
				string fileName = new string(cscsFile->szName);
				string filePath = fileName;
				if (!File.Exists(fileName))
				{
					filePath = Path.Combine(this.dbxArchiveDirectory, fileName);
				}
				string folderName = Path.GetFileName(Path.GetDirectoryName(filePath));
				if (File.Exists(filePath))
				{
					this.cscsModelFileMap.Add(cscsFile->dwDBHnd, filePath);
				}
				else
				{
					string path = Path.GetDirectoryName(this.dbxArchiveDirectory);
					if (path == null)
					{
						path = this.dbxArchiveDirectory;
					}
					// If the file's folder is named DBX, the search folder sits under the
					// archive's parent; otherwise it sits under the grandparent. For example,
					// archive Jobs\A\DBX with file m.csc gives Jobs\A\Data\Gps\Cscs\m.csc.
					if (string.Equals(folderName, "DBX"))
					{
						filePath = Path.Combine(path, "Data\\Gps\\Cscs", Path.GetFileName(filePath));
					}
					else
					{
						string path2 = Path.GetDirectoryName(path);
						if (path2 == null)
						{
							path2 = path;
						}
						filePath = Path.Combine(path2, "Data\\Gps\\Cscs", Path.GetFileName(filePath));
					}
					if (!File.Exists(filePath))
					{
						filePath = CscsModelManager.GetExistingCscsModelFullFileName(fileName);
					}
					if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
					{
						this.cscsModelFileMap.Add(cscsFile->dwDBHnd, filePath);
					}
					else
					{
						this.auditInfoList.Add(new DataAuditInfo(string.Format(ImporterBase.ResourceManager.GetString("DataAuditInfo_MissingCscsModelFile"), fileName), DataAuditInfoLevel.Warning));
						DataImporter.Logger.Info(string.Format(CultureInfo.InvariantCulture, "Can not find the specified CSCS model file {0}", new object[]
						{
							filePath
						}));
						return null;
					}
				}
				this.importedCscsModels.AddChecked(cscsFile->dwDBHnd, cscsModel);
			}
			return cscsModel;
		}
		private unsafe GeoidModel ImportGeoidModel(tGPS_GEOID_FILE* geoidFile)
		{
			GeoidModel result = null;
			if (this.MarkManagedDbxEntityInUsed((TPS_HANDLE*)geoidFile) && !this.importedGeoidModels.TryGetValue(geoidFile->dwDBHnd, out result))
			{
				result = this.ImportGeoidModelInternal(geoidFile);
			}
			return result;
		}
		/// <summary>
		/// Resolves the model file exactly as the CSCS import does, but searches Data\Gps\Geoid
		/// instead and also records the coordinate system and geodetic datum.
		/// </summary>
		private unsafe GeoidModel ImportGeoidModelInternal(tGPS_GEOID_FILE* geoidFile)
		{
			GeoidModel geoidModel = null;
			if (this.MarkManagedDbxEntityInUsed((TPS_HANDLE*)geoidFile))
			{
				geoidModel = new GeoidModel();
				char* gPSGeoidModelName = TPSData.GetGPSGeoidModelName(geoidFile);
				if (gPSGeoidModelName != null && *(ushort*)gPSGeoidModelName != 0)
				{
					geoidModel.Name = new string(gPSGeoidModelName);
				}
				geoidModel.CoordinateSystem = ValueConverters.FromNativeCoordinateSystemKind(geoidFile->iCoordSystem);
				geoidModel.GeodeticDatum = ValueConverters.FromNativeGeodeticDatumKind(geoidFile->gpsDatum);
				string fileName = new string(geoidFile->szName);
				string filePath = fileName;
				if (!File.Exists(fileName))
				{
					filePath = Path.Combine(this.dbxArchiveDirectory, fileName);
				}
				string folderName = Path.GetFileName(Path.GetDirectoryName(filePath));
				if (File.Exists(filePath))
				{
					this.geoidModelFileMap.Add(geoidFile->dwDBHnd, filePath);
				}
				else
				{
					string path = Path.GetDirectoryName(this.dbxArchiveDirectory);
					if (path == null)
					{
						path = this.dbxArchiveDirectory;
					}
					if (string.Equals(folderName, "DBX"))
					{
						filePath = Path.Combine(path, "Data\\Gps\\Geoid", Path.GetFileName(filePath));
					}
					else
					{
						string path2 = Path.GetDirectoryName(path);
						if (path2 == null)
						{
							path2 = path;
						}
						filePath = Path.Combine(path2, "Data\\Gps\\Geoid", Path.GetFileName(filePath));
					}
					if (!File.Exists(filePath))
					{
						filePath = GeoidModelManager.GetExistingGeoidModelFullFileName(fileName);
					}
					if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
					{
						this.geoidModelFileMap.Add(geoidFile->dwDBHnd, filePath);
					}
					else
					{
						this.auditInfoList.Add(new DataAuditInfo(string.Format(ImporterBase.ResourceManager.GetString("DataAuditInfo_MissingGeoidModelFile"), fileName), DataAuditInfoLevel.Warning));
						DataImporter.Logger.Info(string.Format(CultureInfo.InvariantCulture, "Can not find the specified geoid model file {0}", new object[]
						{
							filePath
						}));
						return null;
					}
				}
				this.importedGeoidModels.AddChecked(geoidFile->dwDBHnd, geoidModel);
			}
			return geoidModel;
		}
		/// <summary>
		/// Filter returning true means the entity is excluded. The return value tells whether the
		/// entity was put into the catalog.
		/// </summary>
		private bool AddEntity(ICatalogOperationUnit catalog, Entity entity, bool allowOverwrite)
		{
			if (!DateTimeFilterableExtensions.Filter(this.dbxImportOption, entity))
			{
				catalog.Put<Entity>(entity, allowOverwrite);
				return true;
			}
			return false;
		}
		/// <summary>
		/// The data source is assigned even when the filter excludes the entity. This overload
		/// passes the overwrite flag through.
		/// </summary>
		private void AddGroupable(ICatalogOperationUnit catalog, IDataSource dataSource, Groupable groupable, bool allowOverwrite)
		{
			groupable.DataSource = dataSource;
			if (!DateTimeFilterableExtensions.Filter(this.dbxImportOption, groupable))
			{
				catalog.Put<Entity>((Entity)groupable, allowOverwrite);
			}
		}
		/// <summary>
		/// Same as the overload above, but it never overwrites an existing entity.
		/// </summary>
		private void AddGroupable(ICatalogOperationUnit catalog, IDataSource dataSource, Groupable groupable)
		{
			groupable.DataSource = dataSource;
			if (!DateTimeFilterableExtensions.Filter(this.dbxImportOption, groupable))
			{
				catalog.Put<Entity>((Entity)groupable, false);
			}
		}
		private bool Filter(IMetadataProvider metadataSource)
		{
			return DateTimeFilterableExtensions.Filter(this.dbxImportOption, metadataSource);
		}
		/// <summary>
		/// Unlike the other imports this has no cache lookup, so AddChecked decides what happens
		/// when a handle is seen twice. The time is converted from a modified Julian date as local
		/// time.
		/// </summary>
		private unsafe FreeCode ImportFreeCode(tFCD* freeCode)
		{
			FreeCode freeCode2 = null;
			if (this.MarkManagedDbxEntityInUsed((TPS_HANDLE*)freeCode))
			{
				freeCode2 = new FreeCode();
				freeCode2.DataSource = this.dataSource;
				DateTime dateTime = ValueConverters.ToDateTimeFromModifiedJulianDate(freeCode->tmCode, DateTimeKind.Local);
				freeCode2.DateTime = dateTime;
				freeCode2.CodeInstances = ImportCodeInstances(freeCode->lpszCodeInfos).Cast<ICodeInstance>().ToList<ICodeInstance>();
				this.importedFreeCodes.AddChecked(freeCode->dwDBHnd, freeCode2);
			}
			return freeCode2;
		}
		/// <summary>
		/// An existing data source is kept, and included codes overwrite their catalog copies.
		/// </summary>
		private void SetDataSourceAndAddFreeCodes(ICatalogOperationUnit catalog)
		{
			foreach (FreeCode current in this.importedFreeCodes.Values)
			{
				if (current.DataSource == null)
				{
					current.DataSource = this.dataSource;
				}
				if (!DateTimeFilterableExtensions.Filter(this.dbxImportOption, current))
				{
					catalog.Put<Entity>((Entity)current, true);
				}
			}
		}
		private void StoreCodeLookupTable(ICatalogOperationUnit catalogOperationUnit)
		{
			CodeLookupTable codeLookupTable = this.codeLookupTable;
			if (codeLookupTable != null)
			{
				catalogOperationUnit.Put<CodeLookupTable>(codeLookupTable, true);
			}
		}
		/// <summary>
		/// Iterates a snapshot because the loop writes back into the same dictionary. The manager
		/// may replace the model through ref with the catalog's instance. Every transformation set
		/// that referenced the old instance is then repointed to it. Models without a resolved file
		/// are skipped.
		/// </summary>
		private void StoreCscsModels(ICatalogOperationUnit catalogOperationUnit)
		{
			CscsModel cscsModel = null;
			string text = null;
			foreach (KeyValuePair<uint, CscsModel> current in this.importedCscsModels.ToList<KeyValuePair<uint, CscsModel>>())
			{
				cscsModel = current.Value;
				text = null;
				if (this.cscsModelFileMap.TryGetValue(current.Key, out text))
				{
					string fileName = Path.GetFileName(text);
					if (!string.IsNullOrEmpty(fileName))
					{
						cscsModel.FileName = fileName;
						if (CscsModelManager.Instance.ImportCscsModel(catalogOperationUnit, text, ref cscsModel))
						{
							foreach (TransformationSet current2 in this.transformationSets.Values)
							{
								if (object.ReferenceEquals(current2.CscsModel, current.Value))
								{
									current2.CscsModel = cscsModel;
								}
							}
							this.importedCscsModels[current.Key] = cscsModel;
						}
					}
				}
			}
		}
		/// <summary>
		/// Same replacement pass as for CSCS models, applied to geoid models and the sets'
		/// GeoidModel references.
		/// </summary>
		private void StoreGeoidModels(ICatalogOperationUnit catalogOperationUnit)
		{
			GeoidModel geoidModel = null;
			string text = null;
			foreach (KeyValuePair<uint, GeoidModel> current in this.importedGeoidModels.ToList<KeyValuePair<uint, GeoidModel>>())
			{
				geoidModel = current.Value;
				text = null;
				if (this.geoidModelFileMap.TryGetValue(current.Key, out text))
				{
					string fileName = Path.GetFileName(text);
					if (!string.IsNullOrEmpty(fileName))
					{
						geoidModel.FileName = fileName;
						if (GeoidModelManager.Instance.ImportGeoidModel(catalogOperationUnit, text, ref geoidModel))
						{
							foreach (TransformationSet current2 in this.transformationSets.Values)
							{
								if (object.ReferenceEquals(current2.GeoidModel, current.Value))
								{
									current2.GeoidModel = geoidModel;
								}
							}
							this.importedGeoidModels[current.Key] = geoidModel;
						}
					}
				}
			}
		}
		/// <summary>
		/// Repeats the catalog resolution of ellipsoid, projection and transformations. It then
		/// either reuses a matching cached set or stores the imported one under a unique name. In
		/// both cases customEntity, when given, is added as an owner.
		/// </summary>
		private void StoreTransformationSets(ICatalogOperationUnit catalogOperationUnit, IEntity customEntity)
		{
			this.StoreCscsModels(catalogOperationUnit);
			this.StoreGeoidModels(catalogOperationUnit);
			foreach (TransformationSet current in this.transformationSets.Values)
			{
				Ellipsoid ellipsoid = current.Ellipsoid as Ellipsoid;
				if (ellipsoid != null && EllipsoidManager.Instance.TryGetEllipsoid(catalogOperationUnit, ref ellipsoid))
				{
					current.Ellipsoid = ellipsoid;
					if (current.TransformationSetKind == TransformationSetKind.TwoStep && current.ProjectedTransformation != null)
					{
						Twostep twostep = current.ProjectedTransformation.TransformationParam as Twostep;
						if (twostep != null)
						{
							twostep.Ellipsoid = ellipsoid;
						}
					}
				}
				Projection projection;
				if ((projection = (current.Projection as Projection)) != null && ProjectionManager.Instance.TryGetProjection(catalogOperationUnit, ref projection))
				{
					current.Projection = projection;
				}
				Transformation transformation;
				if ((transformation = (current.DatumTransformation as Transformation)) != null && TransformationManager.Instance.TryGetTransformation(catalogOperationUnit, ref transformation))
				{
					current.DatumTransformation = transformation;
				}
				Transformation transformation2;
				if ((transformation2 = (current.LocalTransformation as Transformation)) != null && TransformationManager.Instance.TryGetTransformation(catalogOperationUnit, ref transformation2))
				{
					current.LocalTransformation = transformation2;
				}
				Transformation transformation3;
				if ((transformation3 = (current.ProjectedTransformation as Transformation)) != null && TransformationManager.Instance.TryGetTransformation(catalogOperationUnit, ref transformation3))
				{
					current.ProjectedTransformation = transformation3;
					if (current.TransformationSetKind == TransformationSetKind.TwoStep)
					{
						Twostep twostep2 = transformation3.TransformationParam as Twostep;
						if (twostep2 != null)
						{
							Ellipsoid ellipsoid2 = twostep2.Ellipsoid as Ellipsoid;
							if (ellipsoid2 != null && EllipsoidManager.Instance.TryGetEllipsoid(catalogOperationUnit, ref ellipsoid2))
							{
								twostep2.Ellipsoid = ellipsoid2;
								current.Ellipsoid = ellipsoid2;
							}
						}
					}
				}
				ITransformationSet existingTransformationSet = TransformationSetComparer.GetExistingTransformationSet(this.cachedTransformationSets, current);
				if (existingTransformationSet != null)
				{
					if (customEntity != null)
					{
						existingTransformationSet.Owners.Add(customEntity);
					}
					catalogOperationUnit.Put<Entity>((Entity)existingTransformationSet, true);
				}
				else
				{
					if (customEntity != null)
					{
						current.Owners.Add(customEntity);
					}
					if (current.DataSource == null)
					{
						current.DataSource = this.dataSource;
					}
					((ITransformationSet)current).EnsureUniqueNames(this.cachedTransformationSets);
					catalogOperationUnit.Put<TransformationSet>(current, true);
				}
			}
		}
		private void StoreCustomEntities(ICatalogOperationUnit catalogOperationUnit)
		{
			foreach (Entity current in this.customEntities)
			{
				catalogOperationUnit.Put<Entity>(current, true);
			}
		}
		/// <summary>
		/// Auxiliary points are never stored. Points whose raw data is deleted are stored only when
		/// ImportDeletedPoints is on.
		/// </summary>
		private void StoreTechnicalPoints(ICatalogOperationUnit catalogOperationUnit)
		{
			foreach (TechnicalPoint current in this.importedTPSReducedPoints.Values)
			{
				if (this.dbxImportOption.ImportDeletedPoints || !current.IsRawDataDeleted())
				{
					if (current.PointRole != PointRole.Auxiliary)
					{
						this.AddGroupable(catalogOperationUnit, this.dataSource, current);
					}
				}
			}
		}
		/// <summary>
		/// Every measurement is cast to TPSMeasurement, gets a distinct target point and the data
		/// source, and is then put unless the filter excludes it.
		/// </summary>
		private void StoreTPSMeasurements(ICatalogOperationUnit catalogOperationUnit)
		{
			Stopwatch stopwatch = Stopwatch.StartNew();
			foreach (ITPSMeasurement current in this.importedTPSMeasurements.Values)
			{
				TPSMeasurement tPSMeasurement = (TPSMeasurement)current;
				DataImporter.EnsureDistinctTargetPoint(tPSMeasurement);
				tPSMeasurement.DataSource = this.dataSource;
				if (!DateTimeFilterableExtensions.Filter(this.dbxImportOption, tPSMeasurement))
				{
					catalogOperationUnit.Put<Entity>((Entity)tPSMeasurement, true);
				}
			}
			stopwatch.Stop();
			DataImporter.Logger.Info("Put tps survey data in {0}ms", new object[]
			{
				stopwatch.ElapsedMilliseconds
			});
		}
		/// <summary>
		/// Only areas, lines and surfaces are stored; other feature types stay in the cache.
		/// </summary>
		private void StoreFeatures(ICatalogOperationUnit catalogOperationUnit)
		{
			foreach (IFeature current in this.importedDbxFeatures.Values)
			{
				Area area;
				if ((area = (current as Area)) != null)
				{
					this.AddGroupable(catalogOperationUnit, this.dataSource, area);
				}
				Line line;
				if ((line = (current as Line)) != null)
				{
					this.AddGroupable(catalogOperationUnit, this.dataSource, line);
				}
				Surface surface;
				if ((surface = (current as Surface)) != null)
				{
					this.AddGroupable(catalogOperationUnit, this.dataSource, surface);
				}
			}
		}
		private void StoreCogoApplications(ICatalogOperationUnit catalogOperationUnit)
		{
			foreach (CogoApplication current in this.cogoApplications.Values)
			{
				this.AddGroupable(catalogOperationUnit, this.dataSource, current);
			}
		}
		private void StoreStakeoutApplications(ICatalogOperationUnit catalogOperationUnit)
		{
			foreach (StakeoutApplication current in this.stakeoutApplications.Values)
			{
				this.AddGroupable(catalogOperationUnit, this.dataSource, current);
			}
		}
		private void StoreTPSTraverseApplications(ICatalogOperationUnit catalogOperationUnit)
		{
			foreach (TPSTraverseApplication current in this.tpsTraverseApplications.Values)
			{
				this.AddGroupable(catalogOperationUnit, this.dataSource, current);
			}
		}
		/// <summary>
		/// Grid swaps the native x and y. Height keeps only z and is OneD, Cartesian is 2.5D, and
		/// other systems are 3D. When TPSData.IsFloatOne accepts the height, it is dropped and the
		/// point becomes TwoD.
		/// </summary>
		private unsafe IPoint3 GetGpsPointTarget(tGPS_TARGET* target, CoordinateSystemKind coordinateSystemKind)
		{
			IPoint3 result = null;
			if (target != null)
			{
				double first;
				double second;
				DimensionKind dimensionKind;
				switch (coordinateSystemKind)
				{
				case CoordinateSystemKind.Cartesian:
					first = target->x;
					second = target->y;
					dimensionKind = DimensionKind.TwoPointFiveD;
					break;
				case CoordinateSystemKind.Grid:
					first = target->y;
					second = target->x;
					dimensionKind = DimensionKind.ThreeD;
					break;
				case CoordinateSystemKind.Height:
					first = double.NaN;
					second = double.NaN;
					dimensionKind = DimensionKind.OneD;
					break;
				default:
					first = target->x;
					second = target->y;
					dimensionKind = DimensionKind.ThreeD;
					break;
				}
				double height = target->z;
				if (TPSData.IsFloatOne(height))
				{
					result = new Point3(first, second, double.NaN, DimensionKind.TwoD);
				}
				else
				{
					result = new Point3(first, second, height, dimensionKind);
				}
			}
			return result;
		}
		/// <summary>
		/// The same reference is always equal. Otherwise only two non-entity points are compared,
		/// with a 1e-12 tolerance; if either is an entity the result is false.
		/// </summary>
		private static bool AlmostEqual(IPoint3 point1, IPoint3 point2)
		{
			if (object.ReferenceEquals(point1, point2))
			{
				return true;
			}
			if (!(point1 is IEntity) && !(point2 is IEntity))
			{
				return Point3.AlmostEqual(point1, point2, 1E-12);
			}
			return false;
		}
		private static string GetReflectorKey(TPSReflector reflector)
		{
			return reflector.Name;
		}
		/// <summary>
		/// An invalid entity throws before anything changes. A valid one gets the data source and
		/// is added with AddChecked.
		/// </summary>
		private void CheckAndAddEntity<TKey, T, TValue>(IDictionary<TKey, T> map, TKey entityId, IDataSource dataSource, TValue entity) where TValue : Groupable, T
		{
			if (!((DomainObject)(object)entity).IsValid)
			{
				throw new ArgumentException("Invalid domain object", "value");
			}
			entity.DataSource = dataSource;
			map.AddChecked(entityId, entity);
		}
		/// <summary>
		/// Starts at 4294967294 and counts down to the first free key; for example, with 4294967294
		/// and 4294967293 taken, it returns 4294967292.
		/// </summary>
		private static uint GenerateObjectId<T>(IDictionary<uint, T> map)
		{
			uint num = 4294967294u;
			if (map.ContainsKey(4294967294u))
			{
				do
				{
					num--;
				}
				while (map.ContainsKey(num));
			}
			return num;
		}
		/// <summary>
		/// Has no cache lookup, so AddChecked handles a repeated handle.
		/// </summary>
		private unsafe Panorama ImportPanorama(tPANORAMA* panorama)
		{
			Panorama result = null;
			if (this.MarkManagedDbxEntityInUsed((TPS_HANDLE*)panorama))
			{
				result = new Panorama();
				result.Name = new string(panorama->szPanoramaName);
				result.HorizontalOverlap = (int)panorama->s_PanoramaSetup.iHorzOverlap;
				result.VerticalOverlap = (int)panorama->s_PanoramaSetup.iVertOverlap;
				this.importedPanoramas.AddChecked(panorama->dwDBHnd, result);
			}
			return result;
		}
		private unsafe InteriorOrientation ImportInteriorOrientation(tINNER_ORIENTATION* innerOrientation)
		{
			InteriorOrientation result = null;
			if (this.MarkManagedDbxEntityInUsed((TPS_HANDLE*)innerOrientation) && !this.importedInteriorOrientations.TryGetValue(innerOrientation->dwDBHnd, out result))
			{
				result = this.ImportInteriorOrientationInternal(innerOrientation);
			}
			return result;
		}
		private unsafe CameraCalibration ImportCameraCalibration(tCALIBRATION* calibration)
		{
			CameraCalibration result = null;
			if (this.MarkManagedDbxEntityInUsed((TPS_HANDLE*)calibration) && !this.importedCameraCalibrations.TryGetValue(calibration->dwDBHnd, out result))
			{
				result = ImportCameraCalibrationInternal(calibration);
			}
			return result;
		}
		private unsafe ChipWindow ImportChipWindow(tPC_CHIP_WINDOW* chipWindow)
		{
			ChipWindow result = null;
			if (this.MarkManagedDbxEntityInUsed((TPS_HANDLE*)chipWindow) && !this.importedChipWindows.TryGetValue(chipWindow->dwDBHnd, out result))
			{
				result = ImportChipWindowInternal(chipWindow);
			}
			return result;
		}
		/// <summary>
		/// Images are imported in parallel, each worker putting into the same catalog unit. The
		/// average thumbnail size is logged only when debug logging is on, and the count check
		/// avoids dividing by zero. Panorama files are deleted only after the panoramas have been
		/// stored.
		/// </summary>
		private void AddAllPhotogrammetryEntities(ICatalogOperationUnit catalog)
		{
			ImageImportWorker worker = new ImageImportWorker(this, catalog);
			Parallel.ForEach<KeyValuePair<uint, Image>>(this.importedImages, new Action<KeyValuePair<uint, Image>>(worker.Import));
			if (DataImporter.Logger.IsDebugEnabled && this.importedImages.Count > 0)
			{
				long num = 0L;
				foreach (Image current in this.importedImages.Values)
				{
					if (current.Thumbnail != null)
					{
						num += (long)current.Thumbnail.Length;
					}
				}
				DataImporter.Logger.Info("{0} images imported, average thumbnail size {1} Bytes", new object[]
				{
					this.importedImages.Count,
					num / (long)this.importedImages.Count
				});
			}
			foreach (ImageGroup current2 in this.importedImageGroups.Values)
			{
				this.AddGroupable(catalog, this.dataSource, current2);
			}
			foreach (Panorama current3 in this.importedPanoramas.Values)
			{
				this.AddGroupable(catalog, this.dataSource, current3);
			}
			foreach (string current4 in this.panoramaEntityFileSet)
			{
				if (File.Exists(current4))
				{
					File.Delete(current4);
				}
			}
		}
		private void AddAllGpsEntities(ICatalogOperationUnit catalog)
		{
			foreach (GNSSBaseline current in this.gpsBaselines)
			{
				DataImporter.EnsureDistinctTargetPoint(current);
				this.AddGroupable(catalog, this.dataSource, current);
			}
		}
		/// <summary>
		/// Default errors are applied to setups, TPS measurements and GNSS baselines from the
		/// context's quality provider.
		/// </summary>
		private void ApplyDefaultErrorsToMeasurement(DataContext dataContext)
		{
			QualityProvider qualityProvider = dataContext.QualityProvider;
			foreach (TPSInstrumentSetup current in this.importedTPSInstrumentSetup.Values)
			{
				qualityProvider.ApplyDefaultErrors((ITPSInstrumentSetup)current);
			}
			foreach (ITPSMeasurement current2 in this.importedTPSMeasurements.Values)
			{
				qualityProvider.ApplyDefaultErrors(current2);
			}
			foreach (GNSSBaseline current3 in this.gpsBaselines)
			{
				qualityProvider.ApplyDefaultErrors((IGNSSBaseline)current3);
			}
		}
		/// <summary>
		/// When source and target share one TechnicalPoint object, the target gets a new
		/// TechnicalPoint built from it, so the two ends are separate objects when stored.
		/// </summary>
		private static void EnsureDistinctTargetPoint(IMeasurement measurement)
		{
			if (object.ReferenceEquals(measurement.SourceTechnicalPoint(), measurement.TargetTechnicalPoint()))
			{
				ISetup target = measurement.Target;
				if (target != null)
				{
					target.TechnicalPoint = new TechnicalPoint(measurement.TargetTechnicalPoint());
				}
			}
		}
		private unsafe bool MarkManagedDbxEntityInUsed(TPS_HANDLE* entity)
		{
			return TPSData.MarkInUse(entity);
		}
		/// <summary>
		/// Native buffers are released only on explicit disposal. The base dispose runs in finally,
		/// so it still happens if the release throws.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ReleaseNativeBuffers();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
		/// <summary>
		/// Works on a concurrent copy of the image file map so that parallel lookups don't read the
		/// owner's Dictionary. An image with no file entry is skipped and not stored. An error
		/// while reading an image is logged, and the image is still stored.
		/// </summary>
		private sealed class ImageImportWorker
		{
			private ConcurrentDictionary<uint, string> imageFileMap;
			private DataImporter owner;
			private ICatalogOperationUnit catalogOperationUnit;
			public ImageImportWorker(DataImporter owner, ICatalogOperationUnit catalogOperationUnit)
			{
				this.imageFileMap = new ConcurrentDictionary<uint, string>(owner.dbxJpgFileMap);
				this.owner = owner;
				this.catalogOperationUnit = catalogOperationUnit;
			}
			public void Import(KeyValuePair<uint, Image> item)
			{
				Image image = item.Value;
				string fileName = null;
				if (this.imageFileMap.TryGetValue(item.Key, out fileName))
				{
					try
					{
						ImageExtensions.ImportImage(image, this.catalogOperationUnit, this.owner.dataContext.TransformationSetProvider, fileName);
					}
					catch (Exception ex)
					{
						object[] args = new object[]
						{
							fileName
						};
						DataImporter.Logger.Error(ex, "Process image {0}", args);
					}
					this.owner.AddGroupable(this.catalogOperationUnit, this.owner.dataSource, image);
				}
			}
		}
		/// <summary>
		/// A scan is stored only when its point cloud attaches successfully.
		/// </summary>
		private sealed class CloudAttachWorker
		{
			private DataImporter owner;
			private ICatalogOperationUnit catalogOperationUnit;
			public CloudAttachWorker(DataImporter owner, ICatalogOperationUnit catalogOperationUnit)
			{
				this.owner = owner;
				this.catalogOperationUnit = catalogOperationUnit;
			}
			public void Attach(KeyValuePair<Scan, ScanAttachment> item)
			{
				ScanAttachment attachment = item.Value;
				if (this.owner.scanUtils.AttachPointCloud(attachment.PointCloudFile, item.Key, this.catalogOperationUnit, attachment.Panorama, attachment.WorkingDirectory))
				{
					this.owner.AddGroupable(this.catalogOperationUnit, this.owner.dataSource, item.Key);
				}
			}
			public struct ScanAttachment
			{
				public string PointCloudFile;
				public Panorama Panorama;
				public string WorkingDirectory;
			}
		}
	}
}

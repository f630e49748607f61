#pragma warning disable 1591

namespace Alrinor.Sprout.Data.Lgo
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Resources;
	using System.Runtime.InteropServices;
	using Alrinor.Sprout.Data.Imaging;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.Data;
	using Alrinor.Sprout.Dom.Cogo;
	using Alrinor.Sprout.Dom.Cogo.Applications;
	using Alrinor.Sprout.Dom.Coding;
	using Alrinor.Sprout.Dom.Features;
	using Alrinor.Sprout.Dom.Gnss;
	using Alrinor.Sprout.Dom.Imaging;
	using Alrinor.Sprout.Dom.Level;
	using Alrinor.Sprout.Dom.Level.Applications;
	using Alrinor.Sprout.Dom.Tps;
	using Alrinor.Sprout.Dom.Persistence;
	using Alrinor.Sprout.Dom.CoordinateSystems;
	using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
	using Alrinor.Sprout.Dom.Tps.Applications;
	using Alrinor.Sprout.Extensions;
	using Alrinor.Sprout.Math.Units;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Persistence.Contracts;
	using Alrinor.Sprout.Utility;
	using Alrinor.Sprout.Utility.Collections;
	using Alrinor.Sprout.Utility.Comparer;
    using Alrinor.Sprout.Workspace;
	using NLog;

	internal sealed partial class LgoImport
	{
		#region Private Fields

		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		private DataContext context;
		private DataSource dataSource;

		private Dictionary<string, AbstractPoint> abstractPoints;
		private Dictionary<string, TechnicalPoint> averagedPoints;
		private Dictionary<string, TechnicalPoint> adjustedPoints;
		private Dictionary<string, List<TechnicalPoint>> wgs84Points;
		private Dictionary<uint, TechnicalPoint> technicalPoints;
		private Dictionary<uint, FeatureEntity> features;

		private Dictionary<uint, GNSSTrack> gnssTracks;
		private Dictionary<uint, GNSSInterval> gnssIntervals;
		private Dictionary<uint, GNSSBaseline> gnssBaselines;
		private Dictionary<uint, GNSSInstrumentSetupEntity> gnssInstrumentSetups;
		private List<GNSSChain> gnssChains;
		private Dictionary<uint, GNSSEventDescriptor> gnssEventDescriptors;

		private Dictionary<uint, TPSInstrumentMeasurement> tpsInstrumentMeasurements;
		private Dictionary<uint, TPSInstrumentSetup> tpsInstrumentSetups;
		private Dictionary<uint, TPSTraverseApplication> tpsTraverseApplications;

		private List<FreeCode> freeCodes;
		private Dictionary<string, Image> digestImages;

		private Dictionary<string, TechnicalPoint> currentTechnicalPointsByPointId;
		private Dictionary<uint, TechnicalPoint> currentTechnicalPointsByDba;
		private Dictionary<string, TechnicalPoint> navigatedTechnicalPoints;
		private HashSet<string> otherThanEstimatedPointIds;

		private Dictionary<uint, GNSSInstrumentSetupEntity> gnssInstrumentSetupsByPointDba;
		private Dictionary<ITPSInstrumentInfo, ITPSInstrumentInfo> tpsInstrumentInfos;
		private Dictionary<ITPSCorrection, ITPSCorrection> tpsCorrections;
		private DistinctValueCollection<string, TPSReflector> tpsReflectors;
		private Dictionary<IInteriorOrientation, IInteriorOrientation> interiorOrientations;
		private Dictionary<ICameraCalibration, ICameraCalibration> cameraCalibrations;
		private Dictionary<IExteriorOrientation, IExteriorOrientation> exteriorOrientations;
		private Dictionary<IChipWindow, IChipWindow> chipWindows;
		private List<CogoApplication> cogoApplications;

		private CodeLookupTable codeLookupTable;
		private CodeTableBuilder codeTableBuilder;
		private IdentityDictionary<Image, string> images;

		private List<ITransformationSet> existingTransformationSets;
		private Dictionary<uint, TransformationSet> transformationSets;
		private Dictionary<uint, Ellipsoid> ellipsoids;
		private Dictionary<uint, Projection> projections;
		private Dictionary<uint, Transformation> transformations;
		private Dictionary<uint, GeoidModel> geoidModels;
		private Dictionary<uint, string> geoidModelFileNames;
		private Dictionary<uint, CscsModel> cscsModels;
		private Dictionary<uint, string> cscsModelFileNames;

		private List<GNSSAntenna> gnssAntennas;
		private Dictionary<IGNSSAntenna, List<IGNSSAntenna>> gnssExistingAntennas;
		private Dictionary<IGNSSAntenna, List<IGNSSAntenna>> gnssWellKnownAntennas = null;

		private Dictionary<uint, Site> gnssSites;
		private Dictionary<uint, LevelLineApplication> levelLineApplications;

		#endregion Private Fields

		#region Public Constructors

		public LgoImport(DataContext context)
		{
			this.context = context;

			abstractPoints = new Dictionary<string, AbstractPoint>();
			averagedPoints = new Dictionary<string, TechnicalPoint>();
			adjustedPoints = new Dictionary<string, TechnicalPoint>();
			wgs84Points = new Dictionary<string, List<TechnicalPoint>>();
			technicalPoints = new Dictionary<uint, TechnicalPoint>();
			features = new Dictionary<uint, FeatureEntity>();
			gnssTracks = new Dictionary<uint, GNSSTrack>();
			gnssIntervals = new Dictionary<uint, GNSSInterval>();
			gnssBaselines = new Dictionary<uint, GNSSBaseline>();
			gnssInstrumentSetups = new Dictionary<uint, GNSSInstrumentSetupEntity>();
			gnssChains = new List<GNSSChain>();
			gnssEventDescriptors = new Dictionary<uint, GNSSEventDescriptor>();
			tpsInstrumentMeasurements = new Dictionary<uint, TPSInstrumentMeasurement>();
			tpsInstrumentSetups = new Dictionary<uint, TPSInstrumentSetup>();
			tpsTraverseApplications = new Dictionary<uint, TPSTraverseApplication>();
			freeCodes = new List<FreeCode>();
			digestImages = new Dictionary<string, Image>();
			tpsInstrumentInfos = new Dictionary<ITPSInstrumentInfo, ITPSInstrumentInfo>();
			tpsCorrections = new Dictionary<ITPSCorrection, ITPSCorrection>(TPSCorrectionComparer.Instance);
			tpsReflectors = new DistinctValueCollection<string, TPSReflector>(GetReflectorName, new BoxedEqualityComparer<TPSReflector, ITPSReflector>(TPSReflectorComparer.Instance));
			interiorOrientations = new Dictionary<IInteriorOrientation, IInteriorOrientation>(InteriorOrientationComparer.Instance);
			cameraCalibrations = new Dictionary<ICameraCalibration, ICameraCalibration>(CameraDistortionModelComparer.Instance);
			exteriorOrientations = new Dictionary<IExteriorOrientation, IExteriorOrientation>(ExteriorOrientationComparer.Instance);
			chipWindows = new Dictionary<IChipWindow, IChipWindow>(ChipWindowComparer.Instance);
			cogoApplications = new List<CogoApplication>();
			images = new IdentityDictionary<Image, string>();
			existingTransformationSets = new List<ITransformationSet>();
			transformationSets = new Dictionary<uint, TransformationSet>();
			ellipsoids = new Dictionary<uint, Ellipsoid>();
			projections = new Dictionary<uint, Projection>();
			transformations = new Dictionary<uint, Transformation>();
			geoidModels = new Dictionary<uint, GeoidModel>();
			geoidModelFileNames = new Dictionary<uint, string>();
			cscsModels = new Dictionary<uint, CscsModel>();
			cscsModelFileNames = new Dictionary<uint, string>();
			gnssAntennas = new List<GNSSAntenna>();
			gnssExistingAntennas = new Dictionary<IGNSSAntenna, List<IGNSSAntenna>>(GNSSAntennaIGSNameSerialNumberComparer.Instance);
			gnssWellKnownAntennas = null;
			gnssSites = new Dictionary<uint, Site>();
			levelLineApplications = new Dictionary<uint, LevelLineApplication>();

			// This check runs after the collections have been allocated, but before any member
			// uses the context.
			if (context == null)
			{
				throw new ArgumentNullException("context");
			}

			// The resource manager is static and shared, and it is created only by the first
			// instance.
			if (ResourceManager == null)
			{
				ResourceManager = new ResourceManager("Alrinor.Sprout.Data.Lgo.Properties.Resources", typeof(LgoImport).Assembly);
			}
		}

		#endregion Public Constructors

		#region Public Properties

		public DataSource DataSource
		{
			get
			{
				return dataSource;
			}
		}

		#endregion Public Properties

		#region Public Methods

		public void Import(string fileName, LgoImportOptions options)
		{
			if (context == null)
			{
				throw new ArgumentNullException("context");
			}

			if (String.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException("fileName");
			}

			if (options == null)
			{
				throw new ArgumentNullException("options");
			}

			// Initialize must run before the data source is created and the file is dispatched.
			Initialize(options.OdbDirectoryName);

			dataSource = CreateDataSource(context, fileName);

			// Dispatch is on the bare file name, ignoring case. A file that matches none of the
			// branches is silently ignored.
			var name = Path.GetFileName(fileName);
			// GNSS antenna
			if (String.Equals(name, "AntDb.dbd",
				StringComparison.OrdinalIgnoreCase))
			{
				// The antennas are collected first and written only after the whole file is read.
				// Disposing the unit ends the operation.
				using (var unit = BeginImport(context.Catalog))
				{
					ImportGNSSAntennas(fileName, options);

					foreach (var gnssAntenna in gnssAntennas)
					{
						unit.Put(gnssAntenna, overwrite: true);
					}
				}
			}
			// coordinate systems
			else if (String.Equals(name, "CSysDb.dbd",
				StringComparison.OrdinalIgnoreCase))
			{
				using (var unit = BeginImport(context.Catalog))
				{
					ImportCoordinateSystems(fileName);
					PutCoordinateSystems(unit, null);
				}
			}
			// sites
			else if (String.Equals(name, "SatAvDb.dbd",
				StringComparison.OrdinalIgnoreCase))
			{
				using (var unit = BeginImport(context.Catalog))
				{
					// Custom sites are imported before predefined ones. Sites are stored by key,
					// so the collection order decides what ends up in the dictionary.
					ImportCustomSites(fileName, options);
					ImportPredefinedSites(fileName, options);

					foreach (var site in gnssSites.Values)
					{
						unit.Put(site, overwrite: true);
					}
				}
			}
			// project
			else if (IsProjectFilename(fileName))
			{
				ImportProject(fileName, options);
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		static public bool IsProjectFilename(string fileName)
		{
			// Only the last five characters are checked, so a name such as "X9.dbd" counts as a
			// project. Anything shorter than "5.dbd" is rejected.
			if (fileName == null || fileName.Length < 5)
			{
				return false;
			}

			var name = fileName.Substring(fileName.Length - 5);
			return (
					String.Equals(name, "5.dbd", StringComparison.OrdinalIgnoreCase) ||
					String.Equals(name, "6.dbd", StringComparison.OrdinalIgnoreCase) ||
					String.Equals(name, "7.dbd", StringComparison.OrdinalIgnoreCase) ||
					String.Equals(name, "9.dbd", StringComparison.OrdinalIgnoreCase) ||
					String.Equals(name, "a.dbd", StringComparison.OrdinalIgnoreCase)
			);
		}

		#endregion Public Methods

		#region Private Properties

		private static ResourceManager ResourceManager { get; set; }

		#endregion Private Properties

		#region Private Methods

		/// <summary>
		/// This opens a read-write unit and preloads lookups from the catalog: points, antennas,
		/// reflectors, the code table and transformation sets. The imported data then reuses
		/// existing entities. The caller owns the returned unit and must dispose it.
		/// </summary>
		private ICatalogOperationUnit BeginImport(IPersistenceCatalog catalog)
		{
			if (catalog == null)
			{
				throw new ArgumentNullException("catalog");
			}

			var unit = ((ICatalogOperationUnitProvider)catalog).BeginReadWrite();

			IEnumerable<Entity> entitiyList = unit.Get<Entity>(typeof(AbstractPoint), typeof(TechnicalPoint), typeof(GNSSAntenna), typeof(TPSReflector), typeof(CodeLookupTable),
			typeof(TransformationSet));

			// Alle AbstractPoints einlesen
			foreach (AbstractPoint point in entitiyList.OfType<AbstractPoint>())
			{
				// wird im Projekt ein gleichnamiger Punkt angelegt, so wird auf diesen bereits existierenden Punkt zugegriffen
				abstractPoints.TryAdd(point.PointId, point);
			}

			// den richtigen Punkt suchen....
			foreach (TechnicalPoint point in entitiyList.OfType<TechnicalPoint>())
			{
				// Only points with an abstract point and a point Id are indexed; the first one per
				// Id wins.
				if (point.PointRole == PointRole.Averaged && point.AbstractPoint != null && point.AbstractPoint.PointId != null) 
				{
					averagedPoints.TryAdd(point.AbstractPoint.PointId, point);
				}
				else if (point.PointRole.IsAdjustedLeastSquare() && point.AbstractPoint != null && point.AbstractPoint.PointId != null) 
				{
					adjustedPoints.TryAdd(point.AbstractPoint.PointId, point);
				}
			}

			gnssExistingAntennas = GNSSAntenna.CreateAntennaLookup(entitiyList.OfType<IGNSSAntenna>()); 
			foreach (var existing in entitiyList.OfType<TransformationSet>())
			{
				existingTransformationSets.Add(existing);
			}

			// TPS-Reflektoren
			tpsReflectors.AddRange(entitiyList.OfType<TPSReflector>());

			// Codeverzeichnis holen
			codeLookupTable = entitiyList.OfType<CodeLookupTable>().SingleOrDefault() ?? new CodeLookupTable();
			codeTableBuilder = new CodeTableBuilder(null);

			return unit;
		}

		/// <summary>
		/// This returns the point for the given Id, creating it if missing. Read-only catalog
		/// points are cloned and the clone replaces the cached one, so later calls get the editable
		/// copy.
		/// </summary>
		private AbstractPoint GetOrAddAbstractPoint(string pointId)
		{
			AbstractPoint point = null;

			if (String.IsNullOrEmpty(pointId))
			{
				throw new ArgumentNullException("pointId");
			}

			// den richtigen Punkt suchen....
			point = null;
			if (!abstractPoints.TryGetValue(pointId, out point))
			{
				point = new AbstractPoint(pointId);
				abstractPoints.Add(pointId, point);
			}
			else if (point.IsReadOnly)
			{
				point = point.Clone();
				abstractPoints[pointId] = point;
			}

			return point;
		}

		private static string GetReflectorName(TPSReflector tpsReflector)
		{
			return tpsReflector.Name;
		}

        /// <summary>
        /// This returns how long two GPS time intervals share, given as inclusive start/end pairs.
        /// </summary>
        private static TimeSpan Overlap(GPSTime start1, GPSTime end1, GPSTime start2, GPSTime end2)
		{
			// This branch applies when interval 1 contains the start or the end of interval 2.
			if ((start1 <= start2 && end1 >= start2) || (end1 >= end2 && start1 <= end2))
            {
                // Both ends are clamped, so the result is the shared span. For example, interval 1
                // from t=10 s to 20 s and interval 2 from t=15 s to 30 s give min(20, 30) −
                // max(10, 15) = 5 s. This also covers interval 2 lying entirely inside interval 1.
                return (end1 < end2 ? end1 : end2) - (start1 > start2 ? start1 : start2);
			}
			// Interval 1 lies entirely inside interval 2, so its own length is the overlap.
			if (start1 >= start2 && end1 <= end2)
			{
				return end1 - start1;
			}

			// The intervals are disjoint, so the overlap is zero rather than negative.
			return TimeSpan.FromTicks(0);
		}

#if LGO_ENGINE_ANTENNA_RECORDS
		// Converts an antenna record that the native LGO engine reads (_ANTENNATYPE,
		// IAntennaCorrections and Conversion.ToGNSSAntenna are in no part); nothing built calls it.
		/// <summary>
		/// The search order matters: antennas already collected in this import come first, then
		/// antennas in the target catalog, then the predefined global catalog, and finally the
		/// manager's predefined entities. Only when every step fails is the converted antenna
		/// itself added as a new entry. A found antenna absorbs the new calibration through
		/// TryMergeCalibration.
		/// </summary>
		private unsafe GNSSAntenna GetOrCreateGNSSAntenna(_ANTENNATYPE* antennaType, IAntennaCorrections* antennaCorrections, [MarshalAs(UnmanagedType.U1)] bool enforceCopyPredefinedAntennas)
		{
			GNSSAntenna antenna = null;
			GNSSAntenna reference = null;
			List<IGNSSAntenna> existingAntenna = null;
			Dictionary<IGNSSAntenna, List<IGNSSAntenna>> wellKnownAntennas = null;

			// A null conversion result is returned unchanged and nothing is added to the list.
			antenna = Conversion.ToGNSSAntenna(antennaType, antennaCorrections);
			if (antenna != null)
			{
				// don't forget to specify the data source!
				foreach (GNSSAntennaCalibration calibration in antenna.Calibrations)
				{
					// Calibrations are tagged with this import's data source before any merge, so
					// merged calibrations keep their origin.
					calibration.DataSource = dataSource;
				}

				// aus der Antennenliste abgleichen
				bool match = false;
				foreach (var item in gnssAntennas)
				{
					// The loop ends at the first antenna that either merges the calibration or
					// reports a match. `match` is shared across all later loops and is never
					// reset.
					if (item.TryMergeCalibration(antenna, true, ref match))
					{
						return item;
					}
					if(match)
					{
						return item;
					}
				}
				
				// Versuch in den in der Datenbank vorhandenen GNSS-Antennen
				// übereinstimmende Anntenne zu finden
				if (GNSSAntenna.TryGetAntennas(gnssExistingAntennas, antenna, ref existingAntenna))
				{
					foreach (GNSSAntenna item in existingAntenna)
					{
						if (item.TryMergeCalibration(antenna, true, ref match))
						{
							// This existing catalog antenna is added to the list so that later
							// antennas in the same import find it in the first loop.
							gnssAntennas.Add(item);
							return item;
						}
						if(match)
						{
							// A match without a merge returns the antenna but does not add it to
							// the list.
							return item;
						}
					}
				}

				//
				// Anschließend prüfen wir, ob die Antenne in der verdrahteten Antennenliste vorhanden ist.
				// Diese verdrahtete Antennenliste war bei Einführung von LGO 2.0 in den Symbole Verzeichnissen vorhanden!
				//
				if (gnssWellKnownAntennas == null && context.Session != null)
				{
					GlobalPerspective globalCatalog = null;
					if (context.Session.TryGetGlobalCatalog("predefined", ref globalCatalog))
					{
						if (globalCatalog.Catalog != null)
						{
							// Diese vordefinierten Antennen können wir nur aus der Global-Catalog-Datenbank "Predefined.dbd"
							// holen, weil wir zu diesem Zeitpunkt der Initialisierung noch nicht
							// feststellen können um welchen Datenbanktyp es sich handelt.
							using (var unit = ((ICatalogOperationUnitProvider)globalCatalog.Catalog).BeginRead())
							{
								gnssWellKnownAntennas = GNSSAntenna.CreateAntennaLookup(unit.Get<GNSSAntenna>().Cast<IGNSSAntenna>());
							}
						}
					}
				}

				if ((wellKnownAntennas = gnssWellKnownAntennas) != null)
				{
					// This is reset because the earlier catalog lookup may have left a list in
					// existingAntenna.
					existingAntenna = null;
					if (GNSSAntenna.TryGetAntennas(wellKnownAntennas, antenna, ref existingAntenna))
					{
						// Diese Antennen existieren bereits in der verdrahteten GNSS-Antennenliste
						foreach (GNSSAntenna existing in existingAntenna)
						{
							if (existing.TryMergeCalibration(antenna, true, ref match))
							{
								gnssAntennas.Add(existing);
								return existing;
							}
							if(match)
							{
								gnssAntennas.Add(existing);
								return existing;
							}
						}

                        // Problem mit dem Reverse PCV (kann nicht in Gleda vom Type in Typetec unterschieden werden)
                        if (enforceCopyPredefinedAntennas)
                        {
                            foreach (GNSSAntenna existing in existingAntenna)
                            {
                                if (existing.TryMergeCalibration(antenna, false, ref match))
                                {
                                    gnssAntennas.Add(existing);
                                    return existing;
                                }
                                if(match)
                                {
                                    gnssAntennas.Add(existing);
                                    return existing;
                                }
                            }
                        }
					}
				}

				// Diese Antennen existieren weder in der verdrahteten GNSS-Antennenliste, noch in der
				// Antennenliste für das spezifische Projekt.
				if (GNSSAntennaManager.Instance.PredefinedEntities.TryGetValue(antenna.IGSName, out reference))
				{
					// The manager's entity is cloned so that merging never changes the shared
					// predefined instance.
					reference = reference.Clone();
					if (reference.TryMergeCalibration(antenna, true, ref match) || match)
					{
						// Diese Antenne existiert nicht in der verdrahteten GNSS-Antennenliste, aber zu dieser Antenne
						// gibt es reine PCO-Werte
						gnssAntennas.Add(reference);
						return reference;
					}
                    else if (enforceCopyPredefinedAntennas)
                    {
                        // Diese Antenne existiert nicht in der verdrahteten GNSS-Antennenliste, aber zu dieser Antenne
                        // gibt es reine PCO-Werte
                        // Problem mit dem Reverse PCV (kann nicht in Gleda vom Type in Typetec unterschieden werden)
                        if (reference.TryMergeCalibration(antenna, false, ref match) || match)
                        {
                            gnssAntennas.Add(reference);
                            return reference;
                        }
                    }
				}

				// Nur diese Anntene wird neu angelegt und in die Datenbank exportiert
				gnssAntennas.Add(antenna);
			}
			return antenna;
		}
#endif

		private void PutCscsModels(ICatalogOperationUnit unit)
		{
			CscsModel cscsModel = null;
			string fileName = null;

			// ToList snapshots the entries, because the loop writes back into cscsModels.
			foreach (var item in cscsModels.ToList())
			{
				cscsModel = item.Value;
				fileName = null;

				// Models without a recorded file name, or whose path has no file part, are left as
				// they are.
				if (cscsModelFileNames.TryGetValue(item.Key, out fileName))
				{
					var name = Path.GetFileName(fileName);
					if (!String.IsNullOrEmpty(name))
					{
						cscsModel.FileName = name;

						// The manager may replace cscsModel with a catalog instance. Every
						// transformation set that still points at the original object is
						// redirected by reference, so no set keeps the unimported copy.
						if (CscsModelManager.Instance.ImportCscsModel(unit, fileName, ref cscsModel))
						{
							foreach (var set in transformationSets.Values)
							{
								if (Object.ReferenceEquals(set.CscsModel, item.Value))
								{
									set.CscsModel = cscsModel;
								}
							}

							cscsModels[item.Key] = cscsModel;
						}
					}
				}
			}
		}

		private void PutGeoidModels(ICatalogOperationUnit unit)
		{
			GeoidModel geoidModel = null;
			string fileName = null;

			// ToList snapshots the entries, because the loop writes back into geoidModels.
			foreach (var item in geoidModels.ToList())
			{
				geoidModel = item.Value;
				fileName = null;

				if (geoidModelFileNames.TryGetValue(item.Key, out fileName))
				{
					var name = Path.GetFileName(fileName);
					if (!String.IsNullOrEmpty(name))
					{
						geoidModel.FileName = name;

						// As with CSCS models, a replaced instance is propagated to the sets that
						// referenced the original object.
						if (GeoidModelManager.Instance.ImportGeoidModel(unit, fileName, ref geoidModel))
						{
							foreach (var set in transformationSets.Values)
							{
								if (Object.ReferenceEquals(set.GeoidModel, item.Value))
								{
									set.GeoidModel = geoidModel;
								}
							}

							geoidModels[item.Key] = geoidModel;
						}
					}
				}
			}
		}

		private void PutCoordinateSystems(ICatalogOperationUnit unit, IEntity owner)
		{
			TransformationSet set;
			Ellipsoid ellipsoid = null;
			Projection projection = null;
			Transformation transformation = null;
			Twostep twostep = null;
			ITransformationSet existing = null;

			// Geoid and CSCS models must be resolved first, so that the sets hold catalog
			// instances before they are compared with existing sets.
			PutCscsModels(unit);
			PutGeoidModels(unit);

			foreach (var item in transformationSets.Values)
			{
				set = item;

				ellipsoid = (Ellipsoid)set.Ellipsoid;
				// The resolved ellipsoid is also pushed into the Twostep parameters, so the set
				// and its projected transformation share one instance.
				if (ellipsoid != null && EllipsoidManager.Instance.TryGetEllipsoid(unit, ref ellipsoid))
				{
					set.Ellipsoid = ellipsoid;

					if (set.ProjectedTransformation != null)
					{
						twostep = set.ProjectedTransformation.TransformationParam as Twostep; 
						if (twostep != null)
						{
							twostep.Ellipsoid = ellipsoid;
						}
					}
				}

				projection = (Projection)set.Projection;
				if (projection != null && ProjectionManager.Instance.TryGetProjection(unit, ref projection))
				{
					set.Projection = projection;
				}

				transformation = (Transformation)set.DatumTransformation;
				if (transformation != null && TransformationManager.Instance.TryGetTransformation(unit, ref transformation))
				{
					set.DatumTransformation = transformation;
				}

				var pTransformation = (Transformation)set.LocalTransformation;
				if (pTransformation != null && TransformationManager.Instance.TryGetTransformation(unit, ref pTransformation))
				{
					set.LocalTransformation = pTransformation;
				}

				transformation = (Transformation)set.ProjectedTransformation;
				if (transformation != null && TransformationManager.Instance.TryGetTransformation(unit, ref transformation))
				{
					set.ProjectedTransformation = transformation;

					// For Projected2D sets, the Twostep ellipsoid takes precedence and overwrites
					// the set's ellipsoid.
					if (set.TransformationSetKind == TransformationSetKind.TwoStep)
					{
						twostep = transformation.TransformationParam as Twostep;
						if (twostep != null)
						{
							ellipsoid = (Ellipsoid)twostep.Ellipsoid;
							if (ellipsoid != null && EllipsoidManager.Instance.TryGetEllipsoid(unit, ref ellipsoid))
							{
								twostep.Ellipsoid = ellipsoid;
								set.Ellipsoid = ellipsoid;
							}
						}
					}
				}

				// An equal set already in the catalog is reused and stored again in place of the
				// imported one. Only that existing set gains the owner.
				existing = TransformationSetComparer.GetExistingTransformationSet(existingTransformationSets, set);
				if (existing != null)
				{
					if (owner != null)
					{
						existing.Owners.Add(owner);
					}

					unit.Put((TransformationSet)existing, true);
				}
				else
				{
					if (owner != null)
					{
						set.Owners.Add(owner);
					}

					// A data source already present on the set is kept.
					if (set.DataSource == null)
					{
						set.DataSource = dataSource;
					}
					// New sets get names made unique against the existing sets before they are
					// stored.
					set.EnsureUniqueNames(existingTransformationSets);
					unit.Put(set, true);
				}
			}
		}

		private void AddCoordinateSystems(ICatalogOperationUnit unit, IList<ITransformationSet> trfSets)
		{
			TransformationSet set;
			Ellipsoid ellipsoid = null;
			Projection projection = null;
			Transformation transformation = null;
			Twostep twostep = null;

			if (trfSets == null)
			{
				throw new ArgumentNullException("trfSets");
			}

			try
			{
				// The unit passed in is replaced by a fresh read-write unit, which this method
				// opens and disposes itself.
				unit = ((ICatalogOperationUnitProvider)this.context.Catalog).BeginReadWrite();
				PutCscsModels(unit);
				PutGeoidModels(unit);

				foreach (var item in transformationSets.Values)
				{
					set = item;
					// Names are made unique only for sets without an Id.
					if (String.IsNullOrEmpty(set.Id))
					{
						set.EnsureUniqueNames(existingTransformationSets);
					}
					
					ellipsoid = (Ellipsoid)set.Ellipsoid;
					if (ellipsoid != null && EllipsoidManager.Instance.TryGetEllipsoid(unit, ref ellipsoid))
					{
						set.Ellipsoid = ellipsoid;

						if (set.TransformationSetKind == TransformationSetKind.TwoStep)
						{
							if (set.ProjectedTransformation != null)
							{
								twostep = set.ProjectedTransformation.TransformationParam as Twostep;
								if (twostep != null)
								{
									twostep.Ellipsoid = ellipsoid;
								}
							}
						}
					}
					
					projection = (Projection)set.Projection;
					if (projection != null && ProjectionManager.Instance.TryGetProjection(unit, ref projection))
					{
						set.Projection = projection;
					}
					
					transformation = (Transformation)set.DatumTransformation;
					if (transformation != null && TransformationManager.Instance.TryGetTransformation(unit, ref transformation))
					{
						set.DatumTransformation = transformation;
					}
					
					var pTransformation = (Transformation)set.LocalTransformation;
					if (pTransformation != null && TransformationManager.Instance.TryGetTransformation(unit, ref pTransformation))
					{
						set.LocalTransformation = pTransformation;
					}

					transformation = (Transformation)set.ProjectedTransformation;
					if (transformation != null && TransformationManager.Instance.TryGetTransformation(unit, ref transformation))
					{
						set.ProjectedTransformation = transformation;

						if (set.TransformationSetKind == TransformationSetKind.TwoStep)
						{
							twostep = transformation.TransformationParam as Twostep;
							if (twostep != null)
							{
								ellipsoid = (Ellipsoid)twostep.Ellipsoid;
								if (ellipsoid != null && EllipsoidManager.Instance.TryGetEllipsoid(unit, ref ellipsoid))
								{
									twostep.Ellipsoid = ellipsoid;
									set.Ellipsoid = ellipsoid;
								}
							}
						}
					}

					// Sets already in trfSets are skipped, so calling this repeatedly adds no
					// duplicates. Only newly added sets get this import's data source.
					if (!trfSets.Contains(set))
					{
						set.DataSource = dataSource;
						trfSets.Add(set);
					}
				}
			}
			finally
			{
				if (unit != null)
				{
					unit.Dispose();
				}
			}
		}

		#endregion Private Methods
	}
}

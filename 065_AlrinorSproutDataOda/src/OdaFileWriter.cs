/*
 * Exports a project's entities into a DWG/DXF database through the Teigha library and writes it to
 * disk. ExportProject gathers technical points and entities from the query cache, converts
 * positions to the local grid, swaps roads for their alignments, string lines and surfaces, and
 * drops empty lines and areas. ExportEntities then builds one writer under the shared OdaFile lock
 * and runs WriteEntities. WriteEntities opens the database tables, loads line types from a
 * temporary .lin file, and walks the entities, calling WriteLayer, WriteBlock,
 * WriteBlockReference, WriteContours and WriteImages. Those helpers share the cached layer, block
 * and line type maps kept in fields, and these are only valid while WriteEntities keeps its tables
 * open.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace;
using NLog;
using Teigha.Core;
using Teigha.TD;
using StringResources = Alrinor.Sprout.Data.Oda.Properties.Resources;

namespace Alrinor.Sprout.Data.Oda
{
	/// <summary>
	/// Single-use writer: each instance writes one file, and its Teigha handles (database, tables,
	/// model space) only exist during WriteEntities.
	/// </summary>
	internal sealed class OdaFileWriter : OdaFile
	{
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Captures the quoted value after SHAPEFILE= in a line type definition, ignoring case and
		/// spaces around '='; the lazy group stops at the first closing quote, so SHAPEFILE =
		/// "a.shx" yields a.shx.
		/// </summary>
		private static readonly Regex ShapeFileRegex = new Regex(@"SHAPEFILE\s*=\s*""(.*?)""", RegexOptions.Compiled | RegexOptions.IgnoreCase);

		private readonly IPersistenceCatalog catalog;

		private readonly CodeInfoFactory codeInfoFactory;

		private readonly Teigha.Core.DwgVersion dwgVersion;

		/// <summary>
		/// Block definitions already added to the block table, keyed by the unclean block name, so
		/// each block is defined once however many references use it.
		/// </summary>
		private readonly Dictionary<string, OdDbObjectId> exportBlocks = new Dictionary<string, OdDbObjectId>();

		private readonly LayerFactory layerFactory;

		/// <summary>
		/// Line type record ids by name, compared case-insensitively; filled from every record of
		/// the line type table after the .lin file is loaded, and its handles are disposed just
		/// before the file is saved.
		/// </summary>
		private readonly Dictionary<string, OdDbObjectId> lineTypeNames = new Dictionary<string, OdDbObjectId>(StringComparer.InvariantCultureIgnoreCase);

		/// <summary>
		/// Line type ids by stroke pattern; WriteEntities seeds 0 with the continuous type, -1 with
		/// ByLayer and -2 with ByBlock, so a style whose StrokePattern is -1 resolves to ByLayer.
		/// </summary>
		private readonly Dictionary<int, OdDbObjectId> lineTypeStrokePatterns = new Dictionary<int, OdDbObjectId>();

		private readonly OdaExportOptions odaExportOptions;

		private readonly Workspace.Project.OrdinateProvider ordinateProvider;

		private readonly PredefinedLayers predefinedLayers;

		private readonly PredefinedOverlays predefinedOverlays;

		private readonly IQueryCache queryCache;

		private readonly SaveType saveType;

		private readonly ShapeStyleFactory shapeStyleFactory;

		private readonly ITransformationSetProvider transformationSetProvider;

		private readonly IUnitSettings unitSettings;

		/// <summary>
		/// Layer names already given to created layer records, compared case-insensitively, so two
		/// layers whose cleaned names differ only in case still get distinct names.
		/// </summary>
		private readonly HashSet<string> validLayerNames = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);

		/// <summary>
		/// Set by WriteEntities and valid only inside it; the helper methods that read this and the
		/// table fields below must not be called outside that scope.
		/// </summary>
		private OdDbDatabase database;

		private EntityWriter entityWriter;

		/// <summary>
		/// Maps both layer ids and cleaned layer names to layer records; created in WriteEntities
		/// with "" and "0" both pointing at layer zero.
		/// </summary>
		private Dictionary<string, OdDbObjectId> exportLayers;

		private OdDbDictionary imageDictionary;

		private OdDbLayerTable layerTable;

		private OdDbObjectId lineTypeIdContinuous;

		private OdDbLinetypeTable lineTypeTable;

		private OdDbBlockTableRecord modelSpace;

		/// <summary>
		/// Copies the factories and providers from the data context and falls back to default unit
		/// settings and export options when the context has none, so later code never null-checks
		/// them.
		/// </summary>
		private OdaFileWriter(OdaDataExport dataExport, String fileName, DataContext dataContext, SaveType saveType, OdaFileOptions options)
			: base(dataContext, fileName)
		{
			this.codeInfoFactory = dataContext.CodeInfoFactory;
			this.layerFactory = dataContext.LayerFactory;
			this.shapeStyleFactory = dataContext.ShapeStyleFactory;
			this.predefinedLayers = dataContext.PredefinedLayers;
			this.predefinedOverlays = dataContext.PredefinedOverlays;
			this.ordinateProvider = dataContext.OrdinateProvider;
			this.transformationSetProvider = dataContext.TransformationSetProvider;
			this.catalog = dataContext.Catalog;
			this.queryCache = dataContext.QueryCache;
			this.saveType = saveType;
			this.unitSettings = this.DataContext.ProjectSettings?.UnitSettings ?? new UnitSettings();
			this.odaExportOptions = this.DataContext.Options as OdaExportOptions ?? new OdaExportOptions();
			// The DWG version is fixed per writer from the export options and is used only when
			// the file is saved.
			this.dwgVersion = OdaFileWriter.ToTeighaDwgVersion(this.odaExportOptions.GetCompatibleDwgVersion());
		}

		/// <summary>
		/// Returns null with HasDataExported false when nothing is left to export; otherwise sets
		/// it true and returns the written file.
		/// </summary>
		public static FileInfo ExportProject(OdaDataExport dataExport, SaveType saveType, String fileName, DataContext context, OdaFileOptions options, ref ExportResult exportResult)
		{
			if (context == null)
			{
				throw new ArgumentNullException("context");
			}

			if (String.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException("fileName");
			}

			var transformationSetProvider = context.TransformationSetProvider;
			// With an entity or object reference filter the full Lines, Areas and Surfaces
			// collections are searched; without one only their Library variants are.
			Boolean lineAndAreaFilterApplied = context.EntityFilter != null || context.ObjectReferenceFilter != null;

			// Points whose raw data is deleted are skipped, the rest are cloned writable so that
			// replacing the position does not change the cached point, and only points ending up
			// with a local grid XY position are kept.
			var techPoints = context.GetFiltered(
				context.QueryCache.TechnicalPoints.Where(tp => !TechnicalPointExtensions.IsRawDataDeleted(tp))
					.Select(tp => tp.CreateWritableClone()).Select(tp =>
					{
						var position = tp.Position;
						// A point with a non-local position and no transformation provider keeps
						// that position, so the final Where drops it.
						if (position != null && transformationSetProvider != null && !position.IsLocalGrid())
						{
							position = transformationSetProvider.Convert(tp).LocalGridPosition;
							if (position != null)
							{
								tp.Position = position;
							}
						}
						return tp;
					}).Where(tp => tp.Position != null && tp.Position.IsLocalGrid() && tp.Position.HasXY()));

			// Filtering is applied to the concatenated collections as a whole; technical points
			// join afterwards, narrowed by GetHighestPointRoles.
			var entities = context.GetFiltered(
					Enumerable.Empty<IEntity>()
						.Concat(lineAndAreaFilterApplied ? context.QueryCache.Lines : context.QueryCache.LibraryLines)
						.Concat(lineAndAreaFilterApplied ? context.QueryCache.Areas : context.QueryCache.LibraryAreas)
						.Concat(context.QueryCache.Blocks)
						.Concat(lineAndAreaFilterApplied ? context.QueryCache.Surfaces : context.QueryCache.LibrarySurfaces)
						.Concat(context.QueryCache.CutFillMaps)
						.Concat(context.QueryCache.ComparisonMaps)
						.Concat(context.QueryCache.IfcModels)
						.Concat(context.QueryCache.Alignments)
						.Concat(context.QueryCache.StringLines)
						.Concat(context.QueryCache.Roads)
						.Concat(context.QueryCache.TPSMeasurements)
						.Concat(context.QueryCache.GNSSBaselines))
				.Concat(TechnicalPointByRoleComparer.Instance.GetHighestPointRoles(techPoints).Cast<IEntity>())
				.ToList();

			// Only when a filter is active, the technical points whose abstract point is not
			// itself an entity are added as well.
			IEnumerable<IEntity> linesAndAreas = lineAndAreaFilterApplied
				? techPoints.Where(tp => !(tp.AbstractPoint is IEntity))
				: Enumerable.Empty<IEntity>();

			entities = entities.Concat(linesAndAreas).ToList();

			if (!entities.Any())
			{
				exportResult.HasDataExported = false;
				return null;
			}

			// Sets seeded from the entities already present, so the road expansion below adds each
			// alignment or surface only if it is not yet exported.
			EntitySet<ISurface> surfaces = Model.MetadataProviderExtensions.ToEntitySet(entities.OfType<ISurface>());

			EntitySet<IAlignment> alignments = Model.MetadataProviderExtensions.ToEntitySet(entities.OfType<IAlignment>());

			// Predicate: roads are removed and replaced by their alignments, string lines and road
			// element surfaces; lines and areas are removed when they have no shape or a bounding
			// box with near-zero extent; every other entity stays.
			entities.RemoveWhere(e =>
				 {
					 var road = e as IRoad;

					 if (road != null)
					 {
						 foreach (IAlignment alignment in road.Alignments().Concat<IAlignment>(road.StringLines()))
						 {
							 if (alignments.Add(alignment))
							 {
								 entities.Add((IEntity)alignment);
							 }
						 }

						 // Road element surfaces are looked up by name in LibrarySurfaces; names
						 // with no match are dropped by WhereNotNull.
						 foreach (Surface surface in road.RoadElements.Where(re => !String.IsNullOrEmpty(re.Surface)).Select(re => context.QueryCache.LibrarySurfaces.Find(re.Surface)).WhereNotNull())
						 {
							 if (surfaces.Add(surface))
							 {
								 entities.Add(surface);
							 }
						 }

						 return true;
					 }

					 var feature = e as IFeature;
					 if (feature != null && (feature is ILine || feature is IArea))
					 {
						 if (feature.Shape != null)
						 {
							 return Vector3D.AlmostEqual(feature.Shape.GetBoundingBox().Extend, Vector3D.Zero);
						 }

						 return true;
					 }

					 return false;
				 });

			exportResult.HasDataExported = true;
			return OdaFileWriter.ExportEntities(dataExport, context, entities, fileName, saveType, options);
		}

		//--------------------------------------------------------------------------------------

		private static FileInfo ExportEntities(OdaDataExport dataExport, DataContext context, IEnumerable<IEntity> entities, String fileName, SaveType saveType, OdaFileOptions options)
		{
			if (entities == null)
			{
				throw new ArgumentNullException("entities");
			}

			if (String.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException("fileName");
			}

			OdaFileWriter writer;

			// Holding OdaFile.SyncRoot across construction and writing keeps writers from running
			// concurrently, since WriteEntities initializes Teigha and changes the process-wide
			// current directory.
			lock (OdaFile.SyncRoot)
			{
				writer = new OdaFileWriter(dataExport, fileName, context, saveType, options);
				writer.WriteEntities(entities);
			}


			return writer.FileInfo;
		}

		//--------------------------------------------------------------------------------------

		private static Teigha.Core.DwgVersion ToTeighaDwgVersion(Dom.Data.DwgVersion version)
		{
			switch (version)
			{
				case Dom.Data.DwgVersion.AC12:
					return Teigha.Core.DwgVersion.kDHL_AC1_2;

				case Dom.Data.DwgVersion.AC14:
					return Teigha.Core.DwgVersion.kDHL_AC1_40;

				case Dom.Data.DwgVersion.AC150:
					return Teigha.Core.DwgVersion.kDHL_AC1_50;

				case Dom.Data.DwgVersion.AC210:
					return Teigha.Core.DwgVersion.kDHL_AC2_10;

				case Dom.Data.DwgVersion.AC1002:
					return Teigha.Core.DwgVersion.kDHL_1002;

				case Dom.Data.DwgVersion.AC1003:
					return Teigha.Core.DwgVersion.kDHL_1003;

				case Dom.Data.DwgVersion.AC1004:
					return Teigha.Core.DwgVersion.kDHL_1004;

				case Dom.Data.DwgVersion.AC1006:
					return Teigha.Core.DwgVersion.kDHL_1006;

				case Dom.Data.DwgVersion.AC1009:
					return Teigha.Core.DwgVersion.kDHL_1009;

				case Dom.Data.DwgVersion.AC1012:
					return Teigha.Core.DwgVersion.kDHL_1012;

				case Dom.Data.DwgVersion.AC1014:
					return Teigha.Core.DwgVersion.kDHL_1014;

				case Dom.Data.DwgVersion.AC1015:
					return Teigha.Core.DwgVersion.kDHL_1015;

				case Dom.Data.DwgVersion.AC1018:
					return Teigha.Core.DwgVersion.kDHL_1800;

				case Dom.Data.DwgVersion.AC1021:
					return Teigha.Core.DwgVersion.kDHL_1021;

				case Dom.Data.DwgVersion.AC1024:
					return Teigha.Core.DwgVersion.kDHL_1024;

				case Dom.Data.DwgVersion.AC1027:
					return Teigha.Core.DwgVersion.kDHL_1027;

				case Dom.Data.DwgVersion.AC1032:
					return Teigha.Core.DwgVersion.kDHL_1032;

				default:
					return Teigha.Core.DwgVersion.kDHL_1032;
			}
		}

		/// <summary>
		/// Writes a .lin file with a "*LineTypes" header and, per style, a "*Name[,Description]"
		/// line followed by its definition line. Styles are written once per name, ignoring case,
		/// and the return value is the number of distinct names (0 for an empty input).
		/// createdFiles starts with the .lin file itself and collects every shape file written, so
		/// the caller can delete them all.
		/// </summary>
		private static Int32 WriteLinFile(String filename, IEnumerable<ILineStyle> lineStyles, out List<String> createdFiles)
		{
			var visited = new HashSet<String>(StringComparer.InvariantCultureIgnoreCase);
			createdFiles = new List<String>() { filename };

			using (StreamWriter writer = new StreamWriter(filename))
			{
				// header

				writer.WriteLine("*LineTypes");

				// line styles

				foreach (var ls in lineStyles.Where(ls => visited.Add(ls.Name)))
				{
					writer.Write('*');
					writer.Write(ls.Name);

					if (!String.IsNullOrEmpty(ls.Description))
					{
						writer.Write(',');
						writer.Write(ls.Description);
					}

					String pattern = ls.Definition;

					if (ls.ShapeFiles != null)
					{
						// A SHAPEFILE path that does not exist but has a directory part is reduced
						// to its file name, e.g. "C:\styles\dash.shx" becomes "dash.shx", so it is
						// looked up beside the loaded .lin file in the current directory.
						foreach (Match match in OdaFileWriter.ShapeFileRegex.Matches(ls.Definition))
						{
							if (match.Groups.Count > 1)
							{
								String filePath = match.Groups[1].Value;

								if (!File.Exists(filePath) && !String.IsNullOrEmpty(Path.GetDirectoryName(filePath)))
								{
									pattern = pattern.Replace(filePath, Path.GetFileName(filePath));
								}
							}
						}

						// WriteEntities sets the current directory to the output folder before
						// this runs, so embedded shape files land next to the target file.
						String currentDirectory = Environment.CurrentDirectory;

						foreach (KeyValuePair<String, Byte[]> file in ls.ShapeFiles)
						{
							String filePath = Path.Combine(currentDirectory, file.Key);

							// A key that is rooted or climbs with "..", such as "..\x.shx",
							// resolves outside the current directory and is skipped.
							if (!OdaFileWriter.IsInsideDirectory(currentDirectory, filePath))
							{
								continue;
							}

							// Existing files are left untouched and are not added to createdFiles,
							// so the caller's cleanup deletes only files written here.
							if (!File.Exists(filePath))
							{
								File.WriteAllBytes(filePath, file.Value);

								createdFiles.Add(filePath);
							}
						}
					}

					writer.WriteLine();
					writer.WriteLine(pattern);
				}

				writer.Close();
			}

			return visited.Count;
		}

		/// <summary>
		/// Resolves both paths to full form and checks the prefix case-insensitively. The trailing
		/// separator is required so that "C:\out" does not count as containing "C:\output\a.png".
		/// </summary>
		private static Boolean IsInsideDirectory(String directory, String path)
		{
			String basePath = Path.GetFullPath(directory);

			if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
			{
				basePath += Path.DirectorySeparatorChar;
			}

			return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Clears validLayerNames first so names from an earlier database do not force numbered
		/// names in this one.
		/// </summary>
		private OdDbDatabase CreateDatabase(OdaHostAppServices hostAppServices)
		{
			this.validLayerNames.Clear();

			// The database is created with the measurement system of the distance unit, and
			// INSUNITS below is set from the same unit.
			OdDbDatabase database = ((OdDbHostAppServices)hostAppServices).createDatabase(true, Extensions.ToMeasurementValue(this.unitSettings.DistanceUnit));

			// create registered application record for custom data

			database.newRegApp(Strings.FileExportRegisteredApp);

			// summary information

			database.setINSUNITS(Extensions.ToUnitsValue(this.unitSettings.DistanceUnit));

			OdDbDatabaseSummaryInfo databaseInfo = TD_Db.oddbGetSummaryInfo(database);
			databaseInfo.setComments(StringResources.FileExportSummaryInfo);
			TD_Db.oddbPutSummaryInfo(databaseInfo);

			// Creation time comes from the local clock and is converted to universal time before
			// being stored; the update time is then set to the same value.
			OdDbDate date = new OdDbDate();
			DateTime now = DateTime.Now;
			date.setDate((Int16)now.Month, (Int16)now.Day, (Int16)now.Year);
			date.setTime((Int16)now.Hour, (Int16)now.Minute, (Int16)now.Second, (Int16)now.Millisecond);
			date.localToUniversal();
			TD_Db.odDbSetTDUCREATE(database, date);

			date.getUniversalTime();
			TD_Db.odDbSetTDUUPDATE(database, date);

			return database;
		}

		/// <summary>
		/// Writes all catalog line styles to a temporary .lin file and loads every type from it,
		/// replacing same-named types, only when at least one style was written. Returns the line
		/// type table opened for write; the caller owns and disposes it.
		/// </summary>
		private OdDbLinetypeTable CreateLineStyles(ICatalogOperationUnit workUnit)
		{
			List<String> createdFiles = null;
			String linTempFileName = Path.GetTempFileName();

			try
			{
				if (OdaFileWriter.WriteLinFile(linTempFileName, workUnit.Get<LineStyle>(), out createdFiles) > 0)
				{
					this.database.loadLineTypeFile("*", linTempFileName, DuplicateLinetypeLoading.kDltReplace, (TextFileEncoding)11);
				}

				using (OdDbObjectId linetypeTableId = this.database.getLinetypeTableId())
				{
					return (OdDbLinetypeTable)linetypeTableId.safeOpenObject(OpenMode.kForWrite);
				}
			}
			finally
			{
				// createdFiles also holds the temp file, so it is deleted twice; File.Delete does
				// not throw for a missing file.
				createdFiles?.ForEach(File.Delete);

				File.Delete(linTempFileName);
			}
		}

		/// <summary>
		/// Returns the cached definition for a block name, otherwise builds a block table record
		/// once. The block's own geometry goes on layer zero; each attribute definition goes on its
		/// feature's layer or on exportLayerId when it has none.
		/// </summary>
		private OdDbObjectId WriteBlock(OdDbBlockTable blockTable, OdDbObjectId exportLayerId, IBlock block)
		{
			if (this.exportBlocks.TryGetValue(block.Name, out OdDbObjectId result))
			{
				return result;
			}

			using (OdDbBlockTableRecord blockTableRecord = OdDbBlockTableRecord.createObject())
			{
				blockTableRecord.setName(OdaFile.InvalidCharacters.Replace(block.Name, String.Empty));
				blockTableRecord.setOrigin(block.Origin.ToOdGePoint3d(this.unitSettings.DistanceUnit, this.odaExportOptions.ReverseNorthAxis, this.odaExportOptions.ReverseEastAxis));
				blockTableRecord.setBlockInsertUnits(Extensions.ToUnitsValue(this.unitSettings.DistanceUnit));

				this.entityWriter.WriteEntity(blockTableRecord, this.exportLayers[String.Empty], block, null);

				if (block.AttributeDefinitions != null)
				{
					foreach (IBlockAttributeDefinition attributeDefinition in block.AttributeDefinitions)
					{
						// A definition whose feature has no layer or a non-exportable one is
						// skipped; one without a feature is kept.
						if (attributeDefinition.Feature != null && attributeDefinition.Feature.Layer?.IsExportable != true)
						{
							continue;
						}

						OdDbObjectId exportLayer;


						if (attributeDefinition.Feature?.Layer != null)
						{
							this.WriteLayer(attributeDefinition.Feature.Layer, out exportLayer);
						}
						else
						{
							exportLayer = exportLayerId;
						}

						this.entityWriter.WriteEntity(blockTableRecord, exportLayer, attributeDefinition, attributeDefinition.Feature?.Style);
					}
				}

				result = blockTable.add(blockTableRecord);
				// The cache is keyed by the unclean block name, which is also the key
				// WriteBlockReference looks up.
				this.exportBlocks.Add(block.Name, result);

				return result;
			}
		}

		/// <summary>
		/// Inserts one reference to a block in model space, defining the block first when needed.
		/// offset is added to the block translation; with a sourcePoint, scale, rotation and shift
		/// come from the reference's attribute transformations evaluated for the point's first code
		/// instance, which requires that point to have at least one code instance. Without a block
		/// it does nothing.
		/// </summary>
		private void WriteBlockReference(OdDbBlockTable blockTable, OdDbObjectId exportLayerId, IShapeStyle style, IPoint3 offset, IBlockReference blockReference, ITechnicalPoint sourcePoint)
		{
			if (blockReference.Block == null)
			{
				return;
			}

			if (!this.exportBlocks.TryGetValue(blockReference.Block.Name, out OdDbObjectId blockReferenceId))
			{
				blockReferenceId = this.WriteBlock(blockTable, exportLayerId, blockReference.Block);
			}

			using (OdDbBlockReference hostBlockReference = OdDbBlockReference.createObject())
			{
				hostBlockReference.setDatabaseDefaults(this.database);
				hostBlockReference.setBlockTableRecord(blockReferenceId);
				hostBlockReference.setLayer(exportLayerId);

				// Color and line weight come from the reference's own style, while the line type
				// comes from the style argument.
				if (blockReference.Style != null)
				{
					hostBlockReference.setColorIndex(blockReference.Style.ToColorIndex());
					hostBlockReference.setLineWeight(blockReference.Style.ToLineWeight());
					hostBlockReference.setLinetype(Extensions.ToLineType(style, this.entityWriter.EntityWriterContext));
				}

				OdGeVector3d blockTransformationTranslation;
				// The block transform is split: its matrix part is applied here, and its
				// translation is returned separately so offsets and shifts can be added before it
				// is applied at the end.
				hostBlockReference.setBlockTransform(blockReference.BlockTransform.ToOdGeMatrix3d(this.unitSettings.DistanceUnit, out blockTransformationTranslation));

				if (offset != null)
				{
					blockTransformationTranslation += offset.ToOdGeVector3d(this.unitSettings.DistanceUnit, this.odaExportOptions.DimensionKind, this.odaExportOptions.ReverseNorthAxis, this.odaExportOptions.ReverseEastAxis);
				}

				if (sourcePoint != null && blockReference.AttributeTransformations != null)
				{
					ICodeInstance codeInstance = sourcePoint.AbstractPoint.CodeInstances.First();
					CodeInfo codeInfo = codeInfoFactory.GetCodeInfo(sourcePoint.AbstractPoint, codeInstance.CodeId);

					Vector3D scale = blockReference.AttributeTransformations.GetScale(codeInfo.Code, codeInstance);

					// A scale with any near-zero component is not applied and a warning names the
					// point, leaving the reference at its default scale.
					if (!MathPrecision.AlmostZero(scale.X) && !MathPrecision.AlmostZero(scale.Y) && !MathPrecision.AlmostZero(scale.Z))
					{
						hostBlockReference.setScaleFactors(scale.ToOdGeScale3d());
					}
					else
					{
						Logger.Warn(Strings.BlockAttributeTransformation_ScaleReset, sourcePoint.PointId());
					}

					Double rotation = blockReference.AttributeTransformations.GetRotation(codeInfo.Code, codeInstance).Z;

					hostBlockReference.setRotation(rotation);


					Point3 shift = new Point3(blockReference.AttributeTransformations.GetShift(codeInfo.Code, codeInstance), DimensionKind.XYZ);

					blockTransformationTranslation += shift.ToOdGeVector3d(this.unitSettings.DistanceUnit, this.odaExportOptions.DimensionKind, this.odaExportOptions.ReverseNorthAxis, this.odaExportOptions.ReverseEastAxis);
				}
				else
				{
					hostBlockReference.setScaleFactors(new OdGeScale3d(1, 1, 1));
					hostBlockReference.setRotation(0);
				}

				// Applying the summed translation last, as a pure translation matrix, moves the
				// reference without it being affected by the scale or rotation set above.
				var odGeMatrix3d = new OdGeMatrix3d();
				odGeMatrix3d.setTranslation(blockTransformationTranslation);

				hostBlockReference.transformBy(odGeMatrix3d);

				if (blockReference.Attributes != null)
				{
					foreach (IBlockAttribute attribute in blockReference.Attributes)
					{
						if (attribute.Feature != null && attribute.Feature.Layer?.IsExportable != true)
						{
							continue;
						}

						OdDbObjectId exportLayer;


						if (attribute.Feature?.Layer != null)
						{
							this.WriteLayer(attribute.Feature.Layer, out exportLayer);
						}
						else
						{
							// Without a layer on the attribute's feature, the layer of the block
							// definition's attribute with the same tag (exact, case-sensitive
							// match) is used, then exportLayerId.
							var ad = blockReference.Block.AttributeDefinitions?.FirstOrDefault(attDef => String.Equals(attDef.Tag, attribute.Tag));
							var layer = ad?.Feature?.Layer;
							if (layer != null)
							{
								this.WriteLayer(layer, out exportLayer);
							}
							else
							{
								exportLayer = exportLayerId;
							}
						}

						this.entityWriter.WriteAttribute(hostBlockReference, exportLayer, attribute, sourcePoint, this.codeInfoFactory);
					}
				}

				this.modelSpace.appendOdDbEntity(hostBlockReference);
			}
		}

		/// <summary>
		/// Writes each exportable contour on its own layer and style. When the overlay layer for
		/// its kind is exportable and it has contour lines, labels are repeated along each line at
		/// a spacing from feature's bounding box. Kinds outside the four listed get no label layer
		/// and thus no labels.
		/// </summary>
		private void WriteContours(IFeature feature, IEnumerable<IContour> contours)
		{
			String shortUnit = Abbreviation.Get(this.unitSettings.DistanceUnit);

			LayerSource layerSource = default(LayerSource);
			var shapeStyleQueryResult = default(ShapeStyleQueryResult);

			foreach (IContour contour in contours)
			{
				ILayer layer = this.layerFactory.GetLayer(contour, out layerSource);

				if (!layer.IsExportable)
				{
					continue;
				}

				this.WriteLayer(layer, out OdDbObjectId exportLayerId);

				IShapeStyle shapeStyle = this.shapeStyleFactory.GetShapeStyle(contour, out shapeStyleQueryResult);

				this.entityWriter.WriteEntity(this.modelSpace, exportLayerId, contour, shapeStyle);

				IPredefinedLayer contourLabelLayer = null;

				switch (contour.ContourKind)
				{
					case ContourKind.MajorContour:
						contourLabelLayer = this.predefinedOverlays.MajorContourLabel;
						break;

					case ContourKind.MinorContour:
						contourLabelLayer = this.predefinedOverlays.MinorContourLabel;
						break;

					case ContourKind.CutContour:
						contourLabelLayer = this.predefinedOverlays.CutContourLabel;
						break;

					case ContourKind.FillContour:
						contourLabelLayer = this.predefinedOverlays.FillContourLabel;
						break;
				}

				if (contourLabelLayer != null && contourLabelLayer.IsExportable && contour.ContourLines.Count > 0)
				{
					Vector3D extent = feature.Shape.GetBoundingBox().Extend;
					// Spacing is a third of the box's plan diagonal: an extent of 300 by 400 gives
					// 500 / 3 ≈ 166.7 between labels.
					Double labelDistance = new Vector2D(extent.X, extent.Y).Length() / 3;

					this.WriteLayer(contourLabelLayer, out OdDbObjectId exportLabelLayerId);

					foreach (ICurve curve in contour.ContourLines)
					{
						if (curve is ContourLine2 contourLine)
						{
							// use elevation from contour line directly as it might totaly differ from contour.Level (which already is converted in user selected unit)
							String text = contourLine.Elevation.ToDistanceString(this.unitSettings.DistanceUnit, this.unitSettings.DistanceUnitPrecision, false);
							// Trailing zeros and a bare point are trimmed only when the text
							// contains '.': "12.500" becomes "12.5m" and "12.000" becomes "12m",
							// taking "m" as the unit abbreviation.
							text = (text.IndexOf('.') >= 0 ? text.TrimEnd('0').TrimEnd('.') : text) + shortUnit;

							foreach (Point3 point in contourLine.GetPointsOnCurve(labelDistance))
							{
								this.entityWriter.WriteText(this.modelSpace, exportLabelLayerId, text, point, 0.025, contourLabelLayer.OverlayStyle);
							}

							continue;
						}

						// Curves that are not ContourLine2 use the contour's own level, and get no
						// labels when that level is NaN.
						if (!Double.IsNaN(contour.Level))
						{
							String text = contour.Level.ToDistanceString(this.unitSettings.DistanceUnit, this.unitSettings.DistanceUnitPrecision, false);
							text = (text.IndexOf('.') >= 0 ? text.TrimEnd('0').TrimEnd('.') : text) + shortUnit;

							foreach (Point3 point in CurveUtils.GetPointsOnCurve(curve, labelDistance))
							{
								this.entityWriter.WriteText(this.modelSpace, exportLabelLayerId, text, point, 0.025, contourLabelLayer.OverlayStyle);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs the whole export inside one Teigha session: opens every table it needs, sets up
		/// line types, layer zero and a text style, writes each entity by kind, fits the active
		/// viewport to the drawing and saves. Teigha errors are logged and rethrown as
		/// InvalidDataException; Teigha is always uninitialized and the current directory restored.
		/// </summary>
		private void WriteEntities(IEnumerable<IEntity> entities)
		{
			LayerSource featureLayerSource = default(LayerSource);
			LayerSource pointLayerSource = default(LayerSource);
			LayerSource ifcModelLayerSource = default(LayerSource);
			var shapeStyleQueryResult = default(ShapeStyleQueryResult);
			Double firstOrdinate = 0;
			Double secondOrdinate = 0;

			// Computed at most once, on the first surface not included by the filter: ids of
			// surfaces referenced by road elements of the filtered roads, which are exported even
			// when the surface itself is filtered out.
			var surfacesWithUnconstraintedMesh = new FastLazy<StringIdSet>(() =>
			{
				StringIdSet surfaceIds = new StringIdSet();

				foreach (Road road in this.DataContext.GetFiltered(this.DataContext.QueryCache.Roads))
				{
					foreach (IRoadElement roadElement in road.RoadElements)
					{
						if (!String.IsNullOrEmpty(roadElement.Surface))
						{
							surfaceIds.Add(roadElement.Surface);
						}
					}
				}

				return surfaceIds;
			});

			using (RxSystemServicesImpl servicesImpl = new RxSystemServicesImpl())
			{
				using (OdaHostAppServices hostAppServices = new OdaHostAppServices())
				{
					String currentDirectory = Directory.GetCurrentDirectory();

					// Every exit after this point passes the finally below, which uninitializes
					// Teigha and restores the current directory saved above.
					TD_Db.odInitialize(servicesImpl);
					try
					{
						// change current directory so the .dwl file does load style extensions works correct, e.g. *SHAPEFILE=myshapefile_1234567.shx*

						Directory.SetCurrentDirectory(this.FileInfo.Directory.FullName);

						// Each table is stored in a field for the helper methods and disposed in
						// its own finally, so these fields must not be used after this method
						// returns.
						OdDbDatabase database = this.database = this.CreateDatabase(hostAppServices);

						try
						{
							using (OdDbViewport viewport = OdDbViewport.createObject())
							{
								using (OdDbObjectId paperSpaceObjectId = this.database.getPaperSpaceId())
								{
									using (OdDbBlockTableRecord paperSpace = (OdDbBlockTableRecord)paperSpaceObjectId.safeOpenObject(OpenMode.kForWrite))
									{
										using (OdDbObjectId modelSpaceObjectId = this.database.getModelSpaceId())
										{
											OdDbBlockTableRecord modelSpace = this.modelSpace = (OdDbBlockTableRecord)modelSpaceObjectId.safeOpenObject(OpenMode.kForWrite);
											try
											{
												using (OdDbObjectId layerTableId = this.database.getLayerTableId())
												{
													OdDbLayerTable layerTable = this.layerTable = (OdDbLayerTable)layerTableId.safeOpenObject(OpenMode.kForWrite);
													try
													{
														using (OdDbObjectId viewportTableId = this.database.getViewportTableId())
														{
															using (OdDbViewportTable viewPortTable = (OdDbViewportTable)viewportTableId.safeOpenObject(OpenMode.kForWrite))
															{
																using (OdDbObjectId blockTableId = this.database.getBlockTableId())
																{
																	using (OdDbBlockTable blockTable = (OdDbBlockTable)blockTableId.safeOpenObject(OpenMode.kForWrite))
																	{
																		using (OdDbObjectId textStyleTableId = this.database.getTextStyleTableId())
																		{
																			using (OdDbTextStyleTable textStyleTable = (OdDbTextStyleTable)textStyleTableId.safeOpenObject(OpenMode.kForWrite))
																			{
																				using (OdDbObjectId imageDictionaryId = OdDbRasterImageDef.createImageDictionary(this.database))
																				{
																					OdDbDictionary imageDict = this.imageDictionary = (OdDbDictionary)imageDictionaryId.safeOpenObject(OpenMode.kForWrite);
																					try
																					{
																						using (OdDbObjectId layerZeroId = this.database.getLayerZeroId())
																						{
																							using (
																								ICatalogOperationUnit workUnit = this.catalog.BeginRead())
																							{
																								OdDbLinetypeTable lineTypeTable = this.lineTypeTable = this.CreateLineStyles(workUnit);
																								try
																								{
																									viewport.setDatabaseDefaults(database);
																									paperSpace.appendOdDbEntity(viewport);

																									// Both the empty key (layers without an id) and "0"
																									// resolve to layer zero, so WriteLayer never creates
																									// a second layer named "0".
																									this.exportLayers = new Dictionary<String, OdDbObjectId>
																													{
																														{ String.Empty, layerZeroId },
																														{ "0", layerZeroId }
																													};

																									// Keys 0, -1 and -2 are reserved here for
																									// continuous, ByLayer and ByBlock; GetOrAdd looks
																									// each up only once.
																									this.lineTypeIdContinuous = this.lineTypeStrokePatterns.GetOrAdd(0, key => lineTypeTable.getAt(Strings.FileExportLineTypeContinuous));
																									this.lineTypeStrokePatterns.GetOrAdd(-1, key => lineTypeTable.getLinetypeByLayerId());
																									this.lineTypeStrokePatterns.GetOrAdd(-2, key => lineTypeTable.getLinetypeByBlockId());

																									using (OdDbSymbolTableIterator iterator = this.lineTypeTable.newIterator())
																									{
																										iterator.start();
																										while (!iterator.done())
																										{
																											using (OdDbSymbolTableRecord record = iterator.getRecord())
																											{
																												// TryAdd keeps the first record found for each name,
																												// comparing case-insensitively.
																												this.lineTypeNames.TryAdd(record.getName(), iterator.getRecordId());
																											}

																											iterator.step();
																										}
																									}

																									OdDbObjectId normalStyle;
																									// A single text style with size 12 is created and
																									// passed to EntityWriter as TextStyleId.
																									using (OdDbTextStyleTableRecord styleTableRecord = OdDbTextStyleTableRecord.createObject())
																									{
																										styleTableRecord.setName(Strings.FileExportTextId);

																										styleTableRecord.setTextSize(12);
																										styleTableRecord.setFont(Strings.FileExportTextId, false, false, 0, 0);

																										normalStyle = textStyleTable.add(styleTableRecord);
																									}

																									IPredefinedLayer pointLayer = this.predefinedOverlays.PointId;
																									IPredefinedLayer pointCodesLayer = this.predefinedOverlays.PointCodeId;
																									IPredefinedLayer codeAttributeLayer = this.predefinedOverlays.PointCodeAttribute;
																									IPredefinedLayer pointAnnotationsLayer = this.predefinedOverlays.PointCodeAnnotations;
																									IPredefinedLayer coordinateLayer = this.predefinedOverlays.Position;
																									IPredefinedLayer heightLayer = this.predefinedOverlays.Height;

																									// Built after the line type table and text style
																									// exist, since the context carries their ids; every
																									// later write goes through this instance.
																									this.entityWriter =
																										new EntityWriter(
																											new EntityWriterContext()
																												{
																													DataContext = this.DataContext,
																													Database = database,
																													UnitSettings = this.unitSettings,
																													TextStyleId = normalStyle,
																													LineTypeTable = this.lineTypeTable,
																													LineTypeNames = this.lineTypeNames,
																													LineTypeStrokePatterns = this.lineTypeStrokePatterns,
																													LineTypeByLayer = this.lineTypeStrokePatterns[-1],
																													ReverseEastAxis = this.odaExportOptions.ReverseEastAxis,
																													ReverseNorthAxis = this.odaExportOptions.ReverseNorthAxis,
																													DimensionKind = this.odaExportOptions.DimensionKind,
																													ExplodeAreas = this.odaExportOptions.ExplodeAreas,
																													ExplodeLines = this.odaExportOptions.ExplodeLines
																												});

																									foreach (IEntity e in entities)
																									{
																										// entity may be replaced by a transformed clone
																										// below; e stays the original and is the one passed
																										// to WriteImages.
																										IEntity entity = e;
																										OdDbObjectId exportLayerId = null;
																										ILayer layer = null;
																										ITechnicalPoint tp = null;
																										FeatureEntity featureEntity = e as FeatureEntity;

																										if (featureEntity != null)
																										{
																											layer = this.layerFactory.GetLayer(featureEntity, out featureLayerSource);
																										}
																										else if ((tp = e as ITechnicalPoint) != null)
																										{
																											layer = this.layerFactory.GetLayer(tp, out pointLayerSource);
																										}
																										else if (e is IMeasurement measurement)
																										{
																											layer = this.layerFactory.GetDefaultLayer(measurement);

																											if (layer?.IsExportable != true)
																											{
																												continue;
																											}

																											this.WriteLayer(layer, out exportLayerId);

																											if (exportLayerId == null)
																											{
																												continue;
																											}

																											this.entityWriter.WriteEntity(modelSpace, exportLayerId, measurement, null);

																											continue;
																										}

																										else
																										{
																											// Entities of any other kind, and IFC models without
																											// a project, are skipped.
																											if (!(e is IfcModel ifcModel) || ifcModel.Project == null)
																											{
																												continue;
																											}


																											ILayer ifcModelLayer = this.layerFactory.GetLayer(ifcModel, out ifcModelLayerSource);

																											// Each IFC object with a shape uses its own layer,
																											// else the model's layer; with an object reference
																											// filter set, only objects it accepts are written.
																											ifcModel.Transform(ifcObject =>
																											{
																												if (ifcObject.Shape != null)
																												{
																													layer = ifcObject.Layer ?? ifcModelLayer;

																													if (layer?.IsExportable == true)
																													{
																														if (this.DataContext.ObjectReferenceFilter != null)
																														{
																															IObjectReference objectReference =
																																ObjectReference.Create(ifcModel, ifcObject.InstanceId, _ => ifcObject);

																															if (!this.DataContext.ObjectReferenceFilter(objectReference))
																															{
																																return;
																															}
																														}

																														this.WriteLayer(layer, out exportLayerId);

																														if (exportLayerId != null)
																														{
																															this.entityWriter.WriteEntity(modelSpace, exportLayerId, ifcObject, ifcObject.Style);
																														}
																													}
																												}
																											});

																											continue;
																										}

																										if (layer?.IsExportable != true)
																										{
																											continue;
																										}

																										// Cut-fill and comparison map layers are never
																										// created, so exportLayerId stays null and the final
																										// WriteEntity is skipped for them; only what the
																										// branches above write for them, and their images,
																										// ends up in the file.
																										if (!Object.Equals(layer, this.predefinedLayers.CutFillMap) && !Object.Equals(layer, this.predefinedLayers.ComparisonMap))
																										{
																											this.WriteLayer(layer, out exportLayerId);
																										}

																										if (e is Block block)
																										{
																											// Only the definition is added for a block entity;
																											// no reference is inserted and no images are written
																											// for it.
																											this.WriteBlock(blockTable, exportLayerId, block);
																										}
																										else
																										{
																											IShapeStyle blockShapeStyle = null;

																											if (featureEntity != null)
																											{
																												if (featureEntity is IBlockReference blockReference)
																												{
																													this.WriteBlockReference(blockTable, exportLayerId, blockShapeStyle, null, blockReference, null);

																													continue;
																												}

																												if (featureEntity.Shape != null)
																												{
																													// Features without a CRS or not on the local grid
																													// are cloned when read-only and transformed in
																													// place; a failed transform skips the feature.
																													if (featureEntity.CRS is null || featureEntity.IsLocalGrid() is false)
																													{
																														featureEntity = featureEntity.CloneIfReadOnly();
																														entity = featureEntity;
																														ShapeTransform shapeTransform = new ShapeTransform(featureEntity, this.transformationSetProvider);
																														if (!featureEntity.Shape.Transform(shapeTransform))
																														{
																															continue;
																														}
																													}
																												}

																												if (featureEntity is Surface surface)
																												{
																													if (surface.HasContours())
																													{
																														// Contours are written when either the surface or a
																														// reference to its first contour is included by the
																														// filter.
																														if (this.DataContext.IsIncluded(surface)
																															|| this.DataContext.IsIncluded((IObjectReference)ObjectReference.Create<Surface, IContour>(surface, s => s.Contours[0])))
																														{
																															this.WriteContours(surface, surface.Contours);
																														}
																													}

																													// A surface not included itself is still exported
																													// when its unconstrained mesh reference is included
																													// or a road uses it; otherwise nothing more is
																													// written for it.
																													if (!this.DataContext.IsIncluded(surface))
																													{
																														if (!this.DataContext.IsIncluded((IObjectReference)ObjectReference.Create<Surface, IUnconstrainedMesh>(surface, s => s.UnconstrainedMesh)))
																														{
																															if (!surfacesWithUnconstraintedMesh.Value.Contains(surface.Id))
																															{
																																continue;
																															}
																														}
																													}
																												}

																												if (featureEntity is IContainsContours contoursContainer && this.DataContext.IsIncluded(featureEntity))
																												{
																													this.WriteContours(featureEntity, contoursContainer.Contours);
																												}

																												// Each style property that resolves to ByLayer,
																												// either directly or by falling back to a ByLayer
																												// default, is wrapped in a FeatureStyle override:
																												// color ByLayer, thickness -1 and pattern -1.
																												blockShapeStyle = this.shapeStyleFactory.GetShapeStyle(featureEntity, out shapeStyleQueryResult);

																												if (ShapeStyleQueryResult.IsByLayer(shapeStyleQueryResult.StrokeColor)
																													|| (shapeStyleQueryResult.StrokeColor == null && ShapeStyleQueryResult.IsByLayer(shapeStyleQueryResult.Default)))
																												{
																													blockShapeStyle = new FeatureStyle(blockShapeStyle) { StrokeColor = Color.ByLayer };
																												}

																												if (ShapeStyleQueryResult.IsByLayer(shapeStyleQueryResult.StrokeThickness)
																													|| (shapeStyleQueryResult.StrokeThickness == null && ShapeStyleQueryResult.IsByLayer(shapeStyleQueryResult.Default)))
																												{
																													blockShapeStyle = new FeatureStyle(blockShapeStyle) { StrokeThickness = -1 };
																												}

																												if (ShapeStyleQueryResult.IsByLayer(shapeStyleQueryResult.StrokePattern)
																													|| (shapeStyleQueryResult.StrokePattern == null && ShapeStyleQueryResult.IsByLayer(shapeStyleQueryResult.Default)))
																												{
																													blockShapeStyle = new FeatureStyle(blockShapeStyle) { StrokePattern = -1 };
																												}
																											}
																											else if (tp != null)
																											{
																												// Points without a position, or whose position
																												// cannot be converted to the local grid, are skipped
																												// entirely.
																												IPosition position = tp.Position;

																												if (position == null)
																												{
																													continue;
																												}

																												if (!position.IsLocalGrid())
																												{
																													position = this.transformationSetProvider.Convert(tp).LocalGridPosition;

																													if (position == null)
																													{
																														continue;
																													}

																													tp.Position = position;
																												}

																												// Non-blank annotations 1 to 4 are joined, each
																												// followed by a space, e.g. "A B "; text is written
																												// only if any exists.
																												if (pointAnnotationsLayer.IsExportable)
																												{
																													String annotations = String.Empty;

																													if (!String.IsNullOrWhiteSpace(tp.Info?.Annotation1))
																													{
																														annotations = String.Concat(annotations, tp.Info?.Annotation1, " ");
																													}

																													if (!String.IsNullOrWhiteSpace(tp.Info?.Annotation2))
																													{
																														annotations = String.Concat(annotations, tp.Info?.Annotation2, " ");
																													}

																													if (!String.IsNullOrWhiteSpace(tp.Info?.Annotation3))
																													{
																														annotations = String.Concat(annotations, tp.Info?.Annotation3, " ");
																													}

																													if (!String.IsNullOrWhiteSpace(tp.Info?.Annotation4))
																													{
																														annotations = String.Concat(annotations, tp.Info?.Annotation4, " ");
																													}

																													if (!String.IsNullOrEmpty(annotations))
																													{
																														this.WriteLayer(pointAnnotationsLayer, out OdDbObjectId exportAnnotationsLayer);

																														// Overlay texts start at fixed x shifts left of the
																														// point: point id 0.34, coordinates 0.68, height
																														// 1.02, codes 1.36, attributes 1.7 and annotations
																														// 2.04, all with text height 0.25.
																														Point3 textPoint = new Point3(position);
																														textPoint.X -= 2.04;

																														this.entityWriter.WriteText(this.modelSpace, exportAnnotationsLayer, annotations, textPoint, 0.25, pointAnnotationsLayer.OverlayStyle);
																													}
																												}

																												IAbstractPoint source = tp.AbstractPoint;

																												if (source != null)
																												{
																													if (pointLayer.IsExportable && !String.IsNullOrEmpty(source.PointId))
																													{
																														this.WriteLayer(pointLayer, out OdDbObjectId exportPointLayer);

																														Point3 textPoint = new Point3(position);
																														textPoint.X -= 0.34;

																														this.entityWriter.WriteText(this.modelSpace, exportPointLayer, source.PointId, textPoint, 0.25, pointLayer.OverlayStyle);
																													}

																													if (source.CodeInstances != null)
																													{
																														var codeBuilder = new StringBuilder();
																														var descriptionBuilder = new StringBuilder();
																														var extraDataBuilder = new StringBuilder();

																														// Builds newline-separated code ids, space-joined
																														// attribute values per instance, and code
																														// descriptions; null attribute values are dropped.
																														foreach (ICodeInstance ci in source.CodeInstances.WhereNotNull())
																														{
																															if (codeBuilder.Length > 0)
																															{
																																codeBuilder.Append(Environment.NewLine);
																															}

																															codeBuilder.Append(ci.CodeId);

																															var attributes = ci.Attributes?.Select(x => x.Value).WhereNotNull().ToList();

																															if (attributes != null && attributes.Any())
																															{
																																if (extraDataBuilder.Length > 0)
																																{
																																	extraDataBuilder.Append(Environment.NewLine);
																																}

																																extraDataBuilder.Append(String.Join(" ", attributes));
																															}

																															ICode code = this.codeInfoFactory.GetCodeInfo(source, ci.CodeId)?.Code;

																															if (code != null)
																															{
																																if (descriptionBuilder.Length > 0)
																																{
																																	descriptionBuilder.Append(Environment.NewLine);
																																}

																																descriptionBuilder.Append(code.Description);

																																var blockReferences = code.BlockReferences;

																																// Code block references are inserted at the point's
																																// position, with the point driving attribute
																																// transformations, only when the point's own layer
																																// exists and the block has a name.
																																if (blockReferences != null && exportLayerId != null)
																																{
																																	foreach (IBlockReference codeBlockReference in blockReferences.Where(reference => !String.IsNullOrEmpty(reference.Block?.Name)))
																																	{
																																		this.WriteBlockReference(blockTable, exportLayerId, blockShapeStyle, position, codeBlockReference, tp);
																																	}
																																}
																															}
																														}

																														if (pointCodesLayer.IsExportable && codeBuilder.Length > 0)
																														{
																															this.WriteLayer(pointCodesLayer, out OdDbObjectId exportCodesLayer);

																															Point3 textPoint = new Point3(position);
																															textPoint.X -= 1.36;

																															this.entityWriter.WriteText(this.modelSpace, exportCodesLayer, codeBuilder.ToString(), textPoint, 0.25, pointCodesLayer.OverlayStyle);
																														}

																														if (codeAttributeLayer.IsExportable && extraDataBuilder.Length > 0)
																														{
																															this.WriteLayer(codeAttributeLayer, out OdDbObjectId exportAttributesLayer);

																															Point3 textPoint = new Point3(position);
																															textPoint.X -= 1.7;

																															this.entityWriter.WriteText(this.modelSpace, exportAttributesLayer, extraDataBuilder.ToString(), textPoint, 0.25, codeAttributeLayer.OverlayStyle);
																														}
																													}
																												}

																												if (position.HasXY() && coordinateLayer.IsExportable)
																												{
																													// The ordinates come from the provider in its own
																													// axis order and headers; either being NaN
																													// suppresses the coordinate text.
																													this.ordinateProvider.GetOrdinates(tp.DataSource, position, out firstOrdinate, out secondOrdinate);

																													if (!Double.IsNaN(firstOrdinate) && !Double.IsNaN(secondOrdinate))
																													{
																														this.WriteLayer(coordinateLayer, out OdDbObjectId exportCoordinateLayer);

																														var textValue = String.Format(CultureInfo.CurrentUICulture, "{0} {1}, {2} {3}", this.ordinateProvider.FirstHeaderShort, firstOrdinate.ToDistanceString(this.unitSettings.DistanceUnit, this.unitSettings.DistanceUnitPrecision), this.ordinateProvider.SecondHeaderShort, secondOrdinate.ToDistanceString(this.unitSettings.DistanceUnit, this.unitSettings.DistanceUnitPrecision));

																														Point3 textPoint = new Point3(position);
																														textPoint.X -= 0.68;

																														this.entityWriter.WriteText(this.modelSpace, exportCoordinateLayer, textValue, textPoint, 0.25, coordinateLayer.OverlayStyle);
																													}
																												}

																												if (position.HasZ() && heightLayer.IsExportable)
																												{
																													// The third value is shown only when the position
																													// has Z and the provider returns a number.
																													Double height = this.ordinateProvider.GetThirdValue(tp.DataSource, position);

																													if (!Double.IsNaN(height))
																													{
																														this.WriteLayer(heightLayer, out OdDbObjectId exportHeightLayer);

																														var textValue = String.Format(CultureInfo.CurrentUICulture, "{0} {1}", this.ordinateProvider.ThirdHeader, height.ToDistanceString(this.unitSettings.DistanceUnit, this.unitSettings.DistanceUnitPrecision));

																														Point3 textPoint = new Point3(position);
																														textPoint.X -= 1.02;

																														this.entityWriter.WriteText(this.modelSpace, exportHeightLayer, textValue, textPoint, 0.25, heightLayer.OverlayStyle);
																													}
																												}
																											}

																											if (exportLayerId != null)
																											{
																												// The entity (or its transformed clone) is written
																												// with the adjusted style only when its layer was
																												// created.
																												this.entityWriter.WriteEntity(this.modelSpace, exportLayerId, entity, blockShapeStyle);
																											}

																											this.WriteImages(workUnit, e);
																										}
																									}

																									// set viewport center

																									using (OdGeExtents3d paperSpaceExtension = new OdGeExtents3d())
																									{
																										// The active viewport is centred on the model space
																										// extents with a 5% margin: extents from 0 to 200 in
																										// x give a width of 210. When the extents cannot be
																										// computed the viewport is left as is.
																										if (modelSpace.getGeomExtents(paperSpaceExtension) == OdResult.eOk)
																										{
																											using (OdGePoint3d paperSpacePoint = paperSpaceExtension.center())
																											{
																												using (OdGePoint2d centerPoint = paperSpacePoint.convert2d())
																												{
																													using (OdGePoint3d min = paperSpaceExtension.minPoint())
																													{
																														using (OdGePoint3d max = paperSpaceExtension.maxPoint())
																														{
																															using (OdDbObjectId activeViewportId = viewPortTable.getActiveViewportId())
																															{
																																using (OdDbViewportTableRecord vportTableRecord = (OdDbViewportTableRecord)activeViewportId.safeOpenObject(OpenMode.kForWrite))
																																{
																																	vportTableRecord.setCenterPoint(centerPoint);
																																	vportTableRecord.setWidth(1.05 * (max.x - min.x));
																																	vportTableRecord.setHeight(1.05 * (max.y - min.y));
																																	vportTableRecord.setCircleSides(20000);
																																}
																															}
																														}
																													}
																												}
																											}
																										}
																									}

																									Logger.Debug(String.Format(CultureInfo.InvariantCulture, "Writing dwg to '{0}' with version '{1}'", database.getFilename(), database.originalFileVersion()));

																									// The line type ids are released and the map cleared
																									// before saving, so lineTypeNames is empty after
																									// this method.
																									foreach (OdDbObjectId o in this.lineTypeNames.Values)
																									{
																										o.Dispose();
																									}

																									this.lineTypeNames.Clear();

																									// save
																									database.writeFile(this.FileInfo.FullName, this.saveType, this.dwgVersion, Settings.Instance.SaveThumbnailImage);
																								}
																								finally
																								{
																									lineTypeTable?.Dispose();
																								}
																							}
																						}
																					}
																					finally
																					{
																						imageDict?.Dispose();
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
													finally
													{
														layerTable?.Dispose();
													}
												}
											}
											finally
											{
												modelSpace?.Dispose();
											}
										}
									}
								}
							}
						}
						finally
						{
							database?.Dispose();
						}

						return;
					}
					catch (OdError e)
					{
						// The error code is turned into Teigha's description both for the log and
						// for the exception message.
						OdaFileWriter.Logger.Error(String.Format(CultureInfo.InvariantCulture, "OdError occured during handling DWG file, message: '{0}'.", hostAppServices.getErrorDescription((UInt32)e.code())));

						throw new InvalidDataException(hostAppServices.getErrorDescription((UInt32)e.code()), e);
					}
					finally
					{
						TD_Db.odUninitialize();
						Directory.SetCurrentDirectory(currentDirectory);
					}
				}
			}
		}

		private void WriteImages(ICatalogOperationUnit workUnit, IEntity domainObject)
		{
			if (domainObject == null)
			{
				return;
			}

			var images = this.queryCache.EntityToImage[domainObject].ToList();

			ITechnicalPoint tp = domainObject as ITechnicalPoint;

			if (tp?.AbstractPoint != null)
			{
				// For a technical point, images of setups on library points sharing its abstract
				// point are added too, leaving out panorama tiles.
				this.queryCache.AbstractPointToLibraryTechnicalPoints[tp.AbstractPoint]
					.SelectMany(libraryPoint => this.queryCache.TechnicalPointToSetup[libraryPoint])
					.ForEach(s => images.AddRange(this.queryCache.SetupToImage[s].Where(i => !i.IsPanoramaTile())));
			}

			if (images.Count > 0)
			{
				String subDirectory = String.Format(CultureInfo.InvariantCulture, "{0}.{1}", Path.GetFileNameWithoutExtension(this.FileInfo.Name), "Images");

				IPoint3 referencePoint = null;
				OdResBuf extendedData = null;

				if (tp != null)
				{
					if (tp.AbstractPoint != null && !String.IsNullOrEmpty(tp.AbstractPoint.PointId))
					{
						// The xdata chain holds "TONES", a collection name and the point or
						// feature id; it is attached as xdata and also stored in the
						// "Alrinor.Sprout" Xrecord.
						extendedData = OdResBuf.newRb(1001, "TONES");
						extendedData.setNext(OdResBuf.newRb(1000, "Alrinor.Sprout.TechnicalPoints"))
							.setNext(OdResBuf.newRb(1000, tp.AbstractPoint.PointId));
					}
				}
				else if (domainObject is IFeature feature)
				{
					IContainsVertices vertices = null;

					// For a face the first vertex of its first boundary is the reference point,
					// for other vertex shapes their first vertex; when that vertex is a technical
					// point, its converted position is used instead.
					if (feature.Shape is IFace face)
					{
						vertices = face.GetBoundaries()?.FirstOrDefault();
					}
					else
					{
						vertices = feature.Shape as IContainsVertices;
					}

					if (vertices != null)
					{
						referencePoint = vertices.GetVertices()?.FirstOrDefault();
						tp = referencePoint as ITechnicalPoint;
					}

					if (!String.IsNullOrEmpty(feature.FeatureId))
					{
						extendedData = OdResBuf.newRb(1001, "TONES");
						extendedData.setNext(OdResBuf.newRb(1000, feature is ILine ? "Alrinor.Sprout.Lines" : (feature is IArea ? "Alrinor.Sprout.Areas" : "Alrinor.Sprout.Features")))
							.setNext(OdResBuf.newRb(1000, feature.FeatureId));
					}
				}

				if (tp != null)
				{
					IPosition position = tp.Position;

					if (position != null && !position.IsLocalGrid())
					{
						position = this.transformationSetProvider.Convert(tp).LocalGridPosition;
					}
					referencePoint = position; 
				}

				// Computed once for all images of this entity; the in-loop shifts change it, so
				// each later image sits a further 0.05 along x and y.
				OdGePoint3d odGePoint = referencePoint.ToOdGePoint3d(this.unitSettings.DistanceUnit, this.odaExportOptions.DimensionKind, this.odaExportOptions.ReverseNorthAxis, this.odaExportOptions.ReverseEastAxis);

				foreach(Image image in images)
				{
					String nameWithExtension = image.Name;

					// A name without extension gets ".jpg", e.g. "Front" becomes "Front.jpg",
					// while the record name below stays "Front".
					if(!Path.HasExtension(image.Name))
					{
						nameWithExtension = String.Format(CultureInfo.InvariantCulture, "{0}.{1}", image.Name, "jpg");
					}

					String imageDirectoryPath = Path.Combine(this.FileInfo.Directory.FullName, subDirectory);

					if (!Directory.Exists(imageDirectoryPath))
					{
						Directory.CreateDirectory(imageDirectoryPath);
					}

					String fullImagePath = Path.Combine(imageDirectoryPath, nameWithExtension);

					// A name that climbs out of the image folder, e.g. "..\x.jpg", is skipped
					// before anything is saved.
					if (!OdaFileWriter.IsInsideDirectory(imageDirectoryPath, fullImagePath))
					{
						continue;
					}

					if (image.SaveImage(workUnit, this.transformationSetProvider, fullImagePath))
					{
						using (OdDbRasterImageDef rasterImageDef = OdDbRasterImageDef.createObject())
						{
							// The source path is relative to the drawing's folder, so the drawing
							// and its Images folder can be moved together.
							if (rasterImageDef.setSourceFileName(Path.Combine(@".\", subDirectory, nameWithExtension)) == OdResult.eOk)
							{
								String nameOfRecord = !String.IsNullOrEmpty(image.Name) ? image.Name : Path.GetFileNameWithoutExtension(nameWithExtension);

								// On a name clash all existing dictionary names are gathered and a
								// number is appended to make the record name unique.
								if (this.imageDictionary.has(nameOfRecord))
								{
									var hashFileNames = new HashSet<String>();

									using (var it = this.imageDictionary.newIterator())
									{
										hashFileNames.Add(it.name());
										while(it.next())
										{
											hashFileNames.Add(it.name());
										}
									}

									nameOfRecord = NumberedNameBuilder.AppendNumberIfNameExits(nameOfRecord, hashFileNames);
								}

								this.imageDictionary.setAt(nameOfRecord, rasterImageDef);

								if (referencePoint != null)
								{
									// A clone of the image layer with IsVisible false, so a layer
									// created from it is switched off.
									IPredefinedLayer predefinedLayerForImages = this.predefinedLayers.Image.Clone();
									predefinedLayerForImages.IsVisible = false;

									this.WriteLayer(predefinedLayerForImages, out OdDbObjectId imageLayerId);

									using (OdDbRasterImage rasterImage = OdDbRasterImage.createObject())
									{
										rasterImage.setLayer(imageLayerId);

										rasterImage.setImageDefId(rasterImageDef.objectId());

										//expand the image a little bit
										odGePoint.x += 0.05;
										odGePoint.y += 0.05;

										//set the image size of a pixel to 1mm to give the expanded image an absolut size
										rasterImage.setOrientation(odGePoint, new OdGeVector3d(0.001, 0, 0), new OdGeVector3d(0, 0.001, 0));

										rasterImage.setDisplayOpt(OdDbRasterImage.ImageDisplayOpt.kShow, true);

										rasterImage.setDisplayOpt(OdDbRasterImage.ImageDisplayOpt.kTransparent, true);

										this.modelSpace.appendOdDbEntity(rasterImage);

										if (extendedData != null)
										{
											rasterImage.setXData(extendedData);

											rasterImage.createExtensionDictionary();

											using (OdDbDictionary extensionDictionary = (OdDbDictionary)rasterImage.extensionDictionary().safeOpenObject(OpenMode.kForWrite))
											{
												using (OdDbXrecord localData = OdDbXrecord.createObject())
												{
													localData.setFromRbChain(extendedData);

													extensionDictionary.setAt("Alrinor.Sprout", localData);
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the record for a layer, creating it on first use. Lookup is by layer id, with
		/// layers lacking an id mapping to layer zero through the "" key. A new name is cleaned of
		/// invalid characters and trimmed, taken from Name or else Id, and numbered when already
		/// used; the record is registered under both the id and the name.
		/// </summary>
		private void WriteLayer(ILayer layer, out OdDbObjectId exportLayerId)
		{
			if (!this.exportLayers.TryGetValue(layer.IdNoThrow() ?? String.Empty, out exportLayerId))
			{
				String layerName = OdaFile.InvalidCharacters.Replace(!String.IsNullOrEmpty(layer.Name) ? layer.Name : layer.Id(), String.Empty).Trim();

				if (this.validLayerNames.Contains(layerName))
				{
					layerName = NumberedNameBuilder.AppendNumberIfNameExits(layerName, this.validLayerNames);
				}

				this.validLayerNames.Add(layerName);

				// The cleaned name can already be a key in the map. For example, a layer named "0"
				// resolves to layer zero here and no new record is made; its id is then registered
				// for that record too.
				if (this.exportLayers.TryGetValue(layerName, out exportLayerId))
				{
					this.exportLayers[layer.Id()] = exportLayerId;
				}
				else
				{
					using (OdDbLayerTableRecord layerTableRecord = OdDbLayerTableRecord.createObject())
					{
						layerTableRecord.setName(layerName);
						layerTableRecord.setIsOff(!layer.IsVisible);
						layerTableRecord.setIsLocked(layer.IsLocked);
						layerTableRecord.setIsPlottable(layer.IsPlottable);
						layerTableRecord.setIsFrozen(layer.IsFrozen);
						// Every new layer starts with the continuous line type; only a non-solid
						// style replaces it below.
						layerTableRecord.setLinetypeObjectId(this.lineTypeIdContinuous);

						if (layer.Style != null)
						{
							layerTableRecord.setColorIndex((Int16)layer.Style.ToColorIndex());
							layerTableRecord.setLineWeight(layer.Style.ToLineWeight());

							if (!layer.Style.IsSolidLine())
							{
								layerTableRecord.setLinetypeObjectId(layer.Style.ToLineType(this.lineTypeTable, this.lineTypeNames, this.lineTypeStrokePatterns));
							}
						}
						else if (layer is IPredefinedLayer predefinedLayer && predefinedLayer.OverlayStyle != null)
						{
							layerTableRecord.setColorIndex((Int16)predefinedLayer.OverlayStyle.ToColorIndex());
							layerTableRecord.setLineWeight(LineWeight.kLnWtByLwDefault);
						}

						exportLayerId = this.layerTable.add(layerTableRecord);
						this.exportLayers.Add(layer.Id(), exportLayerId);
						this.exportLayers.Add(layerName, exportLayerId);
					}
				}
			}
		}
	}
}

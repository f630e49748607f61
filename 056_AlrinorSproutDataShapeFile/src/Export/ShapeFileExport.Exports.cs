using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.ShapeFile.DBase;
using Alrinor.Sprout.Data.ShapeFile.Properties;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using NLog;
using IPoint = Alrinor.Sprout.Dom.IAbstractPoint;

namespace Alrinor.Sprout.Data.ShapeFile.Export
{
	internal partial class ShapeFileExport
	{
		#region Export methods

		/// <summary>
		/// Generic method for exporting technical points, polygons and libraries.
		/// </summary>
		private ExportResult Export(Type type, string codeId, CodeKind codeKind, string subFolder, ShapeType shapeType, Func<EndianAwareBinaryWriter, EndianAwareBinaryWriter, DbaseFileWriter, FileHeader, DbaseFileHeader, bool> export)
		{
			// With no export callback there is nothing to write, and no folder or files are
			// created.
			if (export == null)
			{
				return null;
			}

			// A null or empty code id still yields a file name, so points and features without a
			// code share one "Unknown" set per sub folder.
			string fileId = string.IsNullOrEmpty(codeId) ? "Unknown" : codeId;

			// Set export folder path.
			var exportPath = Path.Combine(this.Folder, subFolder);
			if (!Directory.Exists(exportPath))
			{
				Directory.CreateDirectory(exportPath);
			}

			string shapefilePath = GetFullFilePath(fileId, exportPath, FormatVersion.ShapefileExtension);
			string shapeIndexFilePath = GetFullFilePath(fileId, exportPath, FormatVersion.ShapeIndexFileExtension);
			string dbaseFilePath = GetFullFilePath(fileId, exportPath, FormatVersion.DbaseFileExtension);

			// The result is built before the files are opened so that it can carry the exception
			// if opening or writing fails.
			var exportResult = new ExportResult(exportPath, Path.GetFileName(shapefilePath)) { DataFormat = "Shape File" };

			try
			{
				// CreateNew makes the export fail with an IOException if any of the three files
				// already exists, so an existing set is never overwritten; the failure is stored
				// in the result rather than thrown.
				using (FileStream shapefileStream = new FileStream(shapefilePath, FileMode.CreateNew))
				{
					using (FileStream shapeIndexFileStream = new FileStream(shapeIndexFilePath, FileMode.CreateNew))
					{
						using (FileStream dbaseFileStream = new FileStream(dbaseFilePath, FileMode.CreateNew))
						{
							using (var shapefileWriter = new EndianAwareBinaryWriter(shapefileStream))
							{
								using (var shapeIndexFileWriter = new EndianAwareBinaryWriter(shapeIndexFileStream))
								{
									using (var dbaseFileWriter = new DbaseFileWriter(dbaseFileStream))
									{
										// Write file header
										var shapefileHeader = new FileHeader { FileShapeType = shapeType };
										var shapeIndexFileHeader = new FileHeader { FileShapeType = shapeType };
										shapefileHeader.Write(shapefileWriter);
										shapeIndexFileHeader.Write(shapeIndexFileWriter);

										// Create dbase file header.
										var dbaseFileHeader = new DbaseFileHeader();

										// Add dbase field descriptors
										var fieldDescriptors = this.GetFieldDescriptors(type, codeId, codeKind);
										foreach (var fieldDescriptor in fieldDescriptors)
										{
											dbaseFileHeader.AddColumn(fieldDescriptor.Name, fieldDescriptor.DbaseType, fieldDescriptor.Length, fieldDescriptor.DecimalCount);
										}
										dbaseFileWriter.Write(dbaseFileHeader);

										// Export
										exportResult.HasDataExported = export(shapefileWriter, shapeIndexFileWriter, dbaseFileWriter, shapefileHeader, dbaseFileHeader);


										// Update file header
										shapefileWriter.Seek(0, SeekOrigin.Begin);
										shapeIndexFileWriter.Seek(0, SeekOrigin.Begin);

										// Shapefile header lengths count 16-bit words, so the byte
										// length is halved; e.g. a 1000-byte file gives 500.
										shapefileHeader.FileLength = (int)shapefileWriter.BaseStream.Length / 2;
										shapeIndexFileHeader.FileLength = (int)shapeIndexFileWriter.BaseStream.Length / 2;

										// The index file header takes its bounding box from the
										// shapefile header, which was accumulated record by record
										// during the export callback.
										shapeIndexFileHeader.UpdateBoundingBox(shapefileHeader);

										shapefileHeader.Write(shapefileWriter);
										shapeIndexFileHeader.Write(shapeIndexFileWriter);

										// Update dbase file header.
										dbaseFileHeader.LastUpdateDate = DateTime.Now;
										// The dBase header is written a second time so that the
										// record count and update date reflect the records
										// actually written.
										dbaseFileWriter.Write(dbaseFileHeader);
										dbaseFileWriter.WriteEndOfDbf();
									}
								}
							}
						}
					}
				}
			}
			catch (IOException e)
			{
				exportResult.Exception = e;
				Logger.Error(e);
			}


			return exportResult;
		}

		/// <summary>
		/// Exports a list of technical points
		/// </summary>
		private ExportResult Export(ICatalogOperationUnit catalogOperationUnit, string codeId, IEnumerable<TechnicalPoint> technicalPoints)
		{
			// Points are written by the point writer of ShapeFileExport.Writers.cs, as lines are by theirs: a record
			// header before each record, index offsets into the .shp, the columns of GetTechnicalPointFieldDescriptors.
			return this.Export(typeof(TechnicalPoint), codeId, CodeKind.Point, Resources.Point, this.shapeFileExportOptions.DimensionKind == DimensionKind.XY ? ShapeType.Point : ShapeType.PointZ,
				(shapefileWriter, shapeIndexFileWriter, dbaseFileWriter, shapefileHeader, dbaseFileHeader) =>
					this.Write(catalogOperationUnit, technicalPoints, shapefileWriter, shapeIndexFileWriter, dbaseFileWriter, ref shapefileHeader, ref dbaseFileHeader));
#if OTHER_VERSION // another version of the point writer, which wrote neither record headers nor .shp offsets into the index
			return this.Export(typeof(TechnicalPoint), codeId, CodeKind.Point, Resources.Point, this.shapeFileExportOptions.DimensionKind == DimensionKind.XY ? ShapeType.Point : ShapeType.PointZ, (shapefileWriter, shapeIndexFileWriter, dbaseFileWriter, shapefileHeader, dbaseFileHeader) =>
				{
					if (!technicalPoints.Any())
					{
						return false;
					}

#if OTHER_DOMAIN_VERSION
					// The transformation set is fetched once per exported set, not once per point.
					var firstLambToMeter = this.DataContext.TransformationSetProvider.GetTransformationSet<IFirstLambToMeter>(Alrinor.Sprout.Dom.Data.PersistenceLocation.TechnicalPoint);

					foreach (var technicalPoint in technicalPoints)
					{
						// Lambda-meter transformations of all coordinates of the points
						foreach (var coordinate in technicalPoint.Coordinates)
						{
							// Coordinates are changed in place on the shared objects, so a point
							// exported twice would be transformed twice.
							coordinate.Values.Value = firstLambToMeter.Transform(coordinate).Values.Value;
						}
					}
					// End transformations
#endif

					foreach (var technicalPoint in technicalPoints)
					{
						var point = (IPoint)technicalPoint.AbstractPoint;
						var codeInstance = point?.CodeInstances?.FirstOrDefault();

						// The name builder keeps state between calls and must be reset before each
						// name is built.
						this.shapeFileExportOptions.NameBuilder.ResetBuilder();

						// Write shape
						long recordOffset = shapefileWriter.BaseStream.Position;
						shapefileWriter.Write(new PointRecord(technicalPoint));

						// Index record, offset of the shape record in the shapefile
						shapeIndexFileWriter.Write((int)(recordOffset / 2));
						// The second index value is the shape record content length, without its
						// 8-byte record header, halved into 16-bit words.
						shapeIndexFileWriter.Write((int)((shapefileWriter.BaseStream.Position - recordOffset - 8) / 2));

						// Write dbase values
						var values = new List<DbaseField>();
						values.Add(technicalPoint.Id); // Alisa:ID
						values.Add(codeInstance?.CodeId); // Alisa: Identifier (previously CodeId)
						values.Add(this.shapeFileExportOptions.NameBuilder.GetName(technicalPoint)); // Name


#if OTHER_DOMAIN_VERSION
						values.Add(point?.IsFixed); // Alias: Fix
#endif
						// Every image id linked to the point becomes an extra column value, so the
						// number of values varies with the point's image count.
						values.AddRange(this.pointIdToImage.Value.GetValueOrDefault(technicalPoint.PointId())?.Select(p => (DbaseField)p.Id) ?? new DbaseField[] { });


#if OTHER_DOMAIN_VERSION
						// Attributes of the code instance of the point
						foreach (var codeInstanceAttribute in codeInstance?.Attributes ?? Enumerable.Empty<ICodeAttribute>())
						{
							/// Adding <see cref="DbaseField"/> values for attributes on <see cref="TechnicalPoint"/>,
							/// It s derived from <see cref="INamedCoordinate"/>, and the attribute names
							/// shouldnt be repeated.
							Type type = technicalPoint.GetType();
							PropertyRecord filterValue = new PropertyRecord { Name = codeInstanceAttribute.Name, Value = codeInstanceAttribute.Value };
							// An attribute is skipped when the point has a property of the same
							// name and CheckPropertyValue returns false for the attribute's value.
							if (type.GetProperty(filterValue.Name)?.CheckPropertyValue(technicalPoint, filterValue) == false)
							{
								continue;
							}
							// An attribute whose name already matches a header column is skipped,
							// so the same column name is never written twice.
							if (dbaseFileHeader.Columns.Any(p => p.Name == codeInstanceAttribute.Name))
							{
								continue;
							}
							values.Add(codeInstanceAttribute);
						}
#endif

						dbaseFileWriter.Write(values);

						// Update bounding box
						shapefileHeader.UpdateBoundingBox(technicalPoint);
					}

					return true;
				});
#endif
		}

		private IEnumerable<ExportResult> ExportAlignments()
		{
			var result = new List<ExportResult>();

			var entities = this.DataContext.GetFiltered(Enumerable.Empty<IEntity>()
				.Concat(this.DataContext.QueryCache.Alignments)
				.Concat(this.DataContext.QueryCache.Roads)
				.Concat(this.DataContext.QueryCache.StringLines))
				.ToList();

			var alignments = DomExtensions.ToEntitySet(entities.OfType<Alignment>());

			// filter out lines which are alignments, or elevation (Print()?.SectionList()?.OfType<Vertical>() != null) lines of roads
			entities.RemoveWhere(entity =>
			{
				// Alignments are exported from their own set, so they are removed from the list of
				// remaining entities.
				if (entity is Alignment)
				{
					return true;
				}

#if OTHER_DOMAIN_VERSION
				// Only entities whose print object has vertical sections are candidates; they are
				// removed only if some parent print object is a Road.
				if (entity.Print()?.SectionList()?.OfType<Vertical>().Any() != true)
				{
					return false;
				}

				var road = entity.Print();
				while (road != null)
				{
					if (road is Road)
					{
						return true;
					}
					road = (road as IPrintObject)?.ParentAsPrintObject;
				}
#endif

				return false;
			});

			var packed = new Dictionary<Tuple<string, CodeKind>, IList<Alignment>>();
			foreach (Alignment alignment in alignments)
			{
				var codeId = string.Empty;
				var codeInstance = GetCodeInstance(alignment, out CodeKind codeKind);
				if (codeInstance != null)
				{
					codeId = codeInstance.CodeId;
				}
				// Alignments are grouped by code id and code kind; an alignment without a code
				// instance goes into the group with an empty code id.
				packed.GetOrAdd(Tuple.Create(codeId, codeKind), _ => new List<Alignment>()).Add(alignment);
			}
			result.AddRange(packed.Select(pair => this.ExportAlignments(pair.Value, pair.Key.Item1, pair.Key.Item2)));

			return result;
		}

		private void ExportImage(ICatalogOperationUnit catalogOperationUnit, IEntity entity)
		{
			var images = DomExtensions.ToEntitySet(this.DataContext.QueryCache.EntityToImage[entity]);
			if (entity is ITechnicalPoint technicalPoint)
			{
				string pointId = technicalPoint.PointId();
				if (!string.IsNullOrEmpty(pointId) && this.pointIdToImage.Value.TryGetValue(pointId, out var imageForPoint))
				{
					images.AddRange(imageForPoint);
				}
			}
			foreach (var img in images)
			{
				string fileName = null;
				// Both folders are checked, and a match in the png_files folder wins because it is
				// checked last.
				foreach (string folder in new[] { this.Folder, this.Folder + "\\png_files" })
				{
					string filePath = System.IO.Path.Combine(folder, img.FileName);
					if (System.IO.File.Exists(filePath))
					{
						fileName = filePath;
					}
				}
				// Without a match, the image is expected directly in the export folder, under the
				// bare file name.
				if (fileName == null) // img.FilePath not relative to export folder for some reason, or missing
				{
					fileName = System.IO.Path.Combine(this.Folder, System.IO.Path.GetFileName(img.FileName));
				}

				const CodeKind codeKind = CodeKind.Image;

				string exportPath = System.IO.Path.Combine(this.Folder, codeKind.ToString());
				if (!System.IO.Directory.Exists(exportPath))
				{
					System.IO.Directory.CreateDirectory(exportPath);
				}

				// An image file is created only if it does not exist yet, so an existing file is
				// never regenerated.
				if (!System.IO.File.Exists(fileName))
				{
					img.SaveImage(catalogOperationUnit, this.DataContext.TransformationSetProvider, fileName);
				}
			}
		}

		private IEnumerable<ExportResult> ExportLines(ICatalogOperationUnit catalogOperationUnit)
		{
			var result = new List<ExportResult>();

			// With an entity or object reference filter, all lines are considered; otherwise only
			// library lines are.
			var lines = this.DataContext.GetFiltered(this.DataContext.EntityFilter != null || this.DataContext.ObjectReferenceFilter != null ? this.DataContext.QueryCache.Lines : this.DataContext.QueryCache.LibraryLines).ToList();

			var packed = new Dictionary<Tuple<string, CodeKind>, IList<Line>>();
			// Only lines without a print object are exported here.
#if OTHER_DOMAIN_VERSION
			foreach (Line line in lines.Where(line => line.Print() == null)) // filter for minimal print lines
#else
			foreach (Line line in lines)
#endif
			{
				var codeId = string.Empty;
				var codeInstance = GetCodeInstance(line, out CodeKind codeKind);
				if (codeInstance != null)
				{
					codeId = codeInstance.CodeId;
				}
				packed.GetOrAdd(Tuple.Create(codeId, codeKind), _ => new List<Line>()).Add(line);
			}
			result.AddRange(packed.Select(pair => this.ExportLines(catalogOperationUnit, pair.Value, pair.Key.Item1, pair.Key.Item2)));

			return result;
		}

		/// <summary>
		/// Exports a set of the same code and codekind pairs
		/// </summary>
		private ExportResult ExportPolygons(ICatalogOperationUnit catalogOperationUnit, string codeId, CodeKind codeKind, IList<IFeature> features)
		{
			// Areas and closed lines are written by the polygon writer of ShapeFileExport.Writers.cs, as points and lines are by
			// theirs: a record header before each record, index offsets into the .shp, the columns of GetAreaFieldDescriptors.
			return this.Export(typeof(Area), codeId, codeKind, Resources.Polygon, this.shapeFileExportOptions.DimensionKind == DimensionKind.XY ? ShapeType.Polygon : ShapeType.PolygonZ,
				(shapefileWriter, shapeIndexFileWriter, dbaseFileWriter, shapefileHeader, dbaseFileHeader) =>
					this.WritePolygons(catalogOperationUnit, features, shapefileWriter, shapeIndexFileWriter, dbaseFileWriter, ref shapefileHeader, ref dbaseFileHeader));
#if OTHER_VERSION // another version of the polygon writer, which wrote neither record headers nor .shp offsets into the index, and rows for no columns
			return this.Export(typeof(IFeature), codeId, codeKind, Resources.Polygon, this.shapeFileExportOptions.DimensionKind == DimensionKind.XY ? ShapeType.Polygon : ShapeType.PolygonZ, (shapefileWriter, shapeIndexFileWriter, dbaseFileWriter, shapefileHeader, dbaseFileHeader) =>
				{
					if (!features.Any())
					{
						return false;
					}

					// Feature coordinates are transformed in place with the technical point
					// transformation set before their records are written.
#if OTHER_DOMAIN_VERSION
					var firstLambToMeter = this.DataContext.TransformationSetProvider.GetTransformationSet<IFirstLambToMeter>(Alrinor.Sprout.Dom.Data.PersistenceLocation.TechnicalPoint);
#endif

					foreach (var feature in features)
					{
#if OTHER_DOMAIN_VERSION
						foreach (var coordinate in feature.Coordinates)
						{
							// Lambda-to-meter transformations of all coordinates of the feature
							coordinate.Values.Value = firstLambToMeter.Transform(coordinate).Values.Value;
						}
#endif

						long recordOffset = shapefileWriter.BaseStream.Position;
						shapefileWriter.Write(new PolygonRecord(feature));

						// Index record, offset and content length (without 8-byte header) of the shape record
						shapeIndexFileWriter.Write((int)(recordOffset / 2));
						shapeIndexFileWriter.Write((int)((shapefileWriter.BaseStream.Position - recordOffset - 8) / 2));

						var values = new List<DbaseField>();
						values.Add(feature.Id());					 // Alias: ID

						var codeInstance =
							GetCodeInstance(feature, out CodeKind _);
						values.Add(codeInstance?.CodeId); // Alias: Identifier

						this.shapeFileExportOptions.NameBuilder.ResetBuilder();
						values.Add(this.shapeFileExportOptions.NameBuilder.GetName(feature)); // Alias: Name

						// The Closed column records whether the feature is closed, since areas and
						// closed lines end up in the same set.
						values.Add(feature.IsClosedFeature()); // Alias: Closed
						
						// Unlike points, polygon attributes are added without any name filtering
						// or column de-duplication.
#if OTHER_DOMAIN_VERSION
						foreach (ICodeAttribute codeInstanceAttribute in codeInstance?.Attributes ?? Enumerable.Empty<ICodeAttribute>())
						{
							values.Add(codeInstanceAttribute);
						}
#endif

						dbaseFileWriter.Write(values);

						// Update bounding box
						shapefileHeader.UpdateBoundingBox(feature);
					}

					return true;
				});
#endif
		}

		/// <summary>
		/// Exports all closed polygons, which is Arealine + Closed property Line
		/// </summary>
		/// <returns>The ExportResult for each pair of code and codeKind in features</returns>
		private IEnumerable<ExportResult> ExportPolygons(ICatalogOperationUnit catalogOperationUnit)
		{
			var result = new List<ExportResult>();

			var features = new EntitySet<IFeature>();
			features.AddRange(this.DataContext.GetFiltered(
				this.DataContext.EntityFilter != null || this.DataContext.ObjectReferenceFilter != null ? this.DataContext.QueryCache.Areas : this.DataContext.QueryCache.LibraryAreas));

			// export closed lines, which are no Areas
			features.AddRange(this.DataContext.GetFiltered(
					this.DataContext.EntityFilter != null || this.DataContext.ObjectReferenceFilter != null ? this.DataContext.QueryCache.Lines : this.DataContext.QueryCache.LibraryLines)
				.Where(l => ((Line)l).IsClosedFeature()));

			var packed = new Dictionary<Tuple<string, CodeKind>, IList<IFeature>>();
			foreach (var feature in features)
			{
				var codeId = string.Empty;
				var codeInstance = GetCodeInstance(feature, out CodeKind codeKind);
				if (codeInstance != null)
				{
					codeId = codeInstance.CodeId;
				}
				// Features are grouped by code id and code kind, and each group produces its own
				// polygon set.
				packed.GetOrAdd(Tuple.Create(codeId, codeKind), _ => new List<IFeature>()).Add(feature);
			}
			result.AddRange(packed.Select(pair => this.ExportPolygons(catalogOperationUnit, pair.Key.Item1, pair.Key.Item2, pair.Value)));

			return result;
		}

		private IEnumerable<ExportResult> ExportTechnicalPoints(ICatalogOperationUnit catalogOperationUnit)
		{
			var result = new List<ExportResult>();
			// Without a filter, only the highest technical point of each abstract point is
			// exported.
			var technicalPoints = this.DataContext.GetFiltered(this.DataContext.QueryCache.AbstractPointToHighestTechnicalPoint.Select(p => p.Value)).ToList();
			if (this.DataContext.EntityFilter != null || this.DataContext.ObjectReferenceFilter != null)
			{
				// With a filter, technical points without an assigned reference are added as well.
#if OTHER_DOMAIN_VERSION
				technicalPoints.AddRange(this.DataContext.GetFiltered(this.DataContext.QueryCache.TechnicalPoints.Where(p => !p.HasAssignedReference)));
#endif
			}
			// With no points at all, no files are written and the result is empty.
			if (technicalPoints.Count == 0)
			{
				return result;
			}

			// For each found code id the points are exported.
			var packedResults = new Dictionary<string, IList<TechnicalPoint>>();
			foreach (var technicalPoint in technicalPoints)
			{
				var codeId = string.Empty;

				var point = technicalPoint.AbstractPoint;
				if (point?.CodeInstances != null && point.CodeInstances.Any())
				{
					// Points are grouped only by the code id of their first code instance; a point
					// without one falls into the empty code id group, which is written as
					// "Unknown".
					codeId = point.CodeInstances.FirstOrDefault()?.CodeId ?? codeId;
				}
				packedResults.GetOrAdd(codeId, _ => new List<TechnicalPoint>()).Add(technicalPoint);
			}
			result.AddRange(packedResults.Select(
				p => this.Export(catalogOperationUnit, p.Key, p.Value)));

			return result;
		}
		#endregion
	}
}

/*
 * Imports a job XML file's field book and reductions into the domain model, and exposes two
 * importers that open such files. The field-book pass walks the records in file order and hands
 * each record type to a creator or updater. A point record can trigger several follow-up steps
 * that resolve pending setups and camera poses, add measurements and baselines, fill quality and
 * handle traverse and stakeout data. The reductions pass reuses or creates technical points by
 * unique ID, re-maps names, switches positions to WGS84 where needed and fills missing target
 * sources. Each importer times loading and importing and returns a result that records any
 * exception caught on the way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Data.TrimbleXml.JobXml;
using NLog;

namespace Alrinor.Sprout.Data.TrimbleXml.Import
{
    partial class TrimbleJobXmlFileImport : Base.TrimbleXmlFile
    {
        /// <summary>
        /// Membership ignores case under the invariant culture, so "by layer" and "BY LAYER" both
        /// match.
        /// </summary>
        private static readonly HashSet<string> IgnoredLineStyleNames = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase)
        {
            "By Layer",
            "By Feature",
            "Solid"
        };

        /// <summary>
        /// Static and shared, so every user of this field gets the same instance: NaN coordinates,
        /// undefined dimension, local grid CRS. Changing its members would change it for all of
        /// them.
        /// </summary>
        private static readonly Position UndefinedPosition = new Position(double.NaN, double.NaN, double.NaN, DimensionKind.Undefined)
        {
            CRS = new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalGrid)
        };

        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// TryAdd keeps the first layer or block seen for a name and silently drops later ones with
        /// the same name.
        /// </summary>
        private void PrepareLayersAndBlocks(ICodeTable codeTable)
        {
            foreach (var layer in codeTable.Layers)
                layersByName.TryAdd(layer.Name, layer);
            foreach (var block in codeTable.Blocks)
                blocksByName.TryAdd(block.Name, block);
        }

        /// <summary>
        /// Returns without doing anything when the job file, its field book or its item list is
        /// null. Items are handled strictly in file order. Record types with no matching case fall
        /// through and are skipped without a log entry.
        /// </summary>
        private void ProcessFieldBook(DataContext dataContext)
        {
            if (jobFile?.FieldBook?.Items == null)
                return;
            
            foreach (var item in jobFile.FieldBook.Items)
            {
                switch (item)
                {
                    case AntennaRecord antennaRecord:
                        ProcessAntennaRecord(antennaRecord);
                        break;
                    case AtmosphereRecord atmosphereRecord:
                        CreateTpsCorrection(atmosphereRecord);
                        break;
                    // Back-bearing records update an existing setup rather than creating one;
                    // StationResiduals records below do the same.
                    case BackBearingRecord backBearingRecord:
                        UpdateTpsInstrumentSetup(backBearingRecord);
                        break;
                    case CameraDesignRecord cameraDesignRecord:
                        ProcessCameraDesignRecord(cameraDesignRecord);
                        break;
                    case CameraRecord cameraRecord:
                        ProcessCameraRecord(cameraRecord);
                        break;
                    // CameraRecord2 has its own case so it reaches a ProcessCameraRecord overload
                    // for its type.
                    case CameraRecord2 cameraRecord2:
                        ProcessCameraRecord(cameraRecord2);
                        break;
                    case FeatureCodingRecord featureCodingRecord:
                        CreateCoding(featureCodingRecord);
                        break;
                    case FlightMissionRecord flightMissionRecord:
                        ProcessFlightMissionRecord(flightMissionRecord);
                        break;
                    case GPSEquipmentRecord gpsEquipmentRecord:
                        ProcessGpsEquipmentRecord(gpsEquipmentRecord);
                        break;
                    case ImageRecord imageRecord:
                        CreateImage(imageRecord);
                        break;
                    case instrumentRecWithIDType instrumentRecWithId:
                        CreateTpsInstrumentInfo(instrumentRecWithId);
                        break;
                    case PhotoInstrumentRecord photoInstrumentRecord:
                        ProcessPhotoInstrumentRecord(photoInstrumentRecord);
                        break;
                    case PhotoStationRecord photoStationRecord:
                        CreateCameraPose(photoStationRecord);
                        break;
                    case PointRecord pointRecord:
                    {
                        // When no technical point can be built, none of the follow-up steps below
                        // run for this record.
                        var technicalPoint = CreateTechnicalPoint(pointRecord);
                        if (technicalPoint == null)
                            break;

                        // A resected point only completes a setup that is already waiting in the
                        // unresolved map under this point's name when the record is reached. A
                        // setup added later in the loop is not matched here.
                        if (pointRecord.Method == pointCreationType.Resection)
                        {
                            if (unresolvedTpsInstrumentSetupByName.ContainsKey(pointRecord.Name))
                            {
                                UpdateUnresolvedTpsInstrumentSetup(pointRecord, technicalPoint);
                            }
                        }

                        // A TPS measurement needs both a station ID and a target ID; a record with
                        // only one of them gets no measurement.
                        if (pointRecord.StationID != null && pointRecord.TargetID != null)
                        {
                            CreateTpsInstrumentMeasurement(pointRecord, technicalPoint);
                        }
                        
                        // Same pattern as for resection: a point computed from a base only
                        // completes a GNSS setup already waiting under its name.
                        if (pointRecord.Method == pointCreationType.FromBase)
                        {
                            if (unresolvedGnssInstrumentSetupEntityByName.ContainsKey(pointRecord.Name))
                            {
                                UpdateUnresolvedGNSSInstrumentSetupEntity(pointRecord, technicalPoint);
                            }
                        }

                        // A baseline is built only when the record names its reference record and
                        // carries ECEF deltas.
                        if (pointRecord.ReferenceRecordID != null && pointRecord.ECEFDeltas != null)
                        {
                            CreateGnssBaseline(pointRecord, technicalPoint);
                        }

                        // Quality from QualityControl2 is applied only if the position has none
                        // yet, so quality set earlier for this point is kept.
                        if (pointRecord.QualityControl2 != null && technicalPoint.Position != null && technicalPoint.Position.Quality == null)
                        {
                            technicalPoint.Position.Quality = CreateQuality(pointRecord.QualityControl2);
                        }

                        // The checks in this case are independent, not exclusive. A single point
                        // record can, for example, complete a resection setup, add a measurement
                        // and update the traverse.
                        if (pointRecord.Method == pointCreationType.TraverseAdjusted)
                        {
                            UpdateTpsTraverseApplication(technicalPoint);
                        }

                        // Keyed by point name, so any point record with a matching name completes
                        // the pending camera pose, whatever its method.
                        if (unresolvedCameraPoseIdByName.ContainsKey(pointRecord.Name))
                        {
                            UpdateUnresolvedCameraPose(pointRecord, technicalPoint);
                        }

                        if (pointRecord.Stakeout != null)
                        {
                            ProcessStakeoutApplication(technicalPoint, pointRecord.Stakeout);
                        }
                        
                        break;
                    }
                    case ReferenceRecord referenceRecord:
                        CreateGNSSInstrumentSetupEntity(referenceRecord);
                        break;

                    case RoundsMeanTurnedAngleResiduals roundsMeanTurnedAngleResiduals:
                        CreateTpsSetsOfAnglesApplication(roundsMeanTurnedAngleResiduals);
                        break;
                    case StationRecord stationRecord:
                        CreateTpsInstrumentSetup(stationRecord);
                        break;
                    case StationResiduals stationResiduals:
                        UpdateTpsInstrumentSetup(stationResiduals);
                        break;
                    case TargetRecord targetRecord:
                        CreateTpsTarget(targetRecord);
                        break;
                    case TraverseAdjustmentRecord traverseAdjustmentRecord:
                        CreateTpsTraverseParameter(traverseAdjustmentRecord, dataContext);
                        break;
                    case TraverseClosureRecord traverseClosureRecord:
                        UpdateTpsTraverseApplication(traverseClosureRecord);
                        break;
                    case TraverseDefinitionRecord traverseDefinitionRecord:
                        CreateTpsTraverseApplication(traverseDefinitionRecord, dataContext);
                        break;
                }
            }
        }

        /// <summary>
        /// Returns early when the job file, its reductions or the reduction items are null. It
        /// reuses the technical-point maps filled during the field-book pass.
        /// </summary>
        private void ProcessReductions(DataContext dataContext)
        {
            if (jobFile?.Reductions?.Items == null)
                return;

            // The explicit cast in foreach means each reduction item must be a JobXml.Point; any
            // other item type throws InvalidCastException at run time.
            foreach (Data.TrimbleXml.JobXml.Point reducedPoint in jobFile.Reductions.Items)
            {
                var uniqueId = reducedPoint.ID;

                // Items without an ID cannot be matched to a technical point and are skipped.
                if (string.IsNullOrEmpty(uniqueId))
                    continue;

                // A reduced point whose ID was not seen before becomes a new technical point. Only
                // existing points go through the name re-mapping and WGS84 update in the else
                // branch.
                if (!technicalPointsByUniqueId.TryGetValue(uniqueId, out var technicalPoint))
                {
                    technicalPoint = CreateTechnicalPoint(reducedPoint);
                }
                else
                {
                    // Re-maps the reduced point's name to this existing point. A point known from
                    // the field book under another name can then also be found by its reduced
                    // name.
                    technicalPointsNameToUniqueId.AddOrUpdate(reducedPoint.Name, uniqueId);
                    technicalPointsByName.AddOrUpdate(reducedPoint.Name, technicalPoint);

                    if (reducedPoint.WGS84 != null)
                    {
                        // The position is replaced only when it is missing or not in WGS84; an
                        // existing WGS84 position is left as it is.
                        if (technicalPoint.Position == null ||
                            !technicalPoint.Position.IsWGS84())
                        {
                            // Taken before replacement so the new WGS84 position keeps the
                            // previous quality. It stays null if there was no position.
                            var quality = technicalPoint.Position?.Quality;

                            // Latitude and longitude are read as decimal degrees, and the height
                            // is used as given, with a three-dimensional kind.
                            technicalPoint.Position = new Position(new CoordinateReferenceSystem(CoordinateReferenceSystem.WGS84),
                                                                   reducedPoint.WGS84.Latitude.ToLatitude(AngularUnit.DecimalDegrees),
                                                                   reducedPoint.WGS84.Longitude.ToLongitude(AngularUnit.DecimalDegrees),
                                                                   reducedPoint.WGS84.Height,
                                                                   DimensionKind.XYZ)
                            {
                                Quality = quality
                            };
                        }
                    }
                }

                // Setup observations waiting for this point are looked up by its point ID. Only
                // those with no target source yet get this point; ones already set are kept.
                if (tpsSetupObservationsBySourcePointName.TryGetValue(technicalPoint.PointId(), out var tpsSetupObservationList))
                {
                    foreach (var tpsSetupObservation in tpsSetupObservationList)
                    {
                        if (tpsSetupObservation.TargetSource == null)
                            tpsSetupObservation.TargetSource = technicalPoint;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Exported as a code-table importer. Only the three-argument ImportCodeTable does any work;
    /// the other import methods throw NotSupportedException.
    /// </summary>
    [Export(typeof(ICodeTableImport))]
    [PartMetadata("Name", "TrimbleFeatureCodingXml")]
    [PartMetadata("Version", 1)]
    internal sealed class TrimbleFeatureCodingXmlDataImport : IDataImport, ICodeTableImport
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        public string[] DependentFileExtensions => null;

        public string DisplayName => Properties.Resources.TrimbleXml_DataFormat;

        public string Name => "TrimbleFeatureCodingXml";
        public int OrderIndex => 110;

        [SuppressMessage("UsageRule", "UNUSED_PARAMETER_METHOD:UnusedParameterMethod", Justification = "Action Invocation")]
        public SupportedFileType[] SupportedFileTypes => new[] {
                                                                   new SupportedFileType(Properties.Resources.TrimbleXml_SupportedFileType_Name_FXL, ".fxl"),
                                                               };
        
        public bool SupportsMultithreading => false;

        /// <summary>
        /// Builds a result without reading the file's contents, only its name, size and last write
        /// time. FileInfo.Length throws FileNotFoundException when the file does not exist.
        /// </summary>
        public CheckFileResult CheckFile(string fullPath)
        {
            var fileInfo = new System.IO.FileInfo(fullPath);

            var fileDetails = new Dictionary<string, string>()
            {
                { "FileDetailKey_FileName", fileInfo.Name },
                { "FileDetailKey_Size", FileSizeConverter.ToDisplayString(fileInfo.Length) },
                { "FileDetailKey_LastModified", DateTimeFormatter.Default.ToString(fileInfo.LastWriteTime) },
            };
            
            return new CheckFileResult(this, Properties.Resources.TrimbleXml_DataFormat)
                   {
                       FileDetails = fileDetails
                   };
        }

        public ImportResult Import(string fileName, DataContext context)
        {
            throw new NotSupportedException();
        }

        public ImportResult ImportCodeTable(string fileName, DataContext context)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Opens the file, imports it into the given code table and always clears the catalog
        /// gatherer. Exceptions from opening or importing end up in the result instead of being
        /// thrown; only a null context throws.
        /// </summary>
        public ImportResult ImportCodeTable(string fileName, ICodeTable codeTable, DataContext context)
        {
            if (context == null)
                throw new ArgumentNullException(nameof(context));

            ImportResult result = null;
            // Holds the error from the try block so the finally block can attach it to whatever
            // result exists.
            Exception catchedException = null;
            try
            {
                var stopwatch = System.Diagnostics.Stopwatch.StartNew();
                // Open may return null; the null-conditional call then leaves the result null, and
                // the finally block supplies an empty one.
                var file = Base.TrimbleXmlFile.Open(fileName);
                stopwatch.Stop();
                Logger.Info("Loaded {0} in {1}ms", System.IO.Path.GetFileName(fileName), stopwatch.ElapsedMilliseconds);
                // Restart resets the elapsed time to zero, so the second log line reports import
                // time without load time.
                stopwatch.Restart();
                result = file?.Import(codeTable, context);
                stopwatch.Stop();
                Logger.Info(System.Globalization.CultureInfo.InvariantCulture, @"Imported in {0} ms", stopwatch.ElapsedMilliseconds);
            }
            catch (Exception e)
            {
                catchedException = e;
            }
            finally
            {
                // Runs on success and on failure, so no gatherer stays attached to the catalog
                // after this call.
                context.Catalog.Gatherer = null;

                if (result == null)
                    result = new ImportResult();

                // Assigned unconditionally: on success it becomes null, replacing any exception
                // the file import may have put into the result.
                result.Exception = catchedException;

                // A result without a data source gets one named after the file, with the full path
                // as original filename and this importer's name as format.
                if (result.DataSource == null)
                    result.DataSource = new DataSource()
                                        {
                                            Name = System.IO.Path.GetFileName(fileName),
                                            OriginalFilename = fileName,
                                            DataFormat = Name
                                        };
            }

            return result;
        }
    }

    /// <summary>
    /// Job-file importer, registered through the attribute. It supports a full import and a
    /// transformation-set import; the two-argument transformation-set overload throws
    /// NotSupportedException.
    /// </summary>
    [SproutDataImportAttribute("TrimbleJobXml", 1)]
    internal sealed class TrimbleJobXmlDataImport : IDataImport, ITransformationSetImport
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        public string[] DependentFileExtensions => null;

        public string DisplayName => Properties.Resources.TrimbleXml_DataFormat;

        public string Name => "TrimbleJobXml";
        public int OrderIndex => 107;

        public SupportedFileType[] SupportedFileTypes => new[] {
                                                                   new SupportedFileType(Properties.Resources.TrimbleXml_SupportedFileType_Name_JXL, ".jxl"),
                                                               };
        
        public bool SupportsMultithreading => false;

        public CheckFileResult CheckFile(string fullPath)
        {
            var fileInfo = new System.IO.FileInfo(fullPath);

            var fileDetails = new Dictionary<string, string>()
            {
                { "FileDetailKey_FileName", fileInfo.Name },
                { "FileDetailKey_Size", FileSizeConverter.ToDisplayString(fileInfo.Length) },
                { "FileDetailKey_LastModified", DateTimeFormatter.Default.ToString(fileInfo.LastWriteTime) },
            };

            return new CheckFileResult(this, Properties.Resources.TrimbleXml_DataFormat)
                   {
                       FileDetails = fileDetails
                   };
        }

        /// <summary>
        /// Same open, time, catch and finally sequence as the code-table import, with context-wide
        /// import through file.Import. An audit entry is added afterwards.
        /// </summary>
        public ImportResult Import(string fileName, DataContext context)
        {
            if (context == null)
                throw new ArgumentNullException(nameof(context));

            ImportResult result = null;
            Exception catchedException = null;
            try
            {
                var stopwatch = System.Diagnostics.Stopwatch.StartNew();
                var file = Base.TrimbleXmlFile.Open(fileName);
                stopwatch.Stop();
                Logger.Info("Loaded {0} in {1}ms", System.IO.Path.GetFileName(fileName), stopwatch.ElapsedMilliseconds);
                stopwatch.Restart();
                // A null file from Open leaves the result null, which the finally block turns into
                // an empty result with a default data source.
                result = file?.Import(context);
                stopwatch.Stop();
                Logger.Info(System.Globalization.CultureInfo.InvariantCulture, @"Imported in {0} ms", stopwatch.ElapsedMilliseconds);
            }
            catch (Exception e)
            {
                catchedException = e;
            }
            finally
            {
                // Cleared in finally so it happens whether the import succeeded or threw.
                context.Catalog.Gatherer = null;

                if (result == null)
                    result = new ImportResult();

                result.Exception = catchedException;

                if (result.DataSource == null)
                    result.DataSource = new DataSource()
                                        {
                                            Name = System.IO.Path.GetFileName(fileName),
                                            OriginalFilename = fileName,
                                            DataFormat = Name
                                        };
            }

            // Runs after the finally block and outside the try, so an exception from writing the
            // audit entry reaches the caller. No entry is written when nothing was imported,
            // including after a caught failure.
            if (result.HasDataImported)
                ImportResult.CreateAuditLogEntry(context.Catalog, result);

            return result;
        }

        /// <summary>
        /// Imports only the transformation sets into the given list, using the same pattern as
        /// Import. Unlike there, an error already stored by the file's own import is kept when
        /// nothing was thrown here.
        /// </summary>
        public ImportResult ImportTransformationSet(string fileName, IList<ITransformationSet> transformationSets, DataContext context)
        {
            if (context == null)
                throw new ArgumentNullException(nameof(context));
            
            ImportResult result = null;
            Exception catchedException = null;
            try
            {
                var stopwatch = System.Diagnostics.Stopwatch.StartNew();
                var file = Base.TrimbleXmlFile.Open(fileName);
                stopwatch.Stop();
                Logger.Info("Loaded {0} in {1}ms", System.IO.Path.GetFileName(fileName), stopwatch.ElapsedMilliseconds);
                stopwatch.Restart();
                result = file?.ImportTransformationSet(transformationSets, context);
                stopwatch.Stop();
                Logger.Info(System.Globalization.CultureInfo.InvariantCulture, @"Imported in {0} ms", stopwatch.ElapsedMilliseconds);
            }
            catch (Exception e)
            {
                catchedException = e;
            }
            finally
            {
                // Cleared whether or not the transformation-set import threw.
                context.Catalog.Gatherer = null;

                if (result == null)
                    result = new ImportResult();

                // The file's import catches its own errors into the result; keep that error.
                result.Exception = catchedException ?? result.Exception;

                // Supplies a default data source named after the file when the import produced
                // none.
                if (result.DataSource == null)
                    result.DataSource = new DataSource()
                                        {
                                            Name = System.IO.Path.GetFileName(fileName),
                                            OriginalFilename = fileName,
                                            DataFormat = Name
                                        };
            }

            // The audit entry is written only when the result reports imported data; it is outside
            // the try, so its failures propagate.
            if (result.HasDataImported)
                ImportResult.CreateAuditLogEntry(context.Catalog, result);

            return result;
        }

        public ImportResult ImportTransformationSet(string fileName, DataContext context)
        {
            throw new NotSupportedException();
        }
    }
}

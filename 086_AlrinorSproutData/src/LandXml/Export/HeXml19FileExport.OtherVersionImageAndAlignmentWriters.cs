/*
 * Writes the image, instrument-check, alignment, instrument-setup, transformation and scan
 * sections of a LandXML 1.9 export. Each section method reads its domain objects from a catalog
 * repository and adds their count to the export progress. It then loops over them, stopping when
 * the exporter reports cancellation. Inside the loop it maps each object to a generated XML
 * extension type, serializes it through the shared xmlWriter and advances the progress bar.
 * ExportScans also writes scan data files into a "Scans" folder beside the output file and appends
 * to the first Cogo entry's guid points, so the document's Cogo array must already hold an entry.
 */
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Pcl;
using Alrinor.Sprout.Utility;

using NLog;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Dom.Scanning;
using System.IO;
using Alrinor.Sprout.Data;
using Enumerable = System.Linq.Enumerable;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    /// File export class for sprout files.
    /// </summary>
    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        #region Document Exporting

        ///<summary>
        /// The images to be exported.
        /// </summary>
        protected override void ExportImages(LandXMLDocumentType document)
        {
            // With no images the method returns before document.FileReferences is assigned, so an
            // empty project emits no file-reference section.
            var images = catalog.OperationUnit.ImageRepository.ReadAll();
            if (images.Count <= 0) return;

            document.FileReferences = exportNodeForThisStage();
            exporter.ExportProgress.AddNewItems(images.Count(), "Exporting Image...");
            foreach (var img in images)
            {
                if (exporter.Canceled)
                {
                    // Setting isCancel lets later steps in the export see the cancellation, and
                    // returning skips the progress update for the unfinished image.
                    isCancel = true;
                    return;
                }

                // This runs once per image and overwrites the same property, so after the loop it
                // holds the extensions built from the last image's unit options.
                document.Applications[0].UserDataExtensions = HeXml.ToExtensions(SetUserDataOptions(img.UnitOptions));
                // The image is converted in two steps: first into the shared document-reference
                // model, then into the 1.9 model type. Only the TPS branch below uses this result.
                var hidoc = ToDocFileRef(img as Alrinor.Sprout.Dom.Imaging.IImage);
                var doc = HeXml19ModelConversion.ToDocFileRef(hidoc);
                // This placeholder is replaced in both branches below, and the type tests at the
                // end of the loop pick the serializer from whatever object ends up here.
                var item = new object();
                if (img.Image is Panorama panorama)
                {
                    // The panorama element takes its id from the panorama's own image and builds
                    // its document reference from the panorama object itself, not from doc.
                    item = new HexagonLandXMLSurveyInstrumentSetupPanoramaImage()
                    {

                        uniqueID = panorama.Image.UniqueId,
                        DocFileRef = ToDocFileRef(panorama),
                        overlapHz = panorama.HorizontalOverlap,
                        overlapV = panorama.VerticalOverlap,
                    };
                    // Sequences are written only when the panorama has sub-images. Each sequence
                    // uses the sub-image's id as both its sequence number (as text) and its image
                    // reference.
                    if( panorama.Images.Count > 0)
                    {
                        (item as HexagonLandXMLSurveyInstrumentSetupPanoramaImage).PanoramaSequences = panorama.Images.Select(x => new HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences { SequenceNum = x.UniqueId.ToString(), ImageRef = x.UniqueId }).ToArray();
                    }

                }
                else
                {
                    // The horizontal angle is always marked as present. The zenith angle is marked
                    // present only when it is non-zero, so an exact 0.0 zenith is left out of the
                    // XML.
                    item = new TPSImage
                    {
                        uniqueID = img.Image.UniqueId,
                        DocFileRef = doc,
                        horizAngle = img.Image.HorizontalAngle,
                        horizAngleSpecified = true,
                        zenithAngle = img.Image.VerticalAngle,
                        zenithAngleSpecified = img.Image.VerticalAngle != 0.0,
                    };
                     (item as TPSImage).Width = img.Image.Width.ToString();
                     (item as TPSImage).Height = img.Image.Height.ToString();

                }

                // Serialize is generic, so the object has to be cast back to its concrete type
                // before it can be written.
                if (item is HexagonLandXMLSurveyInstrumentSetupPanoramaImage hiPano)
                    xmlWriter.Serialize<HexagonLandXMLSurveyInstrumentSetupPanoramaImage>(hiPano, exportNode);
                else if (item is TPSImage tpsImg)
                    xmlWriter.Serialize<TPSImage>(tpsImg, exportNode);

                IncreaseExportProgressBar();
            }
        }

        /// <summary>
        ///  Exports the instrument checks for version 1.9
        /// </summary>
        /// <returns></returns>
        protected override void ExportSurveyControlPointCircle(LandXMLDocumentType document)
        {
            // Each control-point circle is written as a circle element whose name and description
            // both come from the circle's Description.
            var collectionCircle = this.Catalog.ControlPointCircleCollectionRepository.ReadAll();
            if (collectionCircle.Count == 0) { return; }

            // The writer is flushed before the new section begins, so earlier buffered output is
            // written first.
            xmlWriter.Flush();
            exporter.ExportProgress.AddNewItems(collectionCircle.Count(), "Exporting Instrument Checks");

            foreach (var controlPointCircle in collectionCircle)
            {
                if (exporter.Canceled)
                {
                    isCancel = true;
                    return;
                }

                var legacyInstrumentCheck = new HexagonLandXMLCircle()
                {
                    name = controlPointCircle.Description,
                    desc = controlPointCircle.Description,
                };

                xmlWriter.Serialize<HexagonLandXMLCircle>(legacyInstrumentCheck, exportNode);
                this.IncreaseExportProgressBar();

            }
        }





        /// <summary>
        /// Exports the alignments.
        /// </summary>
        /// <param name="document">The document.</param>
        protected override void ExportAlignments(LandXMLDocumentType document)
        {
            // ReadAllLight supplies each alignment's name, display attributes and roads, which are
            // all that this export reads.
            var alignments = this.Catalog.AlignmentRepository.ReadAllLight();

            if (alignments.Count == 0)
            {
                return;
            }

            //Exporting Alignments
            document.Alignments = this.exportNodeForThisStage();
            // If every alignment is written, the progress bar advances once per alignment and
            // reaches the total added here.
            exporter.ExportProgress.AddNewItems(alignments.Count(),"Exporting Alignments");

            foreach (var alignment in alignments)
            {
                if (exporter.Canceled)
                {
                    isCancel = true;
                    return;
                }

                // The stored line-style value is cast to the LineStyle enum before it is mapped to
                // the XML line-style type.
                var newAlignment = new HexagonLandXMLAlignmentsAlignment
                {
                    name = alignment.Name,
                    DisplayAttributes = new HexagonLandXMLAlignmentsAlignmentDisplayAttributes
                    {
                        lineName = alignment.DisplayAttributes.LineName,
                        lineColor = alignment.DisplayAttributes.LineColor,
                        lineStyle = ToLineStyleType((LineStyle)alignment.DisplayAttributes.LineStyle),
                    }
                };

                // Each alignment gets its own wrapper element holding a one-element Alignment
                // array, and that wrapper carries the alignment's road layers.
                var newAlignments = new HexagonLandXMLAlignments
                {
                    name = alignment.Name,
                    Alignment = new[] { newAlignment },
                };

                var layers = ExportLineLayers(alignment);
                if (layers.Count > 0)
                {
                    // When there are no layers the array stays null, and XmlSerializer omits null
                    // arrays, so an alignment without roads has no layer elements.
                    newAlignments.RRStringLineLayers = layers.ToArray();
                }
                // Each wrapper is written to a node freshly obtained from exportNodeForThisStage,
                // not to exportNode.
                xmlWriter.Serialize(newAlignments, exportNodeForThisStage());
                IncreaseExportProgressBar();
                Logger.Info("Exported Alignment: " + newAlignment.name);

            }
            // This is reached only when the loop finishes without cancellation. The user-data
            // options are attached to the first entry of the alignments section.
            document.Alignments[0].UserDataExtensions = HeXml.ToExtensions(SetUserDataOptions());

        }


        /// <summary>
        /// Builds one string-line layer per road element of the alignment, keeping the order of
        /// alignment.Roads.
        /// </summary>
        private List<HexagonLandXMLAlignmentsRRStringLineLayer> ExportLineLayers(Alignment alignment)
        {
            var layers = new List<HexagonLandXMLAlignmentsRRStringLineLayer>();


            foreach(var item in alignment.Roads)
            {
                // The name and LocatedBy values come from the element viewed as an
                // ISurfaceElement, and sortedSpecified is always true.
                var newLayer = new HexagonLandXMLAlignmentsRRStringLineLayer
                {
                    sortedSpecified = true,
                    name = (item as ISurfaceElement).Name,
                    LocatedBy = (item as ISurfaceElement).LocatedBy,
                };

                // Only road components get a centre line and the two flags. The flags are written
                // as the strings "true" and "false".
                if (item is IRoadElementComponent roadComponenet)
                {
                    newLayer.centreLine = roadComponenet.Feature.Name;
                    newLayer.excluded = (roadComponenet as IRoadElementComponent).ExcludeFromSurface() ? "true" : "false";
                    // This flag is the inverse of the encoding exclusion. For example, a component
                    // that is excluded from encoding gets inclStringlines = "false".
                    newLayer.inclStringlines = (roadComponenet as IRoadElementComponent).ExcludeFromEncoding() ? "false" : "true";
                }

                layers.Add(newLayer);

            }


            return layers;
        }



        /// <summary>
        /// Exports the instrument setup.
        /// </summary>
        /// <param name="document">The document.</param>
        protected override void ExportInstrumentSetup(LandXMLDocumentType document)
        {
            // The false argument is passed to InternalReadAll unchanged, and every setup it
            // returns is counted in the progress total added below.
            var instSetups = this.Catalog.InstrumentSetupRepository.InternalReadAll(false);
            if (instSetups.Count == 0) return;

            xmlWriter.Flush();
            exporter.ExportProgress.AddNewItems(instSetups.Count(), "Exporting Instrument Setups");

            foreach (var instrumentSetup in instSetups)
            {
                // On cancellation this loop only breaks. Unlike the other loops in this file, it
                // does not set isCancel.
                if (exporter.Canceled)break;
                if (instrumentSetup.Instrument == null) continue;
                // Setups without height measurements are skipped, and the progress total is
                // reduced by one so that the bar can still reach its end.
                if (instrumentSetup.HeightMeasurements.Count == 0)
                {
                    exporter.ExportProgress.DecreaseProgressTotal();
                    continue;
                }

                // Passes whether the instrument control thread needs invoking to PumpUI before
                // each setup is converted.
                ProjectFileImporters.PumpUI(Instrument.ControlThread.InvokeRequired);
                HexagonLandXMLSurveyInstrumentSetup setup;


                // The whole setup is converted by ToHexagonLandXMLSurveyInstrumentSetup and
                // written into exportNode.
                setup = ToHexagonLandXMLSurveyInstrumentSetup(instrumentSetup);
                xmlWriter.Serialize<HexagonLandXMLSurveyInstrumentSetup>(setup, exportNode);
                this.IncreaseExportProgressBar();
            }
        }

        /// <summary>
        /// Exports the transformations.
        /// </summary>
        protected override void ExportTransformations(LandXMLDocumentType document)
        {
            // Only transformations whose Description contains the exact, case-sensitive text "Li
            // Dar" are written. The rest of the project's transformations are not exported.
            var allTransform = catalog.Project.Transformations.ReadAll();

            var temp = from n in allTransform where n.Description.Contains("Li Dar") select n;
            new HeXml19ModelConversion();
            foreach (var item in temp)
            {
                xmlWriter.Serialize<Transformation>(item, exportNode);
            }
        }

        /// <summary>
        /// Exports the scans.
        /// </summary>
        protected override void ExportScans(LandXMLDocumentType document)
        {
            // Scan files go into a "Scans" folder next to the output file. For an output of
            // D:\out\job.xml, the folder is D:\out\Scans, created if it is missing.
            var scanDirectory = Path.Combine(new FileInfo(exporter.ExportOption.OutputPath).Directory.FullName, "Scans");
            var scanDirectoryInfo = new DirectoryInfo(scanDirectory);
            if (!scanDirectoryInfo.Exists) scanDirectoryInfo.Create();

            // The repository is read once here to count the scans and again for the loop, so both
            // reads are expected to return the same set.
            exporter.ExportProgress.AddNewItems(Catalog.OperationUnit.ScanRepository.ReadAll().Count, "Exporting Scans...");
            foreach (var scan in Catalog.OperationUnit.ScanRepository.ReadAll())
            {
                // The scan's data file is written through IScanUtils before the XML element is
                // built. A failure is only logged as a warning, and the XML element for that scan
                // is still written.
                var scanExportResult = ServiceProvider.Current.GetService<IScanUtils>().ExportScan(scanDirectory, exporter.ExportOption.OutputFileName, scan.Description, exporter.ProjectData.Activate(Catalog.OperationUnit), scan);
                if (scanExportResult.Exception != null) Logger.Warn(scanExportResult.Exception, "Export Scan Error : " + scan.Description);

                // Cancellation is checked after the scan file is written, so the current scan's
                // file exists before the method returns.
                if (isCancel) return;

                // Name and description are joined with a space, for example "Scan1" and "North
                // wall" become "Scan1 North wall".
                string scanName = string.Format(ApplicationCultureInfo.CultureInfo, "{0} {1}", scan.Name, scan.Description);
                var newScan = scan.Export(ToSurveyType(), scanName, HeXml.EnumerateUnitOptions(exporter.ProjectData.Activate(this.Catalog.OperationUnit).UnitOptions).ByUnitOptionDefinitions(), instSetupObservations);

                // The scan's zero point is appended as a guid point. Array.Resize creates a new
                // array, so the result is assigned back; for example, 3 existing points become 4,
                // and the new point goes at index 3.
                if (document.Cogo[0].GuidPoints.Length > 0)
                {
                    var guidPoints = document.Cogo[0].GuidPoints;
                    Array.Resize<HexagonLandXMLCogoGuidPoint>(ref guidPoints, document.Cogo[0].GuidPoints.Length + 1);
                    guidPoints[guidPoints.Length - 1] = scan.Zero.ToGuidPoint();
                    document.Cogo[0].GuidPoints = guidPoints;
                }
                else
                    document.Cogo[0].GuidPoints = new HexagonLandXMLCogoGuidPoint[] { scan.Zero.ToGuidPoint() };

                xmlWriter.Serialize(newScan, exportNode);
                this.IncreaseExportProgressBar();
            }
        }

        #endregion

        #region Object Exporting 

        /// <summary>
        /// Builds the XML scan element from the scan's timing, scan-area parameters, definition
        /// points, panorama image and point-cloud statistics.
        /// </summary>
        internal override HexagonLandXMLSurveyInstrumentSetupScan ExportScan(Scan scan, string scanName, IUnitOptions options, List<SurveyObservationType> observationList)
        {
            HexagonLandXMLSurveyInstrumentSetupScan hxScan = new HexagonLandXMLSurveyInstrumentSetupScan();

            hxScan.name = scanName;
            hxScan.description = scan.Description;
            // DateTime.MinValue means a time is not set. Each time is copied, and its Specified
            // flag set, only when it holds a real value.
            if (scan.DateTime != DateTime.MinValue)
            {
                hxScan.TimeCreated = scan.DateTime;
                hxScan.TimeCreatedSpecified = true;
            }
            if (scan.StartDateTime != DateTime.MinValue)
            {
                hxScan.TimeStarted = scan.StartDateTime;
                hxScan.TimeStartedSpecified = true;
            }
            if (scan.EndDateTime != DateTime.MinValue)
            {
                hxScan.TimeEnded = scan.EndDateTime;
                hxScan.TimeEndedSpecified = true;
            }
            // The modified time is copied from the scan's DateTime without the MinValue check used
            // above.
            hxScan.TimeModified = scan.DateTime;
            hxScan.ScanDefinition = new HexagonLandXMLSurveyInstrumentSetupScanScanDefinition
            {
                Item = new ScanArea()
                {
                    ScanKind = ToScanKind(scan.Parameters.ScanKind),
                    HorizontalResolution = scan.Parameters.HorizontalResolution,
                    VerticalResolution = scan.Parameters.VerticalResolution,
                    ScanDirection = ToScanDirectionType(scan.Parameters.ScanDirection),
                    ScanMode = ToScanMode(scan.Parameters.ScanMode),
                    ScanRate = ToScanRate(scan.Parameters.ScanRate),
                    ScanVelocity = scan.Parameters.ScanVelocity,
                    MaxDistance = scan.Parameters.FilterDistanceRange.Y,
                }
            };
            // ItemElementName tells XmlSerializer which choice element name to use when writing
            // Item, so it has to match the ScanArea object assigned above.
            hxScan.ScanDefinition.ItemElementName = ItemChoiceType.ScanArea;
            if (scan.ScanDefinitionPoints.Count > 0)
            {
                // Definition points are copied one to one, with distance, horizontal angle and
                // zenith angle, and the array is attached only when points exist.
                ScanAreaScanDefPoints[] points = new ScanAreaScanDefPoints[scan.ScanDefinitionPoints.Count];
                for (int i = 0; i < scan.ScanDefinitionPoints.Count; i++)
                {
                    points[i] = new ScanAreaScanDefPoints()
                    {
                        distance = scan.ScanDefinitionPoints[i].Distance,
                        horizAngle = scan.ScanDefinitionPoints[i].HorizontalAngle,
                        zenithAngle = scan.ScanDefinitionPoints[i].VerticalAngle,
                    };
                }
                (hxScan.ScanDefinition.Item as ScanArea).ScanDefPoints = points;
            }

            hxScan.PanoramaImage = scan.PanoramaImage.UniqueId.ToString();

            var hidoc = ToDocFileRef(scan.PanoramaImage as Alrinor.Sprout.Dom.Imaging.IImage);
            var doc = HeXml19ModelConversion.ToDocFileRef(hidoc);
            hxScan.DocFileRef = doc;

            // Point-cloud statistics, bounds and the transformation are written only when a point
            // cloud is loaded. Without one, the element carries just the definition and image
            // data.
            if (scan.PointCloud != null)
            {
                hxScan.NumberPoints = scan.PointCloud.PointCount;
                hxScan.NumberPointsSpecified = true;
                hxScan.MaxSNR = scan.PointCloud.MaxSnr;
                hxScan.MinSNR = scan.PointCloud.MinSnr;
                hxScan.MinSNRSpecified = true;
                if (scan.PointCloud.HasIntensity)
                {
                    // Intensities are cast to long, which drops any fractional part; for example,
                    // 1234.9 becomes 1234.
                    hxScan.MaxIntensity = (long)scan.PointCloud.MaxIntensity;
                    hxScan.MaxIntensitySpecified = true;
                    hxScan.MinIntensity = (long)scan.PointCloud.MinIntensity;
                    hxScan.MinIntensitySpecified = true;
                }

                // The bounding box maps X to easting, Y to northing and Z to elevation.
                hxScan.MinEasting = scan.PointCloud.BoundingBox.Minimum.X;
                hxScan.MinEastingSpecified = true;
                hxScan.MinNorthing = scan.PointCloud.BoundingBox.Minimum.Y;
                hxScan.MinNorthingSpecified = true;
                hxScan.MinElevation = scan.PointCloud.BoundingBox.Minimum.Z;
                hxScan.MinElevationSpecified = true;

                hxScan.MaxEasting = scan.PointCloud.BoundingBox.Maximum.X;
                hxScan.MaxEastingSpecified = true;
                hxScan.MaxNorthing = scan.PointCloud.BoundingBox.Maximum.Y;
                hxScan.MaxNorthingSpecified = true;
                hxScan.MaxElevation = scan.PointCloud.BoundingBox.Maximum.Z;
                hxScan.MaxElevationSpecified = true;

                // The point cloud's transform is multiplied by the scan's additional
                // transformation, and X and Y are swapped before the result is written.
                var transformationMatrix = scan.PointCloud.Transform * scan.AdditionalTransformation;
                transformationMatrix = Matrix4D.SwapXY(transformationMatrix);
                hxScan.Scan3DTransformation = CreateTranformationMatrix(transformationMatrix);
            }
            return hxScan;
        }

        internal static Scan3DTransformationType CreateTranformationMatrix(Matrix4D transformationMatrix)
        {
            // A null matrix gives no transformation element. Otherwise the diagonal becomes the
            // scale, the fourth column's first three entries (M14, M24, M34) become the
            // translation, and the entries above the diagonal (M12, M13, M23) become the skews.
            // The entries below the diagonal and the fourth row are not exported.
            return transformationMatrix == null ? null : new Scan3DTransformationType
            {
                scaleX = transformationMatrix.M11,
                scaleY = transformationMatrix.M22,
                scaleZ = transformationMatrix.M33,
                translationX = transformationMatrix.M14,
                translationY = transformationMatrix.M24,
                translationZ = transformationMatrix.M34,
                skewXY = transformationMatrix.M12,
                skewXZ = transformationMatrix.M13,
                skewYZ = transformationMatrix.M23,
            };
        }

        #endregion Object Exporting 
    }
}

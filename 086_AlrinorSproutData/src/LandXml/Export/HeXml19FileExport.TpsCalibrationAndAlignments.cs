#region Using Directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;

#endregion

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    /// This class supports the serialization of a DomContainer into the LandXml v1.9-format.
    /// </summary>
    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Creates a TPS calibration context.
        /// </summary>
        /// <param name="instrumentDetailKey">The TPS detail key of the TPS instrument, which this calibration should use.</param>
        /// <returns>An instance of class <see cref="HexagonLandXMLSurveyTPSCalibration"/>,
        /// or null if none could be created.</returns>
        private HexagonLandXMLSurveyTPSCalibration CreateTpsCalibration(string instrumentDetailKey)
        {
            // A blank or whitespace key yields no calibration block at all, rather than one with
            // an empty instrument reference.
            if (string.IsNullOrWhiteSpace(instrumentDetailKey))
            {
                return null;
            }

            var calibration = new HexagonLandXMLSurveyTPSCalibration
                              {
                                  instrumentDetailsID = instrumentDetailKey
                              };

            // Each array is copied from the cache built by the GetOrCreate methods, so only
            // entries registered before this call are included. Call this after all images and
            // panoramas have been serialized.
            if (interiorOrientations.Any())
            {
                // When a cache is empty the array stays null, so the element is left out of the
                // output instead of being written empty.
                calibration.InteriorOrientation = new HexagonLandXMLSurveyTPSCalibrationInteriorOrientation[interiorOrientations.Count()];
                for (var i = 0; i < interiorOrientations.Count(); ++i)
                {
                    // Slot i holds the i-th value in the dictionary's enumeration order. For
                    // example, three cached interior orientations fill indices 0, 1 and 2.
                    calibration.InteriorOrientation[i] = interiorOrientations.Values.ElementAt(i);
                }
            }

            if (cameraCalibrations.Any())
            {
                // As with the interior orientations, this stays null when nothing has been cached.
                calibration.CameraInfo = new HexagonLandXMLSurveyTPSCalibrationCameraInfo[cameraCalibrations.Count()];
                for (var i = 0; i < cameraCalibrations.Count(); ++i)
                {
                    calibration.CameraInfo[i] = cameraCalibrations.Values.ElementAt(i);
                }
            }

            if (chipWindows.Any())
            {
                // As with the interior orientations, this stays null when nothing has been cached.
                calibration.ChipWindow = new HexagonLandXMLSurveyTPSCalibrationChipWindow[chipWindows.Count()];
                for (var i = 0; i < chipWindows.Count(); i++)
                {
                    calibration.ChipWindow[i] = chipWindows.Values.ElementAt(i);
                }
            }

            return calibration;
        }

        /// <summary>
        /// Retrieves a V1.9 camera calibration for the specified camera calibration.
        /// </summary>
        /// <param name="cameraCalibration">The feature repository camera calibration.</param>
        /// <returns>An instance of class <see cref="HexagonLandXMLSurveyTPSCalibrationCameraInfo"/>,
        /// or null if none exists.</returns>
        private HexagonLandXMLSurveyTPSCalibrationCameraInfo GetCameraCalibration(ICameraCalibration cameraCalibration)
        {
            // try to get the already serialized camera calibration from the dictionary
            HexagonLandXMLSurveyTPSCalibrationCameraInfo cameraCalibrationInfo;
            // A null calibration is treated as "not cached" rather than being passed to the
            // dictionary lookup.
            if (cameraCalibration == null || !this.cameraCalibrations.TryGetValue(cameraCalibration, out cameraCalibrationInfo))
            {
                return null;
            }

            return cameraCalibrationInfo;
        }

        /// <summary>
        /// Retrieves a V1.9 chip window for the specified feature repository camera calibration chip window.
        /// </summary>
        /// <param name="chipWindow">The feature repository camera calibration chip window.</param>
        /// <returns>An instance of class <see cref="HexagonLandXMLSurveyTPSCalibrationChipWindow"/>,
        /// or null if none exists.</returns>
        private HexagonLandXMLSurveyTPSCalibrationChipWindow GetChipWindow(IChipWindow chipWindow)
        {
            HexagonLandXMLSurveyTPSCalibrationChipWindow chipWindowV19;

            // A null chip window returns null without a lookup, as with the other getters.
            return chipWindow == null || !this.chipWindows.TryGetValue(chipWindow, out chipWindowV19) ? null : chipWindowV19;
        }

        /// <summary>
        /// Retrieves a V1.9 eo context for the specified feature repository image.
        /// </summary>
        /// <param name="image">The feature repository image.</param>
        /// <returns>An instance of class <see cref="HexagonLandXMLSurveyInstrumentSetupTPSImage"/>,
        /// or null if none exists.</returns>
        private HexagonLandXMLSurveyInstrumentSetupTPSImage GetImage(IImage image)
        {
            // Null short-circuits before TryGetValue, so a null image never reaches the
            // dictionary.
            return image == null || !this.images.TryGetValue(image, out HexagonLandXMLSurveyInstrumentSetupTPSImage resultImage) ? null : resultImage;
        }

        /// <summary>
        /// Retrieves a V1.9 interior orientation for the specified feature repository interior orientation.
        /// </summary>
        /// <param name="interiorOrientation">The feature repository interior orientation.</param>
        /// <returns>An instance of class <see cref="HexagonLandXMLSurveyTPSCalibrationInteriorOrientation"/>,
        /// or null if none exists.</returns>
        private HexagonLandXMLSurveyTPSCalibrationInteriorOrientation GetInteriorOrientation(IInteriorOrientation interiorOrientation)
        {
            // Null short-circuits before TryGetValue, so a null orientation never reaches the
            // dictionary.
            return interiorOrientation == null || !this.interiorOrientations.TryGetValue(interiorOrientation, out HexagonLandXMLSurveyTPSCalibrationInteriorOrientation resultInteriorOrientation)
                       ? null
                       : resultInteriorOrientation;
        }

        /// <summary>
        /// Retrieves a V1.9 camera calibration for the specified feature repository camera calibration.
        /// If there is no such camera calibration, it will create one.
        /// </summary>
        /// <param name="cameraCalibration">The feature repository camera calibration.</param>
        /// <returns>An instance of class <see cref="HexagonLandXMLSurveyTPSCalibrationCameraInfo"/>,
        /// or null if it could not be created.</returns>
        private HexagonLandXMLSurveyTPSCalibrationCameraInfo GetOrCreateCamerCalibration(ICameraCalibration cameraCalibration)
        {
            // A cached instance is returned as is. Every reference to the same calibration
            // therefore shares one serialized object.
            var cameraCalibrationV19 = this.GetCameraCalibration(cameraCalibration);
            if (cameraCalibrationV19 == null)
            {
                // first time we encounter this camera calibration: serialize it now
                cameraCalibrationV19 = this.CreateCameraCalibration(cameraCalibration);

                // add it to the list for usage, because it may be referenced later
                this.cameraCalibrations.Add(cameraCalibration, cameraCalibrationV19);
            }

            return cameraCalibrationV19;
        }

        /// <summary>
        /// Retrieves a V1.9 chipwindow for the specified feature repository camera calibration chip window.
        /// If there is no chipWindow, it will create one.
        /// </summary>
        /// <param name="chipWindow">The feature repository camera calibration chipWindow.</param>
        /// <returns>An instance of class <see cref="HexagonLandXMLSurveyTPSCalibrationChipWindow"/>,
        /// or null if none exists.</returns>
        private HexagonLandXMLSurveyTPSCalibrationChipWindow GetOrCreateChipWindow(IChipWindow chipWindow)
        {
            var chipWindowV19 = this.GetChipWindow(chipWindow);
            if (chipWindowV19 == null)
            {
                // first time we encounter this chip window: serialize it now
                chipWindowV19 = this.CreateChipWindow(chipWindow);

                // add it to the list for usage, because it may be referenced later
                this.chipWindows.Add(chipWindow, chipWindowV19);
            }

            return chipWindowV19;
        }

        /// <summary>
        /// Retrieves a V1.9 image for the specified feature repository image.
        /// If there is no such image, it will create one.
        /// </summary>
        /// <param name="image">The feature repository image.</param>
        /// <returns>An instance of class <see cref="HexagonLandXMLSurveyInstrumentSetupTPSImage"/>,
        /// or null if none exists.</returns>
        private HexagonLandXMLSurveyInstrumentSetupTPSImage GetOrCreateImage(IImage image)
        {
            // The same image instance is returned on every call, so it is serialized only once
            // wherever it is referenced.
            var imageV19 = this.GetImage(image);
            // Cache misses create a new serialized image.
            if (imageV19 == null)
            {
                // first time we encounter this image: serialize it now
                imageV19 = this.CreateImage(image);

                // add it to the list for usage, because it may be referenced later
                this.images.TryAdd(image, imageV19);
            }

            // TryAdd keeps the entry that is already present if the key was added in the meantime,
            // where Add in the sibling methods would not.
            return imageV19;
        }

        /// <summary>
        /// Retrieves a V1.9 interior orientation for the specified feature repository interior orientation.
        /// If there is no such interior orientation, it will create one.
        /// </summary>
        /// <param name="interiorOrientation">The feature repository interior orientation.</param>
        /// <returns>An instance of class <see cref="HexagonLandXMLSurveyTPSCalibrationInteriorOrientation"/>,
        /// or null if none exists.</returns>
        private HexagonLandXMLSurveyTPSCalibrationInteriorOrientation GetOrCreateInteriorOrientation(IInteriorOrientation interiorOrientation)
        {
            // Cached orientations are shared, so the calibration block lists each one once.
            var interiorOrientationV19 = this.GetInteriorOrientation(interiorOrientation);
            if (interiorOrientationV19 == null)
            {
                // first time we encounter this interior orientation: serialize it now
                interiorOrientationV19 = this.CreateInteriorOrientation(interiorOrientation);

                // add it to the list for usage, because it may be referenced later
                this.interiorOrientations.Add(interiorOrientation, interiorOrientationV19);
            }

            return interiorOrientationV19;
        }

        /// <summary>
        /// Retrieves a V1.9 panorama image for the specified feature repository panorama.
        /// If there is no such panorama, it will create one.
        /// </summary>
        /// <param name="panorama">The feature repository panorama.</param>
        /// <returns>An instance of class <see cref="HexagonLandXMLSurveyInstrumentSetupPanoramaImage"/>,
        /// or null if none exists.</returns>
        private HexagonLandXMLSurveyInstrumentSetupPanoramaImage GetOrCreatePanorama(IPanorama panorama)
        {
            // Panoramas follow the same cache-then-create pattern as images, so each one is
            // written a single time.
            var panoramaV19 = this.GetPanorama(panorama);
            if (panoramaV19 == null)
            {
                // first time we encounter this panorama: serialize it now
                panoramaV19 = this.CreatePanorama(panorama);

                // add it to the list for usage, because it may be referenced later
                this.panoramas.Add(panorama, panoramaV19);
            }

            return panoramaV19;
        }

        /// <summary>
        /// Retrieves a V1.9 panorama for the specified feature repository panorama.
        /// </summary>
        /// <param name="panorama">The feature repository panorama.</param>
        /// <returns>An instance of class <see cref="HexagonLandXMLSurveyInstrumentSetupPanoramaImage"/>,
        /// or null if none exists.</returns>
        private HexagonLandXMLSurveyInstrumentSetupPanoramaImage GetPanorama(IPanorama panorama)
        {
            HexagonLandXMLSurveyInstrumentSetupPanoramaImage panoramaV19;

            return panorama == null || !this.panoramas.TryGetValue(panorama, out panoramaV19) ? null : panoramaV19;
        }

        /// <summary>
        /// Creates a <see cref="HexagonLandXMLAlignments"/> instance which represents all road alignments in the feature repository.
        /// </summary>
        /// <returns>An instance of class <see cref="HexagonLandXMLAlignments"/>, or null, if the feature repository has no road alignments.</returns>
#if OTHER_DOMAIN_VERSION // CreateAlignments inner guard left no return
        private HexagonLandXMLAlignments CreateAlignments()
        {
            // Alignments that belong to a road group are excluded here. They are exported through
            // the road overload, which keeps an alignment from appearing in both groups.
#if OTHER_DOMAIN_VERSION // IPersistenceCatalog.GetFirstGroupMemberFeature
            return this.CreateHexagonAlignments(this.GetFilteredAlignments().Where(alignment => this.DataContext.Catalog.GetFirstGroupMemberFeature<IRoad>(alignment) == null));
#endif
        }
#endif

        /// <summary>
        /// Creates an instance of <see cref="HexagonLandXMLAlignmentsAlignment"/>.
        /// </summary>
        /// <param name="feature">The alignment.</param>
        /// <returns>The hexagon alignment.</returns>
        private HexagonLandXMLAlignmentsAlignment CreateHexagonAlignment(IAlignment feature)
        {
            // The alignment is recorded as processed before its element is built, so the record
            // exists even if building the element fails.
            this.processedHexagonAlignments.Add(feature);

            var result = new HexagonLandXMLAlignmentsAlignment
                         {
#if OTHER_DOMAIN_VERSION // LandXml12FileExport.GetOrAddAlignmentName stands nowhere built
                             name = this.GetOrAddAlignmentName(feature)
#endif
                         };

            // This stays null when the feature has no style, which leaves the display attributes
            // out.
            result.DisplayAttributes = this.CreateHexagonDisplayAttributes(feature);

            return result;
        }

        /// <summary>
        /// Creates an instance of <see cref="HexagonLandXMLAlignments"/>.
        /// </summary>
        /// <param name="alignments">The list of alignments to map.</param>
        /// <returns>The <see cref="HexagonLandXMLAlignments"/> group.</returns>
        private HexagonLandXMLAlignments CreateHexagonAlignments(IEnumerable<IAlignment> alignments)
        {
            // No standalone alignments means no group element at all, rather than an empty one.
            if (alignments == null || !alignments.Any())
            {
                return null;
            }

            // Road names already handed out are collected so that the standalone group does not
            // reuse one. Roads must therefore be named before this runs.
            HashSet<string> existingNames = this.RoadNames.Values.ToHashSet();

            // If the project name is already taken by a road, a number is appended to make it
            // distinct.
            return new HexagonLandXMLAlignments
                   {
#if OTHER_DOMAIN_VERSION // LandXmlFileExport.GetProjectName stands nowhere built
                       name = NumberedNameBuilder.AppendNumberIfNameExits(this.GetProjectName(this.DataContext.Catalog), existingNames),
#endif
                       Alignment = alignments.Select(this.CreateHexagonAlignment)
                                             .ToArray()
                   };
        }

        /// <summary>
        /// Creates a <see cref="HexagonLandXMLAlignments"/> instance which represents the specified <see cref="IRoad"/> feature.
        /// </summary>
        /// <param name="road">The road feature to map.</param>
        /// <returns>An instance of class <see cref="HexagonLandXMLAlignments"/>, or null, if no roadway alignments could be exported from the specified road feature.</returns>
        private HexagonLandXMLAlignments CreateHexagonAlignments(IRoad road)
        {
            if (road == null)
            {
                return null;
            }

            // The road supplies both its alignments and its template elements. The template
            // becomes the string line layers below.
            this.GetExportableObjects(road, out EntitySet<IAlignment> alignments, out List<IRoadElement> roadTemplate);

            // A road without exportable alignments produces no group.
            if (alignments.Count == 0)
            {
                return null;
            }

            // The road name comes from the shared name registry, which the standalone group later
            // checks against.
            var result = new HexagonLandXMLAlignments
                         {
                             name = this.GetOrAddRoadName(road),
                             Alignment = alignments.Select(this.CreateHexagonAlignment)
                                                   .ToArray()
                         };

            var layers = new List<HexagonLandXMLAlignmentsRRStringLineLayer>();
            foreach (IRoadElement roadElement in roadTemplate)
            {
                // Template elements that yield no layer are skipped rather than written as empty
                // entries.
                layers.AddIfNotNull(this.CreateHexagonRoadRunnerStringlineLayer(roadElement));
            }

            // The layer array is only set when at least one layer exists, so the element is
            // otherwise omitted.
            if (layers.Count > 0)
            {
                result.RRStringLineLayers = layers.ToArray();
            }

            return result;
        }

        /// <summary>
        /// Builds color, line weight, line style and line width from the feature's style. Returns
        /// null when there is no feature or no style.
        /// </summary>
        private HexagonLandXMLAlignmentsAlignmentDisplayAttributes CreateHexagonDisplayAttributes(IFeature feature)
        {
            if (feature == null)
            {
                return null;
            }

#if OTHER_DOMAIN_VERSION // LandXml12FileExport.GetFeatureStyle stands nowhere built
            FeatureStyle style = this.GetFeatureStyle(feature);
#endif
#if OTHER_DOMAIN_VERSION // style guarded above
            if (style == null)
            {
                return null;
            }
#endif

            var result = new HexagonLandXMLAlignmentsAlignmentDisplayAttributes
                         {
#if OTHER_DOMAIN_VERSION // style guarded above
                             lineColor = this.CreateHexagonColorValue(style.StrokeColor)
#endif
                         };

#if OTHER_DOMAIN_VERSION // HeXml19FileExport.ToLineWeight
            result.LineWeight = this.ToLineWeight(style.StrokeThickness);
#endif
#if OTHER_DOMAIN_VERSION // style guarded above
            result.lineStyle = ToLineStyleType(style.StrokePattern);
#endif
            // Invariant formatting keeps a '.' decimal separator regardless of the machine
            // culture. A value such as 1.5 would otherwise become "1,5" under some cultures.
#if OTHER_DOMAIN_VERSION // style guarded above
            result.lineWidth = style.GetStrokeThickness7200Dpi().ToString(NumberFormatInfo.InvariantInfo);
#endif

            return result;
        }
    }
}

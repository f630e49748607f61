namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Data.LandXml.HeXml.V17;
    using Dom.Imaging;
    using Dom.Infrastructure;
    using Dom.Infrastructure.Road;
    using Extensions;
    using Utility;
    using Image = HeXml.V17.HexagonLandXMLSurveyInstrumentSetupTPSImage;
    using Panorama = HeXml.V17.HexagonLandXMLSurveyInstrumentSetupPanoramaImage;
    using Definition = HeXml.V17.HexagonLandXMLSurveyTPSCalibration;

    /// <summary>
    ///     Hexagon LandXML 1.7 export.
    /// </summary>
    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Creates the tps calibration.
        /// 
        /// Data dependencies:
        /// <footer>
        /// <p> chipWindows, interiorOrientations </p>
        /// <p> cameraCalibration </p>
        /// </footer> 
        /// </summary>
        /// <param name="instrumentDetailKey">The instrument detail key.</param>
        private Definition CreateTpsCalibration(string instrumentDetailKey)
        {
            // Without an instrument key there is no calibration block; callers get null and must
            // skip it.
            if (string.IsNullOrEmpty(instrumentDetailKey))
            {
                return null;
            }

            var calibration = new Definition
            {
                id = instrumentDetailKey
            };

            // Run this only after every camera, chip window and interior orientation has been
            // cached through the GetOrCreate methods. Anything cached later is missing from this
            // block. Each empty cache leaves its array property null rather than an empty array.
            if (chipWindows.Any())
            {
                calibration.ChipWindow = new HexagonLandXMLSurveyTPSCalibrationChipWindow[chipWindows.Count];
                for (var i = 0; i < chipWindows.Count; i++)
                {
                    // Array order follows the dictionary's enumeration order, so entries appear in
                    // the order they were added to the cache.
                    calibration.ChipWindow[i] = chipWindows.Values.ElementAt(i);
                }
            }

            if (interiorOrientations.Any())
            {
                calibration.InteriorOrientation =
                    new HexagonLandXMLSurveyTPSCalibrationInteriorOrientation[interiorOrientations.Count];
                for (var i = 0; i < interiorOrientations.Count; i++)
                {
                    calibration.InteriorOrientation[i] = interiorOrientations.Values.ElementAt(i);
                }
            }

            if (cameraCalibrations.Any())
            {
                calibration.CameraInfo = new HexagonLandXMLSurveyTPSCalibrationCameraInfo[cameraCalibrations.Count];
                for (var i = 0; i < cameraCalibrations.Count; i++)
                {
                    calibration.CameraInfo[i] = cameraCalibrations.Values.ElementAt(i);
                }
            }

            return calibration;
        }

        /// <summary>
        ///     Gets the camera calibration.
        /// </summary>
        /// <param name="cameraCalibration">The camera calibration.</param>
        private HexagonLandXMLSurveyTPSCalibrationCameraInfo GetCameraCalibration(
            Dom.Imaging.ICameraCalibration cameraCalibration)
        {
            // A null key is checked before the lookup because dictionary lookups throw on null
            // keys.
            return cameraCalibration != null && this.cameraCalibrations.TryGetValue(cameraCalibration, out var calibration) ? calibration : null;
        }

        /// <summary>
        ///     Gets the instrument chip window.
        /// </summary>
        /// <param name="chipWindow">The chip window.</param>
        private HexagonLandXMLSurveyTPSCalibrationChipWindow GetChipWindow(IChipWindow chipWindow)
        {
            return chipWindow != null && this.chipWindows.TryGetValue(chipWindow, out var window) ? window : null;
        }

        /// <summary>
        ///     Gets the image definition.
        /// </summary>
        /// <param name="image">The image.</param>
        private Image GetImage(Dom.Imaging.IImage image)
        {
            return image != null && this.images.TryGetValue(image, out var dimensions) ? dimensions : null;
        }

        /// <summary>
        ///     Gets the inner camera orientation.
        /// </summary>
        /// <param name="interiorOrientation">The inner camera orientation.</param>
        private HexagonLandXMLSurveyTPSCalibrationInteriorOrientation GetInteriorOrientation(
            Dom.Imaging.IInteriorOrientation interiorOrientation)
        {
            return interiorOrientation != null && this.interiorOrientations.TryGetValue(interiorOrientation, out var orientation) ? orientation : null;
        }

        /// <summary>
        ///     Gets or creates the camera definition.
        /// </summary>
        /// <param name="cameraCalibration">The camera calibration.</param>
        private HexagonLandXMLSurveyTPSCalibrationCameraInfo GetOrCreateCamerCalibration(
            Dom.Imaging.ICameraCalibration cameraCalibration)
        {
            var calibration = this.GetCameraCalibration(cameraCalibration);
            if (calibration == null)
            {
                calibration = this.CreateCameraCalibration(cameraCalibration);

                // Add throws if the key is already present, so the lookup above must be the only
                // path that creates an entry for this key.
                this.cameraCalibrations.Add(cameraCalibration, calibration);
            }
            return calibration;
        }

        /// <summary>
        ///     Gets or creates a new chip window instance.
        /// </summary>
        /// <param name="chipWindow">The chip window.</param>
        private HexagonLandXMLSurveyTPSCalibrationChipWindow GetOrCreateChipWindow(
            IChipWindow chipWindow)
        {
            var window = this.GetChipWindow(chipWindow);
            if (window == null)
            {
                window = this.CreateChipWindow(chipWindow);

                this.chipWindows.Add(chipWindow, window);
            }

            return window;
        }

        /// <summary>
        ///     Gets or creates the image definition.
        /// </summary>
        /// <param name="image">The image.</param>
        private Image GetOrCreateImage(Dom.Imaging.IImage image)
        {
            var hexagonImage = this.GetImage(image);
            if (hexagonImage == null)
            {
                hexagonImage = this.CreateImage(image);

                // Unlike the other caches, a duplicate key is ignored here instead of throwing.
                // The instance created in this call is still returned, even if it was not stored.
                _ = this.images.TryAdd(image, hexagonImage);
            }

            return hexagonImage;
        }

        /// <summary>
        ///     Gets or creates the interior camera orientation.
        /// </summary>
        /// <param name="interiorOrientation">The interior camera orientation.</param>
        private HexagonLandXMLSurveyTPSCalibrationInteriorOrientation GetOrCreateInteriorOrientation(
            Dom.Imaging.IInteriorOrientation interiorOrientation)
        {
            var orientation = this.GetInteriorOrientation(interiorOrientation);
            if (orientation == null)
            {
                orientation = this.CreateInteriorOrientation(interiorOrientation);

                this.interiorOrientations.Add(interiorOrientation, orientation);
            }
            return orientation;
        }

        /// <summary>
        ///     Gets or creates the panorama data.
        /// </summary>
        /// <param name="panorama">The panorama.</param>
        private Panorama GetOrCreatePanorama(Dom.Imaging.IPanorama panorama)
        {
            var hexagonPanorama = this.GetPanorama(panorama);
            if (hexagonPanorama == null)
            {
                hexagonPanorama = this.CreatePanorama(panorama);

                this.panoramas.Add(panorama, hexagonPanorama);
            }

            return hexagonPanorama;
        }

        /// <summary>
        ///     Gets the panorama data.
        /// </summary>
        /// <param name="panorama">The panorama.</param>
        private Panorama GetPanorama(Dom.Imaging.IPanorama panorama)
        {
            return panorama != null && this.panoramas.TryGetValue(panorama, out var targetPanorama) ? targetPanorama : null;
        }

        #region alignments

        /// <summary>
        /// Creates the alignments.
        /// </summary>
#if OTHER_DOMAIN_VERSION // whole CreateAlignments(): its result needs statements guarded for missing domain members
        private HexagonLandXMLAlignments CreateAlignments()
        {
            // Only alignments that belong to no road go into the standalone block. Road alignments
            // are exported with their road.
#if OTHER_DOMAIN_VERSION // IAlignment.RoadID stands in no part
            return this.CreateHexagonAlignments(GetFilteredAlignments().Where(x => x.RoadID == null));
#endif
        }
#endif

        /// <summary>
        ///     Creates single Alignment.
        /// </summary>
        /// <param name="feature">The feature.</param>
        private HexagonLandXMLAlignmentsAlignment CreateHexagonAlignment(IAlignment feature)
        {
            // The feature is marked as processed before its name is resolved. Because this runs
            // inside a lazy Select, the mark is only set when the sequence is materialised by
            // ToArray.
            this.processedHexagonAlignments.Add(feature);

            var alignment = new HexagonLandXMLAlignmentsAlignment
            {
#if OTHER_DOMAIN_VERSION // needs GetOrAddAlignmentName (base item still guarded or missing in LandXmlFile* / LandXmlValueExtensions)
                name = this.GetOrAddAlignmentName(feature)
#endif
            };
            alignment.DisplayAttributes = this.CreateHexagonDisplayAttributes(feature);
            return alignment;
        }

        /// <summary>
        ///     Creates the complete Alignments.
        /// </summary>
        private HexagonLandXMLAlignments CreateHexagonAlignments(IEnumerable<IAlignment> alignments)
        {
            // Any() is called on the sequence and then it is enumerated again below, so a lazy
            // source runs twice.
            if (alignments == null || !alignments.Any())
            {
                return null;
            }

            // The block's name is the project name, made unique against the road names already
            // handed out. If the project name matches a road name, a number is appended.
            var nameOfAllAlignments = RoadNames.Values.ToHashSet();
            var alignmentsList = new HexagonLandXMLAlignments
            {
#if OTHER_DOMAIN_VERSION // needs GetProjectName (base item still guarded or missing in LandXmlFile* / LandXmlValueExtensions)
                name = GetProjectName(this.DataContext.Catalog).AppendNumberIfNameExits(nameOfAllAlignments),
#endif
                Alignment = alignments.Select(this.CreateHexagonAlignment).ToArray()
            };
            return alignmentsList;
        }

        /// <summary>
        ///     Creates the complete Alignments for road feature
        /// </summary>
        private HexagonLandXMLAlignments CreateHexagonAlignments(IRoad road)
        {
            if (road is null)
            {
                return null;
            }

            // A road with road elements but no alignments exports nothing, so its string-line
            // layers are dropped too.
            GetExportableObjects(road, out var alignments, out var roadElements);

            if (alignments.Count == 0)
            {
                return null;
            }

            var alignmentList = new HexagonLandXMLAlignments();
            alignmentList.name = this.GetOrAddRoadName(road);
            alignmentList.Alignment = alignments.Select(this.CreateHexagonAlignment).ToArray();
            // Elements that produce no string-line layer are left out, and RoadRunners stays null
            // when none remain.
            List<HexagonLandXMLAlignmentsRRStringLineLayer> roadRunners = new();
            foreach (var element in roadElements)
            {
                roadRunners.AddIfNotNull(this.CreateHexagonRoadRunnerStringlineLayer(element));
            }

            if (roadRunners.Count > 0)
            {
                alignmentList.RoadRunners = roadRunners.ToArray();
            }

            return alignmentList;
        }

        /// <summary>
        ///     Creates AlignmentDisplayAttributes.
        /// </summary>
        private HexagonLandXMLAlignmentsAlignmentDisplayAttributes CreateHexagonDisplayAttributes(Dom.Features.IFeature feature)
        {
            if (feature == null)
            {
                return null;
            }

#if OTHER_DOMAIN_VERSION // needs GetFeatureStyle (base item still guarded or missing in LandXmlFile* / LandXmlValueExtensions)
            var featureStyle = this.GetFeatureStyle(feature);
#endif
            // A feature without a style gets no display attributes, and the alignment is written
            // without styling.
#if OTHER_DOMAIN_VERSION // needs featureStyle (guarded above)
            if (featureStyle == null)
            {
                return null;
            }
#endif

            var attributes = new HexagonLandXMLAlignmentsAlignmentDisplayAttributes();
#if OTHER_DOMAIN_VERSION // needs FormatColor (guarded above)
            attributes.lineColor = FormatColor(feature);
#endif
#if OTHER_DOMAIN_VERSION // HexagonLandXMLAlignmentsAlignmentDisplayAttributes.SetScale: a HeXML element of another schema generation
            attributes.SetScale(Conversion.ToString(featureStyle.LineScale));
#endif
#if OTHER_DOMAIN_VERSION // needs featureStyle (guarded above)
            attributes.lineStyle = ToLineStyleType(featureStyle.Dashing);
#endif
            // The width uses the invariant culture so the XML always has a '.' decimal separator
            // whatever the machine's locale; 1.5 is written as "1.5", never "1,5".
#if OTHER_DOMAIN_VERSION // needs featureStyle (guarded above)
            attributes.lineWidth = featureStyle.LineWidth.ToString(CultureInfo.InvariantCulture);
#endif

            return attributes;
        }

        #endregion
    }
}

using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Utility.Collections;
using NLog;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    // ReSharper disable once InconsistentNaming
    internal sealed partial class HeXml16FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Registers cameras, interior orientations and chip windows in the shared lookups, which
        /// ProcessImage later resolves by id. Calibrations must therefore be processed before the
        /// images that refer to them.
        /// </summary>
        private void ProcessHexagonTpsCalibration(HexagonLandXMLSurveyTPSCalibration hexagonTpsCalibration)
        {
            if (hexagonTpsCalibration.CameraInfo != null)
            {
                for (int index = 0; index < hexagonTpsCalibration.CameraInfo.Length; index++)
                {
                    HexagonLandXMLSurveyTPSCalibrationCameraInfo hexagonCamerInfo = hexagonTpsCalibration.CameraInfo[index];
                    GetOrCreateCamerCalibration(hexagonCamerInfo);
                }
            }

            if (hexagonTpsCalibration.InteriorOrientation != null)
            {
                HexagonLandXMLSurveyTPSCalibrationInteriorOrientation[] hexagonInteriorOrientations = hexagonTpsCalibration.InteriorOrientation;
                for (int index = 0; index < hexagonInteriorOrientations.Length; index++)
                {
                    HexagonLandXMLSurveyTPSCalibrationInteriorOrientation hexagonInteriorOrientation = hexagonInteriorOrientations[index];
                    GetOrCreateInteriorOrientation(hexagonInteriorOrientation);
                }
            }

            if (hexagonTpsCalibration.ChipWindow != null)
            {
                HexagonLandXMLSurveyTPSCalibrationChipWindow[] hexagonChipWindows = hexagonTpsCalibration.ChipWindow;
                for (int index = 0; index < hexagonChipWindows.Length; index++)
                {
                    HexagonLandXMLSurveyTPSCalibrationChipWindow hexagonChipWindow = hexagonChipWindows[index];
                    GetOrCreateChipWindow(hexagonChipWindow);
                }
            }
        }

        private void ProcessImage(TPSImage hexagonTpsImage, ref Image image)
        {
            if (!string.IsNullOrEmpty(hexagonTpsImage.InteriorOrientationId))
            {
                image.InteriorOrientation = GetInteriorOrientation(hexagonTpsImage.InteriorOrientationId);
                // The camera calibration hangs off the interior orientation, so it is skipped
                // whenever that orientation id does not resolve.
                if (image.InteriorOrientation != null && !string.IsNullOrEmpty(hexagonTpsImage.CameraCalib))
                {
#if OTHER_DOMAIN_VERSION
                    image.InteriorOrientation.CalibrationGroup = GetCameraCalibration(hexagonTpsImage.CameraCalib);
#endif
                    // An exterior orientation is only set on a calibration group that has none
                    // yet, so when several images share a camera calibration, the first image that
                    // carries one supplies it.
#if OTHER_DOMAIN_VERSION
                    if (image.InteriorOrientation.CalibrationGroup != null && hexagonTpsImage.ExteriorOrientation != null
                        && image.InteriorOrientation.CalibrationGroup.ExteriorOrientation == null)
                    {
                        image.InteriorOrientation.CalibrationGroup.ExteriorOrientation =
                            CreateExteriorOrientation(hexagonTpsImage.ExteriorOrientation);
                    }
#endif
                }
            }

            if (!string.IsNullOrEmpty(hexagonTpsImage.chipWindow1ID))
            {
                image.ChipWindow = GetChipWindow(hexagonTpsImage.chipWindow1ID);
            }

            // The orientation is read only when an inclination length is present, and it is
            // converted even if it is empty.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            if (!string.IsNullOrEmpty(hexagonTpsImage.InclinationLength))
            {
                Inclination inclination = new Inclination();
#if OTHER_DOMAIN_VERSION
                inclination.Angle = hexagonTpsImage.InclinationLength.ToRawAngle(AngularUnit);
#endif
#if OTHER_DOMAIN_VERSION
                inclination.Orientation = hexagonTpsImage.InclinationOrientation.ToRawAngle(AngularUnit);
#endif
                image.Inclination = inclination;
            }
#endif

            // Values that are not integers are ignored, so the image keeps its previous value.
            if (!string.IsNullOrEmpty(hexagonTpsImage.StationInstrumentOnPt)
                && int.TryParse(hexagonTpsImage.StationInstrumentOnPt, out int stationInstrumentOnPoint))
            {
#if OTHER_DOMAIN_VERSION
                image.StationInstrumentOnPoint = stationInstrumentOnPoint;
#endif
            }

            if (!string.IsNullOrEmpty(hexagonTpsImage.Resolution)
                && int.TryParse(hexagonTpsImage.Resolution, out int resolution))
            {
#if OTHER_DOMAIN_VERSION
                image.CameraResolution = resolution;
#endif
            }

            // The Specified flags tell an angle that is absent apart from a real zero, which would
            // otherwise convert to a zero angle.
            if (hexagonTpsImage.horizDirectionSpecified)
            {
                image.HorizontalAngle = hexagonTpsImage.horizDirection.ToAngle(AngularUnit);
            }

            if (hexagonTpsImage.zenithAngleSpecified)
            {
                image.VerticalAngle = hexagonTpsImage.zenithAngle.ToAngle(AngularUnit);
            }

            // The cast fails if Item holds some other element type; a missing reference ends
            // processing with no file registered.
            DocFileRef docFile = (DocFileRef)hexagonTpsImage.DocFileRef;
            if (docFile == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(docFile.name))
            {
#if OTHER_DOMAIN_VERSION
                image.OriginalFileName = docFile.name;
#endif
            }

            string extension = "jpg";
            if (!string.IsNullOrEmpty(docFile.fileType))
            {
                extension = docFile.fileType;
            }

            string directory = string.Empty;
            if (!string.IsNullOrEmpty(docFile.location))
            {
                directory = docFile.location;
            }

            // A name that already has an extension is used as is; otherwise the file type is
            // appended, with "jpg" when none is given. For example, name "IMG1" with no file type
            // becomes "IMG1.jpg" under FilePath and location.
            string imageFilePath = System.IO.Path.Combine(FilePath, directory,
                System.IO.Path.HasExtension(image.Name)
                    ? image.Name
                    : string.Format(CultureInfo.InvariantCulture, "{0}.{1}", image.Name, extension));
            // The combined path can climb out of FilePath through ".." segments or a rooted
            // location; such images are left unregistered rather than pointing outside the import
            // folder.
            if (!IsInsideFolder(FilePath, imageFilePath))
            {
                return;
            }

            // TryAdd keeps the first path for a given image name; later images with the same name
            // do not replace it.
            ImageFileNames.TryAdd(image.Name, imageFilePath);
        }

        /// <summary>
        /// Both paths are made absolute and compared case-insensitively. A trailing separator is
        /// forced onto the base so a sibling such as "C:\data2" does not pass as inside "C:\data".
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            // An empty folder means the current working directory, so relative image paths are
            // checked against it.
            string baseFullPath = System.IO.Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if (!baseFullPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString(), System.StringComparison.Ordinal))
            {
                baseFullPath += System.IO.Path.DirectorySeparatorChar;
            }

            string fullPath = System.IO.Path.GetFullPath(path);
            return fullPath.StartsWith(baseFullPath, System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Collects the 3D point-list ids of all string-line layers in every alignment. An empty
        /// set comes back when no extended document was read.
        /// </summary>
        protected override StringIdSet GetCenterlineDefinition()
        {
            StringIdSet centerlineDefinition = new StringIdSet();
            HexagonLandXMLAlignments[] hexalc;
            if (rawHexagonLandXml != null)
            {
                hexalc = rawHexagonLandXml.Alignments;
            }
            else
            {
                hexalc = null;
            }

            if (hexalc != null)
            {
                HexagonLandXMLAlignments[] hexagonAlignments = hexalc;
                for (int index = 0; index < hexagonAlignments.Length; index++)
                {
                    HexagonLandXMLAlignments hexagonAlignment = hexagonAlignments[index];
                    if (hexagonAlignment.RRStringLineLayers != null)
                    {
                        HexagonLandXMLAlignmentsRRStringLineLayer[] hexagonLayers =
                            (HexagonLandXMLAlignmentsRRStringLineLayer[])hexagonAlignment.RRStringLineLayers;
                        for (int i = 0; i < hexagonLayers.Length; i++)
                        {
                            HexagonLandXMLAlignmentsRRStringLineLayer hexagonLayer = hexagonLayers[i];
                            if (!string.IsNullOrEmpty(hexagonLayer.pntlist3D))
                            {
                                centerlineDefinition.Add(hexagonLayer.pntlist3D);
                            }
                        }
                    }
                }
            }

            return centerlineDefinition;
        }

        /// <summary>
        /// One FeatureStyle instance is shared by all given features, so a later change to one
        /// feature's style shows on all of them. An unparsable colour or width leaves that property
        /// at its default.
        /// </summary>
        private static void ProcessStyle(IEnumerable<FeatureEntity> features, object displayAttributes)
        {
            HexagonLandXMLAlignmentsAlignmentDisplayAttributes attributes =
                (HexagonLandXMLAlignmentsAlignmentDisplayAttributes)displayAttributes;
            FeatureStyle featureStyle = new FeatureStyle();
            if (!string.IsNullOrEmpty(attributes.lineColor) && Conversion.TryParseColor(attributes.lineColor, out Alrinor.Sprout.Media.Color alrinorColor))
            {
                featureStyle.StrokeColor = alrinorColor;
            }

            featureStyle.StrokePattern = ToStrokePattern(attributes.lineStyle);

            if (!string.IsNullOrEmpty(attributes.lineWidth) && int.TryParse(attributes.lineWidth, out int lineWidth))
            {
                // The width from the file is passed on as a 7200-dpi thickness.
                featureStyle.SetStrokeThickness7200Dpi(lineWidth);
            }

            foreach (FeatureEntity feature in features)
            {
                feature.Style = featureStyle;
            }
        }

        private void ProcessCrossSections(HexagonLandXMLAlignmentsAlignmentCrossSect[] crossSect,
        IFacilityPart facilityPart)
        {
            if (facilityPart is Road road)
            {
                ProcessCrossSections(crossSect, road);
            }
        }

        private void ProcessCrossSections(HexagonLandXMLAlignmentsAlignmentCrossSect[] hexagonCrossSections,
            Road road)
        {
            CrossSection previousCrossSection = null;
            for (int c = 0; c < hexagonCrossSections.Length; c++)
            {
                var hexagonCrossSection = hexagonCrossSections[c];

                // Sections are matched by name only; with duplicate names the first match on the
                // road wins.
                CrossSection crossSection = road.CrossSections.FirstOrDefault(acs => acs.Name == hexagonCrossSection.name) as CrossSection;
                if (crossSection != null)
                {
                    List<CrossSectionDetail> details = new List<CrossSectionDetail>();

                    HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf[] crossSectSurfs = (HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf[])hexagonCrossSection.CrossSectSurf;
                    for (int index = 0; crossSectSurfs != null && index < crossSectSurfs.Length; index++)
                    {
                        var crossSectSurf = crossSectSurfs[index];
                        // A component must match by name and also pass IsComponentMatch on its
                        // description; otherwise its vertex connection data is dropped.
#if OTHER_DOMAIN_VERSION
                        var component = crossSection.Components.FirstOrDefault(act => act.Name == crossSectSurf.name);
#endif
#if OTHER_DOMAIN_VERSION
                        if (component != null && IsComponentMatch(component, crossSectSurf.desc))
                        {
                            var rawInternalConnection = (HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections)crossSectSurf.Item;
                            if (rawInternalConnection != null)
                            {
                                details.Add(CreateCrossSectionDetail(crossSectSurf.name,
                                    new Dictionary<string, string>()
                                    {
                                        { Constants.LandXmlVertexInterpolate, rawInternalConnection.RRVertexInterpolate },
                                        { Constants.LandXmlVertexSkip, rawInternalConnection.RRVertexSkip },
                                        { Constants.LandXmlVertexType, rawInternalConnection.RRVertexType }
                                    }
                                ));
                            }
                        }
#endif
                    }

                    // Point connections are built between this section and the one before it in
                    // file order, so the order of the input array matters; the first section gets
                    // null as its predecessor.
                    CreateCrossSectionPointConnections(details, crossSection, previousCrossSection);
                }

                // This runs even when no matching cross-section was found, so a name with no match
                // resets the chain to null and the next section connects to nothing behind it.
                previousCrossSection = crossSection;
            }
        }
    }
}

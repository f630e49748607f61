using static Alrinor.Sprout.Math.Units.UnitExtensions;
namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Dom;
    using Alrinor.Sprout.Utility.Collections;
    using Math;
    using Media;
    using Model;
    using Utility;
    using Alrinor.Sprout.Data.LandXml.Properties;
    using LandXmlHex = HeXml.V18.HexagonLandXML;
    using LandXmlHexAlignments = HeXml.V18.HexagonLandXMLAlignments;
    using LandXmlHexAlignmentsAlignmentDisplayAttributes = HeXml.V18.HexagonLandXMLAlignmentsAlignmentDisplayAttributes;
    using LandXmlHexTPSCalibration = HeXml.V18.HexagonLandXMLSurveyTPSCalibration;
    using LandXmlHexTPSCalibrationCameraInfo = HeXml.V18.HexagonLandXMLSurveyTPSCalibrationCameraInfo;
    using LandXmlHexTPSCalibrationInteriorOrientation = HeXml.V18.HexagonLandXMLSurveyTPSCalibrationInteriorOrientation;
    using LandXmlHexInstrumentSetupPanoramaImage = HeXml.V18.HexagonLandXMLSurveyInstrumentSetupPanoramaImage;
    using LandXmlHexTPSImage = HeXml.V18.TPSImage;
    using LandXmlDocFileRef = V12.DocFileRef;

    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
#if OTHER_VERSION // another version of rawHexagonLandXml; the one built is in HeXml18FileImport.cs
        private readonly LandXmlHex rawHexagonLandXml;
#endif

        /// <summary>
        /// Resolves a TPS image in order: by id among existing images, then by the DocFileRef name,
        /// else creates it. Returns null when the id is empty, so images without an id are never
        /// imported.
        /// </summary>
        private Dom.Imaging.Image? GetOrCreateImage(LandXmlHexTPSImage hexagonTpsImage)
        {
            Dom.Imaging.Image? image;

            if (string.IsNullOrEmpty(hexagonTpsImage.id))
            {
                return null;
            }

            image = this.GetImage(hexagonTpsImage.id);

            if (image != null)
            {
                return image;
            }

            var docFileRef = hexagonTpsImage.DocFileRef;

            if (!string.IsNullOrEmpty(docFileRef?.name))
            {
                // A match by file name is not registered under the TPS id, so a later lookup by
                // the same id goes through the name path again and reprocesses the image.
                image = this.GetImage(docFileRef!.name);
            }

            if (image is null)
            {
                // Only an image found by name runs ProcessImage here; a newly created one is
                // returned as CreateImage built it.
                image = this.CreateImage(hexagonTpsImage);
                // AddChecked keys the new image by TPS id; the id lookup above already returned
                // early, so that key is not yet taken when this runs.
                this.Images.AddChecked(hexagonTpsImage.id, image);
                return image;
            }

            this.ProcessImage(hexagonTpsImage, ref image);
            return image;
        }

        /// <summary>
        /// Matches a referenced image by display name, not by dictionary key, then registers a new
        /// one under that name. An empty name yields null and creates nothing.
        /// </summary>
        private Dom.Imaging.Image? GetOrCreateImage(LandXmlDocFileRef hexagonImageReference)
        {
            if (string.IsNullOrEmpty(hexagonImageReference.name))
            {
                return null;
            }

            var image = this.GetReferencedImage(hexagonImageReference.name);

            if (image != null)
            {
                return image;
            }

            image = this.CreateImage(hexagonImageReference);

            this.Images.AddChecked(hexagonImageReference.name, image);

            return image;
        }

        /// <summary>
        /// Calibration parts are keyed by uniqueID and created once; entries without a uniqueID are
        /// skipped and return null.
        /// </summary>
        private Dom.Imaging.InteriorOrientation? GetOrCreateInteriorOrientation(
            LandXmlHexTPSCalibrationInteriorOrientation hexagonInteriorOrientation)
        {
            Dom.Imaging.InteriorOrientation? io;

            if (string.IsNullOrEmpty(hexagonInteriorOrientation.uniqueID))
            {
                return null;
            }

            io = this.GetInteriorOrientation(hexagonInteriorOrientation.uniqueID);

            if (io != null)
            {
                return io;
            }

            io = this.CreateInteriorOrientation(hexagonInteriorOrientation);

            this.InteriorOrientations.AddChecked(hexagonInteriorOrientation.uniqueID, io);

            return io;
        }

        private Dom.Imaging.Panorama? GetOrCreatePanorama(LandXmlHexInstrumentSetupPanoramaImage hexagonPanorama)
        {
            Dom.Imaging.Panorama? panorama;

            if (string.IsNullOrEmpty(hexagonPanorama.uniqueID))
            {
                return null;
            }

            panorama = this.GetPanorama(hexagonPanorama.uniqueID);

            if (panorama != null)
            {
                return panorama;
            }

            panorama = this.CreatePanorama(hexagonPanorama);

            this.Panoramas.AddChecked(hexagonPanorama.uniqueID, panorama);

            return panorama;
        }

        private Dom.Imaging.Panorama? GetPanorama(string hexagonPanoramaId)
        {
            if (string.IsNullOrEmpty(hexagonPanoramaId))
            {
                return null;
            }

            if (this.Panoramas.TryGetValue(hexagonPanoramaId, out var panorama))
            {
                return panorama;
            }

            return null;
        }

        private Dom.Imaging.Image? GetReferencedImage(string imageName)
        {
            if (string.IsNullOrEmpty(imageName))
            {
                return null;
            }

            // Linear scan with ordinal comparison; when several images share a name, the first in
            // dictionary enumeration order wins.
            return this.Images.Values.FirstOrDefault(image => string.Equals(image.Name, imageName));
        }

        /// <summary>
        /// Calibrations, interior orientations and chip windows are registered before images are
        /// processed, because ProcessImage only looks them up by reference and never creates them.
        /// </summary>
        private void ProcessHexagonTpsCalibration(LandXmlHexTPSCalibration hexagonTpsCalibration)
        {
            if (hexagonTpsCalibration.CameraInfo != null)
            {
                foreach (var cameraInfo in hexagonTpsCalibration.CameraInfo)
                {
                    this.GetOrCreateCamerCalibration(cameraInfo);
                }
            }

            if (hexagonTpsCalibration.InteriorOrientation != null)
            {
                foreach (var interiorOrientation in hexagonTpsCalibration.InteriorOrientation)
                {
                    this.GetOrCreateInteriorOrientation(interiorOrientation);
                }
            }

            if (hexagonTpsCalibration.ChipWindow != null)
            {
                foreach (var chipWindow in hexagonTpsCalibration.ChipWindow)
                {
                    this.GetOrCreateChipWindow(chipWindow);
                }
            }
        }

        /// <summary>
        /// The image is passed by ref but only its properties are set; the reference itself is
        /// never replaced.
        /// </summary>
        private void ProcessImage(LandXmlHexTPSImage hexagonTpsImage, ref Dom.Imaging.Image image)
        {
            if (!string.IsNullOrEmpty(hexagonTpsImage.ICRef))
            {
                // A non-empty ICRef with no matching interior orientation clears any existing one
                // to null.
                image.InteriorOrientation = this.GetInteriorOrientation(hexagonTpsImage.ICRef);

                if (image.InteriorOrientation != null && !string.IsNullOrEmpty(hexagonTpsImage.CameraCalib))
                {
                    ((Dom.Imaging.IInteriorOrientation)image.InteriorOrientation!).CameraCalibration =
                        (Dom.Imaging.ICameraCalibration)this.GetCameraCalibration(hexagonTpsImage.CameraCalib);

                    if (image.InteriorOrientation!.CameraCalibration != null &&
                        hexagonTpsImage.ExteriorOrientation != null)
                    {
                        // The first image that supplies an exterior orientation sets it on the
                        // shared calibration; images processed later never overwrite it.
                        if (image.InteriorOrientation!.CameraCalibration!.ExteriorOrientation == null)
                        {
                            image.InteriorOrientation!.CameraCalibration!.ExteriorOrientation =
                                this.CreateExteriorOrientation(hexagonTpsImage.ExteriorOrientation);
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(hexagonTpsImage.MatchPointsRef))
            {
                image.ChipWindow = this.GetChipWindow(hexagonTpsImage.MatchPointsRef);
            }

            // Tilt is set only when both components are present, so a half-specified inclination
            // leaves the previous value in place.
            if (!double.IsNaN(hexagonTpsImage.InclinationCross) &&
                !double.IsNaN(hexagonTpsImage.InclinationLength))
            {
                image.Inclination = new Dom.Inclination
                {
#if OTHER_DOMAIN_VERSION
                    CrossSlope = hexagonTpsImage.InclinationCross.ToRawAngle(AngularUnit),
                    DownSlope = hexagonTpsImage.InclinationLength.ToRawAngle(AngularUnit)
#endif
                };
            }

            // Unparseable or missing dimensions are ignored and the current values are kept. The
            // same value variable is then reused for the width.
            if (hexagonTpsImage.Height != null && int.TryParse(hexagonTpsImage.Height, out int value))
            {
                image.Height = value;
            }

            if (hexagonTpsImage.Width != null && int.TryParse(hexagonTpsImage.Width, out value))
            {
                image.Width = value;
            }

            if (hexagonTpsImage.AspectSpecified)
            {
#if OTHER_DOMAIN_VERSION
                image.Aspect = hexagonTpsImage.Aspect.ToRawAngle(AngularUnit);
#endif
            }

            if (hexagonTpsImage.TiltSpecified)
            {
#if OTHER_DOMAIN_VERSION
                image.Tilt = hexagonTpsImage.Tilt.ToRawAngle(AngularUnit);
#endif
            }

            var docFileRef = hexagonTpsImage.DocFileRef;

            if (docFileRef == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(docFileRef.name))
            {
                image.Name = docFileRef.name;
            }

            // Falls back to the default image extension when the reference gives no format.
            // fileFormat is appended as is, so it must carry its own dot if one is expected.
            string fileFormat = Resources.ImageFileExtension;

            if (!string.IsNullOrEmpty(docFileRef.fileFormat))
            {
                fileFormat = docFileRef.fileFormat;
            }

            string location = string.Empty;

            if (!string.IsNullOrEmpty(docFileRef.location))
            {
                location = docFileRef.location;
            }

            // A name that already has an extension is used unchanged; otherwise the format is
            // appended, e.g. "IMG01" with ".jpg" gives "IMG01.jpg", joined to location relative to
            // the imported file's path.
            var fileName = GetImageFileFullName(
                this.FilePath,
                location,
                Path.HasExtension(image.Name) ? image.Name : $"{image.Name}{string.Empty}{fileFormat}");
            // TryAdd keeps the first path recorded for a name; later images with the same name do
            // not replace it.
            this.ImageFileNames.TryAdd(image.Name, fileName);
        }

        /// <summary>
        /// Collects the distinct centre-line names referenced by alignment string-line layers.
        /// Returns an empty set when the file had no alignments, never null.
        /// </summary>
        protected override StringIdSet GetCenterlineDefinition()
        {
            var rawHexagonAlignments = new StringIdSet();
            var hexagonAlignments = rawHexagonAlignments;

            var hexAlignmentsArray = this.rawHexagonLandXml?.Alignments;

            if (hexAlignmentsArray == null)
            {
                return hexagonAlignments;
            }

            foreach (var hexagonModelSpaceHorizontalAlignment in hexAlignmentsArray)
            {
                if (hexagonModelSpaceHorizontalAlignment.RRStringLineLayers == null)
                {
                    continue;
                }

                foreach (var hexagonDisplayAttribute
                         in hexagonModelSpaceHorizontalAlignment.RRStringLineLayers)
                {
                    // Layers without a centre line are skipped so that empty names never enter the
                    // set.
                    if (string.IsNullOrEmpty(hexagonDisplayAttribute.centreLine))
                    {
                        continue;
                    }

                    hexagonAlignments.Add(hexagonDisplayAttribute.centreLine);
                }
            }

            return hexagonAlignments;
        }

        /// <summary>
        /// Processes the style.
        /// </summary>
        private static void ProcessStyle(
            IEnumerable<Dom.Features.FeatureEntity> features,
            object displayAttributes)
        {
            // The cast throws for any other attribute type; callers must pass the hexagon
            // alignment display attributes.
            var displayAttributesCast = (LandXmlHexAlignmentsAlignmentDisplayAttributes)displayAttributes;

            // Lazy creates a style only when at least one attribute applies, so features without
            // styling keep their current style.
            var lazyStyle = new Lazy<Dom.Features.FeatureStyle>(() => new Dom.Features.FeatureStyle());

            if (!string.IsNullOrEmpty(displayAttributesCast.lineColor) &&
                Conversion.TryParseColor(displayAttributesCast.lineColor, out Color color))
            {
                lazyStyle.Value.StrokeColor = color;
            }

            // The None line style is treated as no pattern and does not create a style on its own.
            if (displayAttributesCast.lineStyle != HeXml.V18.LineStyleType.None)
            {
                lazyStyle.Value.StrokePattern =
                    ToStrokePattern(displayAttributesCast.lineStyle);
            }

            if (!string.IsNullOrEmpty(displayAttributesCast.lineWidth) &&
                int.TryParse(displayAttributesCast.lineWidth, out int value))
            {
                // The width is passed to the 7200 dpi setter as parsed, with no unit conversion
                // here.
                lazyStyle.Value.SetStrokeThickness7200Dpi(value);
            }

            // Nothing is assigned when no attribute produced a style or the resulting style is
            // invalid.
            if (!lazyStyle.IsValueCreated || !lazyStyle.Value.IsValid)
            {
                return;
            }

            foreach (var feature in features)
            {
                // Every feature receives the same style instance, so a later change to one
                // feature's style affects all of them.
                feature.Style = lazyStyle.Value;
            }
        }
    }
}

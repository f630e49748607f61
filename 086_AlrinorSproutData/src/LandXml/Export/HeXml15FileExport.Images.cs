using static Alrinor.Sprout.Math.Units.UnitExtensions;
namespace Alrinor.Sprout.Data.LandXml.Export
{
    using Alrinor.Sprout.Data.LandXml.HeXml.V15;
    using Alrinor.Sprout.Data.LandXml.V12;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Persistence.Contracts;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;


    internal sealed partial class HeXml15FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Returns null, not an empty dictionary, when the cache holds no images; callers must
        /// handle both.
        /// </summary>
        private Dictionary<IMetadataProvider, IList<Image>> CreateImages(ICatalogOperationUnit workUnit)
        {
            if (this.QueryCache.Images.Count > 0)
            {
                // Owners are matched by entity id rather than by reference, so different instances
                // of the same entity share one list.
                var result = new Dictionary<IMetadataProvider, IList<Image>>(EntityIdComparer<IMetadataProvider>.Instance);
                
                var path = System.IO.Path.Combine(this.Path, "images");

                foreach (var image in this.DataContext.GetFiltered(this.QueryCache.Images))
                {
                    // The images folder is created only when at least one filtered image exists,
                    // beside the export path.
                    var directory = new DirectoryInfo(path);

                    if (!directory.Exists)
                    {
                        directory.Create();
                    }

                    // One image can belong to several owners and is then listed under each of
                    // them.
                    foreach (var owner in image.Owners())
                    {
                        if (!result.TryGetValue(owner, out var images))
                        {
                            images = new List<Image>();
                        }

                        images.Add(image);

                        // Writing the list back is needed because a newly created list is not yet
                        // in the dictionary.
                        result.AddOrUpdate(owner, images);
                    }

                    var fileName = image.Name;

                    // Names without an extension get ".png" appended, e.g. "Tile3" becomes
                    // "Tile3.png"; a name that already has any extension is used unchanged.
                    if (!System.IO.Path.HasExtension(image.Name))
                    {
                        fileName = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", image.Name, "png");
                    }

                    var filePath = System.IO.Path.Combine(path, fileName);

                    // An existing file with the same name is never overwritten, so two images
                    // whose names resolve to the same file share the first one written.
                    if (!File.Exists(filePath))
                    {
                        // The file is written only when the image itself or one of its owners is
                        // part of the filtered export, yet the image is still recorded under its
                        // owners above regardless.
                        if (this.DataContext.IsIncluded(image) || image.Owners().Any(this.DataContext.IsIncluded))
                        {
                            image.SaveImage(workUnit, this.DataContext.TransformationSetProvider, filePath);
                        }
                    }
                }

                return result;
            }

            return null;
        }

        /// <summary>
        /// Each call issues a new unique id, so callers go through GetOrCreateInteriorOrientation
        /// to keep one element per source object.
        /// </summary>
        private HexagonLandXMLSurveyTPSCalibrationInteriorOrientation CreateInteriorOrientation(IInteriorOrientation interiorOrientation)
        {
            var interiorOrientationResult = new HexagonLandXMLSurveyTPSCalibrationInteriorOrientation()
            {
                uniqueID = this.GetUniqueId(),
            };

            var principalPoint = interiorOrientation.PrincipalPoint;

            // A partially NaN point still skips both coordinates; each coordinate is written only
            // when the point is fully defined.
            if (!principalPoint.IsPartialNaN)
            {
                if (!double.IsNaN(interiorOrientation.PrincipalPoint.X))
                {
                    interiorOrientationResult.PrincipalPntX = interiorOrientation.PrincipalPoint.X;
                }

                if (!double.IsNaN(interiorOrientation.PrincipalPoint.Y))
                {
                    interiorOrientationResult.PrincipalPntY = interiorOrientation.PrincipalPoint.Y;
                }
            }

#if OTHER_DOMAIN_VERSION // IInteriorOrientation.CrossHairPosition
            var crossHairPos = interiorOrientation.CrossHairPosition;
#endif

#if OTHER_DOMAIN_VERSION // crossHairPos (guarded above)
            if (!crossHairPos.IsPartialNaN)
            {
                if (!double.IsNaN(interiorOrientation.CrossHairPosition.X))
                {
                    interiorOrientationResult.CrossHairPosX = interiorOrientation.CrossHairPosition.X;
                }

                if (!double.IsNaN(interiorOrientation.CrossHairPosition.Y))
                {
                    interiorOrientationResult.CrossHairPosY = interiorOrientation.CrossHairPosition.Y;
                }
            }
#endif

            // The focal length is converted to the export's linear unit; the principal point and
            // cross-hair position are written as they stand.
            if (!double.IsNaN(interiorOrientation.FocalLength))
            {
                interiorOrientationResult.FocalLength = interiorOrientation.FocalLength.ToDistanceInUnit(this.LinearUnit);
            }

            return interiorOrientationResult;
        }

        private HexagonLandXMLSurveyInstrumentSetupPanoramaImage CreatePanorama(IPanorama panorama)
        {
            var landXmlPanorama = new HexagonLandXMLSurveyInstrumentSetupPanoramaImage()
            {
                uniqueID = this.GetUniqueId(),
#if OTHER_DOMAIN_VERSION // IPanorama.DocFileRef
                DocFileRef = panorama.DocFileRef is null ? ToDocFileRef(panorama) : panorama.DocFileRef.ToDocFileRef(),
#endif
            };

            if (panorama.Tiles.Any())
            {
                landXmlPanorama.PanoramaSequences = new HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences[panorama.Tiles.Count];

                // Slots for tiles with no name or no matching image element stay null, so the
                // array can hold gaps; the index i is kept as the sequence name, so a tile keeps
                // its position even when an earlier tile is skipped.
                for (int i = 0; i < panorama.Tiles.Count; i++)
                {
                    var tile = panorama.Tiles[i];

                    if (string.IsNullOrEmpty(tile.Name))
                    {
                        continue;
                    }

                    // Only looks up an image element already created by GetOrCreateImage; a tile
                    // is never created here, so images must be processed before panoramas or every
                    // sequence stays null.
                    var image = this.GetImage(tile);

                    if (image is null)
                    {
                        continue;
                    }

                    landXmlPanorama.PanoramaSequences[i] = new HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences()
                    {
                        Name = i.ToString(CultureInfo.InvariantCulture),
                        ImageRef = image.uniqueID,
                    };
                }
            }

            return landXmlPanorama;
        }

        private HexagonLandXMLSurveyTPSCalibration CreateTpsCalibration(string instrumentDetailKey)
        {
            // No instrument detail associated with this TPS Calibration data. Return no information.
            if (string.IsNullOrEmpty(instrumentDetailKey))
            {
                return null;
            }

            var calibration = new HexagonLandXMLSurveyTPSCalibration();
#if OTHER_DOMAIN_VERSION // HexagonLandXMLSurveyTPSCalibration.SetInstrumentDetailKey
            calibration.SetInstrumentDetailKey(instrumentDetailKey);
#endif

            // Every camera calibration, chip window and interior orientation collected so far is
            // attached to this calibration, whatever instrument detail key it carries, so this
            // must run after all of them are created.
            if (this.cameraCalibrations.Any())
            {
                calibration.CameraInfo = new HexagonLandXMLSurveyTPSCalibrationCameraInfo[this.cameraCalibrations.Count];

                for (int i = 0, c = this.cameraCalibrations.Count; i < c; i++)
                {
                    calibration.CameraInfo[i] = this.cameraCalibrations.ElementAt(i).Value;
                }
            }

            if (this.chipWindows.Any())
            {
                calibration.ChipWindow = new HexagonLandXMLSurveyTPSCalibrationChipWindow[this.chipWindows.Count];

                for (int i = 0, c = this.chipWindows.Count; i < c; i++)
                {
                    calibration.ChipWindow[i] = this.chipWindows.ElementAt(i).Value;
                }
            }

            if (this.interiorOrientations.Count > 0)
            {
                calibration.InteriorOrientation = new HexagonLandXMLSurveyTPSCalibrationInteriorOrientation[this.interiorOrientations.Count];

                for (int i = 0, c = this.interiorOrientations.Count; i < c; i++)
                {
                    // The order follows the dictionary's enumeration order, which is not
                    // guaranteed to match insertion order.
                    calibration.InteriorOrientation[i] = this.interiorOrientations.Values.ElementAt(i);
                }
            }

            return calibration;
        }

        private HexagonLandXMLSurveyTPSCalibrationCameraInfo GetCameraCalibration(ICameraCalibration cameraCalibration)
        {
            if (cameraCalibration is not null)
            {
                if (this.cameraCalibrations.TryGetValue(cameraCalibration, out var @object))
                {
                    return @object;
                }
            }

            return null;
        }

        private HexagonLandXMLSurveyTPSCalibrationChipWindow GetChipWindow(IChipWindow chipWindow)
        {
            if (chipWindow is not null)
            {
                if (this.chipWindows.TryGetValue(chipWindow, out var @object))
                {
                    return @object;
                }
            }

            return null;
        }

        private HexagonLandXMLSurveyInstrumentSetupTPSImage GetImage(IImage image)
        {
            if (image is not null)
            {
                if (this.images.TryGetValue(image, out var @object))
                {
                    return @object;
                }
            }

            return null;
        }

        private HexagonLandXMLSurveyTPSCalibrationInteriorOrientation GetInteriorOrientation(IInteriorOrientation interiorOrientation)
        {
            if (interiorOrientation is not null)
            {
                if (this.interiorOrientations.TryGetValue(interiorOrientation, out var @object))
                {
                    return @object;
                }
            }

            return null;
        }

        /// <summary>
        /// The lookup returns null for a null argument, so a null calibration falls through to
        /// creation.
        /// </summary>
        private HexagonLandXMLSurveyTPSCalibrationCameraInfo GetOrCreateCamerCalibration(ICameraCalibration cameraCalibration)
        {
            var result = this.GetCameraCalibration(cameraCalibration);

            if (result is null)
            {
                result = this.CreateCameraCalibration(cameraCalibration);

                // Add throws on a duplicate key, which the lookup just before rules out; a null
                // argument reaches Add and throws there.
                this.cameraCalibrations.Add(cameraCalibration, result);
            }

            return result;
        }

        private HexagonLandXMLSurveyTPSCalibrationChipWindow GetOrCreateChipWindow(IChipWindow chipWindow)
        {
            var result = this.GetChipWindow(chipWindow);

            if (result is null)
            {
                result = this.CreateChipWindow(chipWindow);

                this.chipWindows.Add(chipWindow, result);
            }

            return result;
        }

        private HexagonLandXMLSurveyInstrumentSetupTPSImage GetOrCreateImage(IImage image)
        {
            var result = this.GetImage(image);

            if (result is null)
            {
                result = this.CreateImage(image);

                // TryAdd is used here, unlike the other caches, so a duplicate key is ignored
                // silently and the first element stays cached.
                this.images.TryAdd(image, result);
            }

            return result;
        }

        private HexagonLandXMLSurveyTPSCalibrationInteriorOrientation GetOrCreateInteriorOrientation(IInteriorOrientation interiorOrientation)
        {
            var result = this.GetInteriorOrientation(interiorOrientation);

            if (result is null)
            {
                result = this.CreateInteriorOrientation(interiorOrientation);

                this.interiorOrientations.Add(interiorOrientation, result);
            }

            return result;
        }

        private HexagonLandXMLSurveyInstrumentSetupPanoramaImage GetOrCreatePanorama(IPanorama panorama)
        {
            var result = this.GetPanorama(panorama);

            if (result is null)
            {
                result = this.CreatePanorama(panorama);

                this.panoramas.Add(panorama, result);
            }

            return result;
        }

        private HexagonLandXMLSurveyInstrumentSetupPanoramaImage GetPanorama(IPanorama panorama)
        {
            if (panorama is not null)
            {
                if (this.panoramas.TryGetValue(panorama, out var @object))
                {
                    return @object;
                }
            }

            return null;
        }
    }
}

namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    using Alrinor.Sprout.Data.LandXml.HeXml;
    using Alrinor.Sprout.Data.LandXml.HeXml.V17;
    using Alrinor.Sprout.Data.LandXml.V12;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Averaging;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Level;
    using Alrinor.Sprout.Dom.Level.Applications;
    using Alrinor.Sprout.Geomatics.Level;
    using Alrinor.Sprout.Geomatics.Math;
    using Alrinor.Sprout.Geomatics.Tps;
    using Alrinor.Sprout.Math.Units;

    using NLog;

    internal sealed partial class HeXml17FileImport : LandXml12FileImport
    {
        private void ProcessHexagonTpsCalibration(HexagonLandXMLSurveyTPSCalibration hexagonTpsCalibration)
        {
            if (hexagonTpsCalibration.CameraInfo != null)
            {
                var cameraInfos = (HexagonLandXMLSurveyTPSCalibrationCameraInfo[])hexagonTpsCalibration.CameraInfo;
                for (var index = 0; index < cameraInfos.Length; index++)
                {
                    var cameraInfo = cameraInfos[index];
                    GetOrCreateCamerCalibration(cameraInfo);
                }
            }

            if (hexagonTpsCalibration.InteriorOrientation != null)
            {
                var interiorOrientations = (HexagonLandXMLSurveyTPSCalibrationInteriorOrientation[])hexagonTpsCalibration.InteriorOrientation;
                for (var index = 0; index < interiorOrientations.Length; index++)
                {
                    var interiorOrientation = interiorOrientations[index];
                    GetOrCreateInteriorOrientation(interiorOrientation);
                }
            }

            if (hexagonTpsCalibration.ChipWindow != null)
            {
                var chipWindows = hexagonTpsCalibration.ChipWindow;
                for (var index = 0; index < chipWindows.Length; index++)
                {
                    var chipWindow = chipWindows[index];
                    GetOrCreateChipWindow(chipWindow);
                }
            }
        }

        private void ProcessImage(TPSImage hexagonTpsImage, ref Image image)
        {
            var documentFileRef = (DocFileRef)hexagonTpsImage.Item;
            if (documentFileRef != null)
            {
                if (!string.IsNullOrEmpty((string)documentFileRef.name))
                {
                    image.Name = (string)documentFileRef.name;
                }

                var fileExt = "jpg";
                if (!string.IsNullOrEmpty(documentFileRef.fileFormat))
                {
                    fileExt = documentFileRef.fileFormat;
                }

                var documentFolderName = "Documents";
                if (!string.IsNullOrEmpty((string)documentFileRef.location))
                {
                    documentFolderName = (string)documentFileRef.location;
                }

                var filePath = Path.Combine(
                    this.FilePath,
                    documentFolderName,
                    Path.HasExtension(image.Name) ? image.Name : string.Format(CultureInfo.InvariantCulture, "{0}.{1}", image.Name, fileExt));
                this.ImageFileNames.TryAdd(image.Name, filePath);
            }

            if (!string.IsNullOrEmpty(hexagonTpsImage.InteriorOrientation))
            {
                image.InteriorOrientation = this.GetInteriorOrientation((string)hexagonTpsImage.InteriorOrientation);

#if OTHER_DOMAIN_VERSION // Image.Camera stands in no part
                if (image.Camera != null && !string.IsNullOrEmpty((string)hexagonTpsImage.CameraCalib))
                {
                    image.Camera.CameraCalibration = this.GetCameraCalibration((string)hexagonTpsImage.CameraCalib);

                    if (image.Camera.CameraOrientation != null
                        && hexagonTpsImage.ExteriorOrientation != null
                        && image.Camera.CameraOrientation.ExteriorOrientation == null)
                    {
                        image.Camera.CameraOrientation.Set(this.CreateExteriorOrientation((TPSImageExteriorOrientation)hexagonTpsImage.ExteriorOrientation));
                    }
                }
#endif
            }

            if (!string.IsNullOrEmpty(hexagonTpsImage.chipWindow))
            {
                image.ChipWindow = this.GetChipWindow((string)hexagonTpsImage.chipWindow);
            }

            if (int.TryParse((string)hexagonTpsImage.index, out int index))
            {
#if OTHER_DOMAIN_VERSION // Image.Sequence stands in no part
                image.Sequence = index;
#endif
            }

            if (int.TryParse((string)hexagonTpsImage.imageCount, out int imageCount))
            {
#if OTHER_DOMAIN_VERSION // Image.ImageCount stands in no part
                image.ImageCount = imageCount;
#endif
            }

            if (hexagonTpsImage.exposureSpecified)
            {
#if OTHER_DOMAIN_VERSION // Image.Exposure stands in no part
                image.Exposure = hexagonTpsImage.exposure.ToAngle(this.AngularUnit);
#endif
            }

            if (hexagonTpsImage.inclAngleSpecified)
            {
#if OTHER_DOMAIN_VERSION // Image.Direction stands in no part
                image.Direction = hexagonTpsImage.inclAngle.ToAngle(this.AngularUnit);
#endif
            }

#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS1503)
            if (!string.IsNullOrEmpty(hexagonTpsImage.inclDir) && !string.IsNullOrEmpty(hexagonTpsImage.InclinationLength))
            {
                var inclination = new Inclination();
#if OTHER_DOMAIN_VERSION // Inclination.Direction stands in no part
                inclination.Direction = hexagonTpsImage.inclDir.ToAngle(this.AngularUnit);
#endif
#if OTHER_DOMAIN_VERSION // Inclination.Angle stands in no part
                inclination.Angle = hexagonTpsImage.InclinationLength.ToAngle(this.AngularUnit);
#endif
                image.Inclination = inclination;
            }
#endif
        }

        private static void ProcessLevelLineApplication(object levelLineApplication)
        {
            if (levelLineApplication == null)
            {
                return;
            }

            if (((ILevelLineApplication)levelLineApplication).LevelSetups.Count == 0)
            {
                return;
            }

            var levelMeasurementsAhead = new List<ILevelMeasurement>();

            for (int index = 0; index < ((ILevelLineApplication)levelLineApplication).LevelSetups.Count; index++)
            {
                var levelSetup = ((ILevelLineApplication)levelLineApplication).LevelSetups[index];
                var levelMeasurementsToStart = new List<ILevelMeasurement>();
                var levelMeasurementsToEnd = new List<ILevelMeasurement>();

                foreach (var measurement in levelSetup.Measurements)
                {
#if OTHER_DOMAIN_VERSION // ILevelMeasurement.IsToEnd, ILevelMeasurement.IsToStart stand in no part
                    if (measurement.IsToStart())
                    {
                        levelMeasurementsToStart.Add(measurement);
                    }
                    else if (measurement.IsToEnd())
                    {
                        levelMeasurementsToEnd.Add(measurement);
                    }
#endif
                }

                if (index == 0)
                {
                    levelMeasurementsAhead.AddRange(levelMeasurementsToEnd);
                    ProcessLevelMeasurements(levelMeasurementsToStart, ((ILevelLineApplication)levelLineApplication).StartPoint);
                    if (((ILevelLineApplication)levelLineApplication).LevelSetups.Count == 1)
                    {
                        ProcessLevelMeasurements(levelMeasurementsToEnd, ((ILevelLineApplication)levelLineApplication).EndPoint);
                    }
                }
                else if (index != ((ILevelLineApplication)levelLineApplication).LevelSetups.Count - 1)
                {
                    ProcessLevelMeasurements(levelMeasurementsToStart.Concat(levelMeasurementsAhead).ToList(), null);
                    levelMeasurementsAhead.Clear();
                    levelMeasurementsAhead.AddRange(levelMeasurementsToEnd);
                }
                else
                {
                    ProcessLevelMeasurements(levelMeasurementsToStart.Concat(levelMeasurementsAhead).ToList(), null);
                    levelMeasurementsAhead.Clear();
                    ProcessLevelMeasurements(levelMeasurementsToEnd, ((ILevelLineApplication)levelLineApplication).EndPoint);
                }

#if OTHER_DOMAIN_VERSION // ILevelLineApplication.LevelMethod, ILevelSetup.Calculate stand in no part
                if (!((ILevelLineApplication)levelLineApplication).LevelMethod.HasMultipleSights())
                {
                    levelSetup.Calculate();
                }
#endif
            }

            _ = new LevelLineAdjustment((ILevelLineApplication)levelLineApplication).TryCalculate();
        }

        private static void ProcessLevelMeasurements(ICollection<ILevelMeasurement> levelMeasurements, object technicalPoint)
        {
            if (technicalPoint != null && ((ITechnicalPoint)technicalPoint).IsLevelMeasured())
            {
                UpdateTechnicalPoint(levelMeasurements, technicalPoint);
                return;
            }

            if (levelMeasurements.Count <= 1)
            {
                return;
            }

#if OTHER_DOMAIN_VERSION // ILevelMeasurement.TechnicalPoint stands in no part
            var technicalPoints = levelMeasurements.Select(x => x.TechnicalPoint).Where(x => x is not null).ToList();
#endif
#if OTHER_DOMAIN_VERSION // LandXmlFileImport.technicalPoints (not accessible here)
            technicalPoint = technicalPoints.FirstOrDefault();
#endif
            if (technicalPoint == null)
            {
                return;
            }

#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS7036), LandXmlFileImport.technicalPoints (not accessible here)
            using (var pointAveraging = new PointAveraging(100, 0.1, true))
            {
                if (pointAveraging.CalculateAveragePosition(technicalPoints.Select(x => (TechnicalPoint)x), out var averagePosition, out var averagedPoints))
                {
                    var position = ((ITechnicalPoint)technicalPoint).Position;
                    position.X = averagePosition.X;
                    position.Y = averagePosition.Y;
                    position.Z = averagePosition.Z;
                    position.CRS = averagePosition.CRS;
                    position.Quality = averagePosition.Quality;
                }
            }
#endif

            UpdateTechnicalPoint(levelMeasurements, technicalPoint);
        }

        private static LevelMeasurementKind ToLevelMeasurementKind(purposeType purpose)
        {
            return purpose switch
            {
                purposeType.backsight => LevelMeasurementKind.Backsight,
                purposeType.foresight => LevelMeasurementKind.Foresight,
                purposeType.normal => LevelMeasurementKind.GpsForeSight,
                purposeType.sideshot => LevelMeasurementKind.SideShot,
                _ => LevelMeasurementKind.NotMeasured
            };
        }

        private static LevelMeasureMode ToLevelMeasureMode(LevelMeasModeType measuredMode)
        {
            return measuredMode switch
            {
                LevelMeasModeType.Single => LevelMeasureMode.Single,
                LevelMeasModeType.Mean => LevelMeasureMode.Mean,
                LevelMeasModeType.Mean_S => LevelMeasureMode.MeanS,
                LevelMeasModeType.Median => LevelMeasureMode.Median,
                LevelMeasModeType.RepSingle => LevelMeasureMode.RepeatSingle,
                _ => LevelMeasureMode.Unknown
            };
        }
    }
}

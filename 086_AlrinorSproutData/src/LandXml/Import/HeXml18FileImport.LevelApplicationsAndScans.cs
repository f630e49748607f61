namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Alrinor.Sprout.Data.LandXml.HeXml.V18;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Level;
    using Alrinor.Sprout.Dom.Level.Applications;
    using Alrinor.Sprout.Dom.Scanning;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geomatics;
    using Alrinor.Sprout.Math.Units;

    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Builds a staff correction from the level correction element. Returns null when the
        /// element is missing or carries neither a temperature nor an expansion coefficient, so
        /// callers must handle a null correction.
        /// </summary>
        private ILevelStaffCorrection CreateLevelStaffCorrection(HexagonLandXMLSurveyLevelCorrection hexagonLevelCorrection)
        {
            if (hexagonLevelCorrection == null)
            {
                return null;
            }

            // Both values are optional in the file. One alone is still enough to produce a
            // correction, and the value that was not given keeps its default.
            if (!hexagonLevelCorrection.temperatureSpecified &&
                !hexagonLevelCorrection.expansionCoeffSpecified)
            {
                return null;
            }

            var staffCorrection = new LevelStaffCorrection();
            if (hexagonLevelCorrection.expansionCoeffSpecified)
            {
#if OTHER_DOMAIN_VERSION
                staffCorrection.LinearCoefficientOfExpansion = hexagonLevelCorrection.expansionCoeff;
#endif
            }

            if (hexagonLevelCorrection.temperatureSpecified)
            {
                // The temperature is read in the file's temperature unit and converted through
                // Temperature.FromUnit, so the stored value does not depend on the unit the file
                // uses.
#if OTHER_DOMAIN_VERSION
                staffCorrection.Temperature = Temperature.FromUnit(hexagonLevelCorrection.temperature, TemperatureUnit);
#endif
            }

            return staffCorrection;
        }

        /// <summary>
        /// Reads the name, balancing method and equalize distance of a level line from its generic
        /// property list, then applies them to a level line application that was registered earlier
        /// under the same name. Lines that are unnamed or unknown are ignored.
        /// </summary>
        private void GetAndProcessLevelLineApplication(HexagonLandXMLApplicationResultsApplicationGeneric hexagonLevelLineApplication)
        {
            if (hexagonLevelLineApplication?.GenericApplResult == null)
            {
                return;
            }

            // None and NaN mean "not present in the file", and the later checks rely on them so
            // that existing settings are left untouched.
            var balanceMethod = LevelLineBalanceMethod.None;

            var equalizeDistance = double.NaN;

            var name = string.Empty;

            LevelLineApplication levelLineApplication;

            ILevelLineParameter levelLineParameter = null;
            ILevelLineResult levelLineResult = null;

            var genericApplResults = hexagonLevelLineApplication.GenericApplResult;
            for (var i = 0; i < genericApplResults.Length; i++)
            {
                var genericApplResult = genericApplResults[i];

                if (string.Equals("Balancing", genericApplResult.prop))
                {
                    // Only the two bracketed tokens are recognised. Any other value leaves the
                    // method at None, so nothing gets overwritten.
                    switch (genericApplResult.value)
                    {
                        case "[LEVEL]":
                            balanceMethod = LevelLineBalanceMethod.Level;
                            break;
                        case "[ALLSETUPS]":
                            balanceMethod = LevelLineBalanceMethod.AllSetups;
                            break;
                    }
                    continue;
                }

                if (string.Equals("Level line", genericApplResult.prop))
                {
                    name = genericApplResult.value;
                    continue;
                }

                if (string.Equals("Equalize WDS", genericApplResult.prop))
                {
                    // Values that cannot be parsed with the import culture are skipped. A later
                    // "Equalize WDS" entry can still set the distance, because the last valid
                    // entry wins.
                    if (!double.TryParse(genericApplResult.value, NumberStyles.Any, Culture, out var value))
                    {
                        continue;
                    }

                    equalizeDistance = value.ToDistance(LinearUnit);
                }
            }

            if (string.IsNullOrEmpty(name))
            {
                return;
            }

            // This method never creates a level line application. It only updates one that is
            // already known by name.
            if (!LevelLineApplications.TryGetValue(name, out levelLineApplication))
            {
                return;
            }

            levelLineParameter = (ILevelLineParameter)levelLineApplication.Parameter;

            levelLineResult = (ILevelLineResult)levelLineApplication.Result;

            // Both the requested parameter and the used result get the same method. Either one may
            // be null, and that side is then skipped.
            if (balanceMethod != LevelLineBalanceMethod.None)
            {
                if (levelLineParameter != null)
                {
                    levelLineParameter.BalanceMethod = balanceMethod;
                }

                if (levelLineResult != null)
                {
                    levelLineResult.UsedBalanceMethod = balanceMethod;
                }
            }

            if (double.IsNaN(equalizeDistance))
            {
                return;
            }

            if (levelLineParameter != null)
            {
#if OTHER_DOMAIN_VERSION
                levelLineParameter.EqualizeDistance = equalizeDistance;
#endif
                // Having an equalize distance turns weighted distance equalization on. Without
                // such a distance, the flag keeps its current value.
#if OTHER_DOMAIN_VERSION
                levelLineParameter.EqualizeWeightedDistances = true;
#endif
            }
        }

        /// <summary>
        /// Finds or creates the target for one raw level observation. Sight targets are shared
        /// through levelTargets, keyed by point reference, so that repeated sights to one point
        /// reuse a single target. Returns null when there is no point reference, or when the
        /// measurement already has a target.
        /// </summary>
        private ISetup GetLevelTarget(
            HexagonLandXMLSurveyLevelSetupsLevelSetupLevelRawObservation hexagonLevelRawObservation,
            ILevelLineApplication leveLineApplication,
            Dictionary<string, ILevelTarget> levelTargets,
            ILevelMeasurement levelMeasurement)
        {
            var targetPoint = hexagonLevelRawObservation.TargetPoint;
            if (string.IsNullOrEmpty(targetPoint?.pntRef))
            {
                return null;
            }
            // A setup height always uses a virtual point. Other measurements prefer a real
            // technical point and fall back to an existing virtual one, so technicalPoint can
            // still be null at this step.
            var technicalPoint = levelMeasurement.Kind != LevelMeasurementKind.SetupHeight
                                     ? (ITechnicalPoint)this.GetTechnicalPoint(targetPoint.pntRef) ?? this.GetVirtualTechnicalPoint(targetPoint.pntRef)
                                     : this.GetOrCreateVirtualTechnicalPoint(targetPoint.pntRef);
            if (levelMeasurement.IsSightMeasurement())
            {
                if (levelTargets.TryGetValue(targetPoint.pntRef, out var levelTarget))
                {
                    return levelTarget;
                }

                // The most recently added setup serves as the previous setup of the line.
                var foundLevelSetup = leveLineApplication.LevelSetups.LastOrDefault();
                if (foundLevelSetup == null)
                {
                    // This is the first setup of the line. Only a backsight to the line's start
                    // point keeps the real point, and every other sight is rebound to a virtual
                    // point.
                    if (!levelMeasurement.IsBacksightMeasurement())
                    {
                        technicalPoint = this.GetOrCreateVirtualTechnicalPoint(targetPoint.pntRef);
                    }
                    else
                    {
                        if (!ReferenceEquals(leveLineApplication.StartPoint, technicalPoint))
                        {
                            technicalPoint = this.GetOrCreateVirtualTechnicalPoint(targetPoint.pntRef);
                        }
                    }
                }
                else
                {
                    if (levelMeasurement.IsBacksightMeasurement())
                    {
                        // A backsight reuses the target of the first sight in the previous setup,
                        // which links consecutive setups through a shared target.
                        var previousLevelMeasurement = foundLevelSetup.Measurements.FirstOrDefault(x => x.IsSightMeasurement());
                        if (previousLevelMeasurement != null)
                        {
                            return previousLevelMeasurement.Target;
                        }

                        technicalPoint = this.GetOrCreateVirtualTechnicalPoint(targetPoint.pntRef);
                    }
                    else
                    {
                        // A foresight keeps the real point only when that point is the line's end
                        // point. Intermediate turning points become virtual.
                        if (!ReferenceEquals(leveLineApplication.EndPoint, technicalPoint))
                        {
                            technicalPoint = this.GetOrCreateVirtualTechnicalPoint(targetPoint.pntRef);
                        }
                    }
                }
            }

            if (levelMeasurement.Target == null)
            {
                var newLevelTarget = new LevelTarget
                                     {
                                         TechnicalPoint = technicalPoint
                                     };

                if (levelMeasurement.IsSightMeasurement())
                {
                    // Only sight targets are cached. Adding a key that already exists would throw,
                    // but the TryGetValue check above returns any existing entry before this line
                    // is reached.
                    levelTargets.Add(targetPoint.pntRef, newLevelTarget);
                }

                return newLevelTarget;
            }

            return null;
        }

        private static ScanDirection ToScanDirection(ScanDirectionType scanDirection)
        {
            if (scanDirection == ScanDirectionType.Vertical)
            {
                return ScanDirection.Vertical;
            }

            if (scanDirection == ScanDirectionType.Horizontal)
            {
                return ScanDirection.Horizontal;
            }

            return ScanDirection.None;
        }

        /// <summary>
        /// Hz/V areas and any unknown area kind both map to Polygon.
        /// </summary>
        private static ScanKind ToScanKind(ItemChoiceType itemElementName)
        {
            switch (itemElementName)
            {
                case ItemChoiceType.ScanAreaRectangular: return ScanKind.Rectangular;
                case ItemChoiceType.ScanAreaPolygon: return ScanKind.Polygonal;
                case ItemChoiceType.ScanAreaFullDome: return ScanKind.FullDome;
                case ItemChoiceType.ScanAreaHzV: return ScanKind.Polygonal;
                case ItemChoiceType.ScanAreaLine: return ScanKind.Line;
                default: return ScanKind.Polygonal;
            }

        }

        private static ScanMode ToScanMode(ScanModeType scanMode)
        {
            if (scanMode == ScanModeType.StopNGo)
            {
                return ScanMode.StopAndGo;
            }

            if (scanMode == ScanModeType.Scanning)
            {
                return ScanMode.Scanning;
            }

            return ScanMode.None;
        }

        private static ScanRate ToScanRate(ScanRateType scanRate)
        {
            switch (scanRate)
            {
                // The file's Full, Middle and Low rates map to Fine, Medium and Coarse in that
                // order.
                case ScanRateType.Full: return ScanRate.Fine;
                case ScanRateType.Middle: return ScanRate.Medium;
                case ScanRateType.Low: return ScanRate.Coarse;
                case ScanRateType.Adaptive: return ScanRate.Adaptive;
                case ScanRateType.Invalid: return ScanRate.Invalid;
                default: return ScanRate.None;
            }
        }

        private Scan CreateScan(HexagonLandXMLSurveyInstrumentSetupScan hexagonScan)
        {
            var scan = new Scan {
#if OTHER_DOMAIN_VERSION
                Source = this.DataSource,
                CoordinateReferenceSystem = CoordinateReferenceSystem.LocalGrid
#endif
            };

            if (!string.IsNullOrEmpty(hexagonScan.name))
            {
                scan.FeatureId = hexagonScan.name;
            }

            if (!string.IsNullOrEmpty(hexagonScan.description))
            {
                scan.Description = hexagonScan.description;
            }

            if (hexagonScan.TimeStartedSpecified)
            {
                // The attribute and element start times are both read as local time. When both are
                // present, they fill TimeOfMeasurement and TimeStarted separately.
#if OTHER_DOMAIN_VERSION
                scan.TimeOfMeasurement = DateTime.SpecifyKind(hexagonScan.TimeStarted, DateTimeKind.Local);
#endif
            }

            if (hexagonScan.TimeStartedSpecified)
            {
#if OTHER_DOMAIN_VERSION
                scan.TimeStarted = hexagonScan.TimeStarted.ToDateTime(DateTimeKind.Local);
#endif
            }

            if (hexagonScan.TimeCompletedSpecified)
            {
#if OTHER_DOMAIN_VERSION
                scan.TimeCompleted = hexagonScan.TimeCompleted.ToDateTime(DateTimeKind.Local);
#endif
            }

            if (hexagonScan.PanoramaImage != null)
            {
                var panorama = this.GetPanorama(hexagonScan.PanoramaImage);
                // A panorama is linked only when the scan has a feature id. An unnamed scan still
                // gets its image file name recorded below.
                if (!string.IsNullOrEmpty(scan.FeatureId) && panorama != null)
                {
                    panorama.Owner = scan;
                    // TryAdd keeps the first panorama registered for a scan, so a duplicate add
                    // does not throw.
                    this.PanoramaToScan.TryAdd(scan, panorama);
#if OTHER_DOMAIN_VERSION
                    panorama.Scans?.Add(scan);
#endif
                }
            }

            var documentFileReference = hexagonScan.DocFileRef;
            if (documentFileReference != null)
            {
                string imageName = null;
                if (!string.IsNullOrEmpty(documentFileReference.name))
                {
                    imageName = documentFileReference.name;
                }

                var fileFormat = documentFileReference.fileFormat;
                if (string.IsNullOrEmpty(fileFormat))
                {
                    // When no format is given, "img" is used as the extension. For example, name
                    // "P1" with no format gives the file "P1.img".
                    fileFormat = "img";
                }

                var documentFilePath = documentFileReference.location;
                // A missing location becomes an empty folder, so the image is looked up relative
                // to the imported file's path.
                if (string.IsNullOrEmpty(documentFilePath))
                {
                    documentFilePath = string.Empty;
                }

                if (!string.IsNullOrEmpty(imageName))
                {
                    var relativeFilePath = GetFile(this.FilePath, documentFilePath, string.Format(CultureInfo.InvariantCulture, "{0}.{1}", imageName, fileFormat));

                    this.ScansFileNames.TryAdd(scan, relativeFilePath);
                }
            }

            if (hexagonScan.ScanDefinition != null)
            {
#if OTHER_DOMAIN_VERSION
                scan.ScanParameters = this.CreateScanParameters(hexagonScan.ScanDefinition);
#endif
            }

            return scan;
        }
    }
}

namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Level;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Math.Units;

    /// <summary>
    /// Contains methods used for parsing LandXML file to set out objects and to store them in DOM.
    /// </summary>
    /// <remarks>
    /// This class is partial.
    /// </remarks>
    internal partial class LandXmlFileImport : LandXmlFile
    {
        /// <summary>
        /// Calculates the sequential height difference for the given level setup.
        /// </summary>
        /// <param name="levelSetup">
        /// Level setup whose the sequential height difference is needed.
        /// </param>
        protected static void CalculateLevelSequentialHeightDifference(ILevelSetup levelSetup)
        {
            if ((levelSetup == null)
              || (levelSetup.Measurements.Count == 0))
            {
                return;
            }

            ILevelMeasurement? previousMeasurement = null;
            // Only reduced backsight, foresight and intermediate readings take part, in creation
            // order, so measurements must carry creation times that reflect the survey sequence.
#if OTHER_DOMAIN_VERSION
            foreach (var measurement in levelSetup.Measurements
                                                  .OrderBy(measurement => measurement.CreationDateTime)
                                                  .Where(measurement => measurement.Kind == LevelMeasurementKind.ReducedBacksight
                                                                     || measurement.Kind == LevelMeasurementKind.ReducedForesight
                                                                     || measurement.Kind == LevelMeasurementKind.ReducedIntermediate))
            {
                if (previousMeasurement!=null)
                {
                    // A measurement's difference is the previous staff reading plus the previous
                    // difference minus its own reading; e.g. previous 1.20 with difference 0.30
                    // and current 0.90 gives 0.60. The first reduced measurement is never assigned
                    // and keeps whatever difference it already has.
                    measurement.SequentialHeightDifference = (previousMeasurement.StaffReading + previousMeasurement.SequentialHeightDifference) - measurement.StaffReading;
                }

                previousMeasurement = measurement;
            }
#endif
        }

        /// <summary>
        /// Process the given level measurement and adds it to the given level setup.
        /// </summary>
        /// <param name="levelMeasurement">
        /// The level measurement to process.
        /// </param>
        /// <param name="levelSetup">
        /// The level setup to contain the given level measurement.
        /// </param>
        protected void ProcessLevelMeasurement(ILevelMeasurement levelMeasurement,
                                               Dom.Level.ILevelSetup levelSetup)
        {
            // Measurements of unknown kind or without a data source are dropped and never reach
            // the setup.
#if OTHER_DOMAIN_VERSION
            if ((levelMeasurement == null)
              || (levelMeasurement.Kind == LevelMeasurementKind.Unknown)
              || (levelMeasurement.DataSource == null))
            {
                return;
            }
#endif

            if (levelMeasurement.Kind == LevelMeasurementKind.Backsight)
            {
                // Only the first backsight in a setup keeps its kind; any later one becomes a back
                // point.
                if (levelSetup.Measurements.Any(m => m.Kind == LevelMeasurementKind.Backsight))
                {
#if OTHER_DOMAIN_VERSION
                    UpdateLevelMeasurementKind(levelMeasurement, LevelMeasurementKind.BackPoint);
#endif
                }
            }

            if (levelMeasurement.Kind == LevelMeasurementKind.Slash)
            {
                // Likewise only the first slash stays a slash; later ones become postslash
                // readings.
                if (levelSetup.Measurements.Any(m => m.Kind == LevelMeasurementKind.Slash))
                {
#if OTHER_DOMAIN_VERSION
                    UpdateLevelMeasurementKind(levelMeasurement, LevelMeasurementKind.Postslash);
#endif
                }
            }

            if (levelMeasurement is ILevelReducedMeasurement levelReducedMeasurement)
            {
                // This query is deferred and runs again for each candidate, so it sees the setup's
                // measurements as they are while the loop runs.
                var existingLevelReducedMeasurements
                    = levelSetup.Measurements
                                .OfType<ILevelReducedMeasurement>()
                                .Where(lrm => lrm.Kind == LevelMeasurementKind.ReducedForesight);
#if OTHER_DOMAIN_VERSION
                var prevMeasurements = levelSetup.Measurements
                                                 .Where(m => m.DataSourceKey == levelReducedMeasurement.DataSourceKey)
                                                 .ToList();
#endif
#if OTHER_DOMAIN_VERSION
                if (prevMeasurements.Count > 0)
                {
                    // Measurements from the same data source are attached to the reduced
                    // measurement unless an existing reduced foresight already holds them, so no
                    // raw reading is claimed by two reduced foresights.
                    foreach (var levelMeasurement2 in
                                prevMeasurements.Where(lm => existingLevelReducedMeasurements.All(lrm => !lrm.Measurements.Contains(lm))))
                    {
                        levelReducedMeasurement.Measurements.Add(levelMeasurement2);
                    }
                }
#endif
            }

            // The measurement is added after the reduced-measurement lookup, so it never collects
            // itself as one of its own source measurements.
            levelSetup.Measurements.Add(levelMeasurement);
            levelMeasurement.Source = levelSetup;
        }

        protected Dictionary<string, TPSCorrection> TPSCorrections => this.bss;

        protected Dictionary<string, TPSInstrumentDetail> TPSInstrumentDetails => this.bst;

        protected Dictionary<string, TPSInstrumentSetup> TPSInstrumentSetups => this.bsu;


        protected List<TPSTraverseApplication> TPSTraverseApplications => this.tpsTraverseApplications;

#if OTHER_DOMAIN_VERSION
        protected static bool CanAddAsTpsSetupObservation(ITPSInstrumentSetup? tpsInstrumentSetup, TPSInstrumentMeasurement tpsMeasurement)
        {
            // A measurement may be added once per setup application; a setup with no application
            // or no observations accepts any measurement, a null setup none.
#if OTHER_DOMAIN_VERSION
            return (tpsInstrumentSetup != null)
                   && ((tpsInstrumentSetup.Application == null)
                       || (tpsInstrumentSetup.Application.SetupObservations.Count == 0)
                       || tpsInstrumentSetup.Application.SetupObservations.All(tpsSetupObservation => !ReferenceEquals(tpsSetupObservation.Measurement, tpsMeasurement)));
#endif
        }
#endif

        /// <summary>
        /// Tries to parse a value which is a division.
        /// </summary>
        /// <param name="value">
        /// The string containing the division to parse.
        /// </param>
        /// <param name="quotient">
        /// The division result.
        /// </param>
        /// <returns>
        /// <see langword="true" /> if the string had a valid format and the divisor and the
        /// dividend were both valid numbers.
        /// </returns>
        protected static bool TryParseDivision(string? value, out double quotient)
        {
            if (value == null)
            {
                quotient = double.NaN;
                return false;
            }

            if (!value.Contains("/"))
            {
                quotient = double.NaN;
                return false;
            }

            // Only the first two parts are used, so "1/2/3" yields 0.5. A zero divisor is not
            // rejected and gives an infinite or NaN quotient with a true result.
            var numbers = value.Split('/');

            // Parsing uses the invariant culture so a decimal point is read the same on every
            // machine.
            if (!double.TryParse(numbers[0], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var dividend))
            {
                quotient = double.NaN;
                return false;
            }

            if (!double.TryParse(numbers[1], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var divisor))
            {
                quotient = double.NaN;
                return false;
            }
            quotient = dividend / divisor;
            return true;
        }

        protected TPSReflector GetOrCreateTPSReflector(string reflectorName, double reflectorConstant)
        {
            if (reflectorName == null)
            {
                throw new ArgumentNullException(nameof(reflectorName));
            }

            // Reflectors are pooled so equal name and constant pairs share one instance.
            return this.tpsReflectors.GetOrAdd(new TPSReflector(reflectorName, reflectorConstant, this.DataSource));
        }

        protected TPSTarget GetOrCreateTPSTarget(string targetSetupID, double targetHeight, double prismConstant)
        {
            return GetOrCreateTPSTarget(targetSetupID, targetHeight, prismConstant, null);
        }

        protected TPSTarget GetOrCreateTPSTarget(string targetSetupID, double targetHeight, double prismConstant,
                                                 ITechnicalPoint? target)
        {
            TPSTarget? result;
            // Targets with an empty setup ID are never cached, so each call creates a new target
            // and reflector lookup.
            if (string.IsNullOrEmpty(targetSetupID)
                || !this.tpsTargets.TryGetValue(targetSetupID, out result))
            {
                var tpsTarget = new TPSTarget();
#if OTHER_DOMAIN_VERSION
                tpsTarget.TargetHeight = targetHeight;
#endif
                // The reflector is shared through the reflector collection, keyed by an empty name
                // and the prism constant.
                tpsTarget.Reflector = this.tpsReflectors.GetOrAdd(new TPSReflector(string.Empty, prismConstant, this.DataSource));
                result = tpsTarget;

                if (!string.IsNullOrEmpty(targetSetupID))
                {
                    this.tpsTargets.Add(targetSetupID, result);
                }
            }

            if ((target == null))
            {
                return result;
            }

            // When a target point is given, a fresh target is returned that copies height and
            // reflector, so the cached target is never bound to a point.
            var tpsTarget2 = new TPSTarget();
#if OTHER_DOMAIN_VERSION
            tpsTarget2.TargetHeight = result.TargetHeight;
#endif
            tpsTarget2.Reflector = result.Reflector;
#if OTHER_DOMAIN_VERSION
            tpsTarget2.Target = target;
#endif
            return tpsTarget2;
        }

        protected KeyValuePair<string, TechnicalPoint> GetTPSTraverseControlPoint(Dictionary<string, string>? featureCodes)
        {
            if (featureCodes != null)
            {
                // Both feature codes must be present and the name must resolve to an existing
                // point; otherwise an empty key with a null point is returned.
                if (featureCodes.TryGetValue("TraverseControl", out string? id)
                    && featureCodes.TryGetValue("TraverseControlName", out string? traverseControlName))
                {
                    var controlPoint = GetTechnicalPoint(traverseControlName);
                    if (controlPoint != null)
                    {
                        return new KeyValuePair<string, TechnicalPoint>(id, controlPoint);
                    }
                }
            }

            // We either have no feature codes which describe a traverse control point
            // or the name of the technical point did not match any existing point.
            return new KeyValuePair<string, TechnicalPoint>(string.Empty, null);
        }

#if OTHER_DOMAIN_VERSION
        protected bool IsTPSBacksightMeasurement(string targetPntRef, double horizAngle,
                                                 TechnicalPoint? backsightPoint,
                                                 double backsightCircle)
        {
            if (backsightPoint == null)
            {
                return false;
            }

            if (!string.IsNullOrEmpty(targetPntRef))
            {
                var target = GetTechnicalPoint(targetPntRef);
                if ((target != null) && ReferenceEquals(backsightPoint, target))
                {
                    return true;
                }
            }

            // Without a matching target point, the measurement counts as a backsight when its
            // horizontal angle is within 0.0001 radians of the backsight circle.
#if OTHER_DOMAIN_VERSION
            return DoublesExtensions.IsEqual(backsightCircle, horizAngle, 0.0001,
                                             AngularUnit.Radians);
#endif
        }
#endif

        protected void ProcessObservationInfoCodes(TPSInstrumentMeasurement? tpsMeasurement, Dictionary<string, string>? featureCodes)
        {
            if ((tpsMeasurement == null)
                || (featureCodes == null))
            {
                return;
            }
            
            // If no reflector or prismType info is found we still want to retain
            // the name and constant settings already set in DistanceMeasurement.
            // Therefore we create a new "empty" reflector filled up with the current
            // settings for that. Only if we find prismType/prismConstant Infos we
            // actually replace it.
            var tpsReflector = new Lazy<TPSReflector>(() => new TPSReflector(string.Empty, double.NaN, this.DataSource));
            foreach (var item in featureCodes)
            {
                switch (item.Key)
                {
                    case "observationInfoCode-pointingCorrection":
                        if (this.TPSCorrections.TryGetValue(item.Value, out TPSCorrection? correction))
                        {
                            tpsMeasurement.Correction = correction;
                        }

                        break;
                    case "observationInfoCode-EDMMode":
                        tpsMeasurement.EDMKind = Alrinor.Sprout.Data.LandXml.Conversion.ParseEDMKind(item.Value);
                        break;
                    case "prismType":
                        tpsReflector.Value.Name = item.Value;
                        break;
                    case "prismConstant":
                        // A prism constant that is not a valid number throws here rather than
                        // being skipped.
                        tpsReflector.Value.Constant = double.Parse(item.Value, System.Globalization.CultureInfo.InvariantCulture);
                        break;
                }
            }

            // Add the new reflector to the collection when creating has been completed.
            if (tpsReflector.IsValueCreated && tpsReflector.Value.IsValid)
            {
                // A reflector without a prism type name is named as reflectorless only when the
                // EDM mode says so.
                if (string.IsNullOrEmpty(tpsReflector.Value.Name))
                {
                    if ((tpsMeasurement.EDMKind == EDMKind.Reflectorless) || (tpsMeasurement.EDMKind == EDMKind.ReflectorlessTracking))
                    {
                        tpsReflector.Value.Name = Sprout.Dom.Tps.TPSReflector.Reflectorless.Name;
                    }
                }

                // An unknown EDM mode is inferred from the reflector name, defaulting to
                // reflector.
                if ((tpsMeasurement.EDMKind == EDMKind.Unknown))
                {
                    tpsMeasurement.EDMKind = string.Equals(Sprout.Dom.Tps.TPSReflector.Reflectorless.Name, tpsReflector.Value.Name,
                                               System.StringComparison.InvariantCulture)
                                               ? EDMKind.Reflectorless
                                               : EDMKind.Reflector;
                }

                // NOTE: TargetInformation should be set by the Telescope XML element,
                // so that we'll just add a new reflector name or modify an existing
                // if the constant is filled up.

                // If the target is not a TPSTarget we do not have to change anything
                if (tpsMeasurement.Target is TPSTarget tpsTarget)
                {
                    ITPSReflector tpsMeasurementTargetReflector = tpsTarget.Reflector!;
                    // A NaN constant means none was read, so the constant already on the target's
                    // reflector is kept.
                    if (double.IsNaN(tpsReflector.Value.Constant) && !double.IsNaN(tpsMeasurementTargetReflector.Constant))
                    {
                        tpsReflector.Value.Constant = tpsMeasurementTargetReflector.Constant;
                    }

                    // The target switches to the shared reflector instance from the collection,
                    // which may be an existing equal reflector rather than the one built here.
                    tpsTarget.Reflector = this.tpsReflectors.GetOrAdd(tpsReflector.Value);
                }
            }
            // For singleshot measurements we have to check if the target point
            // has been measured not to be a tps traverse point.
            var target = tpsMeasurement.TargetTechnicalPoint();

            // Traverse points are refined by EDM mode into far-sight for reflector shots and
            // close-sight for reflectorless shots; other modes leave the role unchanged.
            if ((target != null) && (target.PointRole == PointRole.TpsTraverse))
            {
                // If we process a TPS singleshot measurement
                switch (tpsMeasurement!.EDMKind)
                {
                    case Dom.Tps.EDMKind.Reflector:
                    case Dom.Tps.EDMKind.ReflectorTracking:
                        target.PointRole = PointRole.TpsTraverseFarSight;
                        break;
                    case EDMKind.Reflectorless:
                        target.PointRole = PointRole.TpsTraverseCloseSight;
                        break;
                }
            }
        }
    }
}

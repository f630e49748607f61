using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

using Alrinor.Sprout.Data.LandXml.V10;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Strings = Alrinor.Sprout.Data.LandXml.Properties.Resources;



namespace Alrinor.Sprout.Data.LandXml.Import {
  /// <summary>
  /// This class implements the import of a LandXml 1.0 file into a data source.
  /// </summary>
  internal sealed partial class LandXml10FileImport : LandXmlFileImport {
    #region [Private Methods]

    private TPSInstrumentDetail GetOrCreateTPSInstrumentDetails(Survey survey) {
      var equipment = survey.Equipment?.Item as InstrumentDetails;
      if (equipment == null) {
        // Without equipment details the most recently registered instrument detail is reused, so
        // observation groups without equipment inherit the previous instrument.
        return TPSInstrumentDetails.LastOrDefault().Value;
      }

      var tpsInstrumentDetail = new TPSInstrumentDetail() {
        TPSInstrumentInfo = new TPSInstrumentInfo() {
#if OTHER_DOMAIN_VERSION
          Maker = equipment.manufacturer,
#endif
          Type = equipment.model,
          SerialNumber = equipment.serialNumber
        }
      };

      if (equipment.horizontalStandardErrorSpecified) {
#if OTHER_DOMAIN_VERSION
        tpsInstrumentDetail.TPSInstrumentInfo.HorizontalAccuracy = equipment.horizontalStandardError.ToAngle(AngularUnit);
#endif
      }
      if (equipment.verticalStandardErrorPerUnitSpecified) {
#if OTHER_DOMAIN_VERSION
        tpsInstrumentDetail.TPSInstrumentInfo.VerticalAccuracy = equipment.verticalStandardErrorPerUnit.ToAngle(AngularUnit);
#endif
      }

      // Calibration and correction objects always exist, even when the file specifies nothing, so
      // IsValid can be called on them.
      tpsInstrumentDetail.TPSCalibration = new TPSCalibration();
      if (equipment.horizCollimationSpecified) {
#if OTHER_DOMAIN_VERSION
        tpsInstrumentDetail.TPSCalibration.CollimationError = equipment.horizCollimation.ToAngle(AngularUnit);
#endif
      }
      if (equipment.inclineCollimationErrorSpecified) {
        tpsInstrumentDetail.TPSCalibration.VerticalIndexError = equipment.inclineCollimationError.ToAngle(AngularUnit);
      }

      tpsInstrumentDetail.TPSCorrection = new TPSCorrection();
      var corrections = equipment.Corrections;
      if (corrections != null) {
        if (corrections.refractionIndexSpecified) {
#if OTHER_DOMAIN_VERSION
          tpsInstrumentDetail.TPSCorrection.RefractionIndex = corrections.refractionIndex;
#endif
        }
      }

#if OTHER_DOMAIN_VERSION
      var header = survey.Header;
#endif
#if OTHER_DOMAIN_VERSION
      if (header != null) {
        if (header.dateCreatedSpecified) {
          // Marked Local without conversion, the same as the observation timestamps.
          tpsInstrumentDetail.TPSCorrection.Created = DateTime.SpecifyKind(header.dateCreated, DateTimeKind.Local);
        }
        if (header.temperatureSpecified) {
#if OTHER_DOMAIN_VERSION
          tpsInstrumentDetail.TPSCorrection.Temperature = header.temperature.ToTemperature(TemperatureUnit);
#endif
        }
        if (header.pressureSpecified) {
          tpsInstrumentDetail.TPSCorrection.Pressure = header.pressure.ToPressure(PressureUnit);
        }
        if (header.scaleFactorSpecified) {
#if OTHER_DOMAIN_VERSION
          tpsInstrumentDetail.TPSCorrection.ScaleFactor = header.scaleFactor;
#endif
        }
      }
#endif

      // Only features carrying the TPS correction code are applied, in file order, so later
      // features can overwrite values set by earlier ones and by the header.
      if (corrections?.Items != null) {
#if OTHER_DOMAIN_VERSION
        var corrs = (from node in corrections.Items.OfType<Feature>()
                     where node.code == TpsCorrections.Code
                     select node).ToList();
#endif

#if OTHER_DOMAIN_VERSION
        foreach (var corr in corrs) {
          ProcessTPSCorrectionCodes(tpsInstrumentDetail.TPSCorrection, corr.ToDictionary());
        }
#endif
      }

      // Validation runs calibration, then corrections, then instrument info, and the first failure
      // aborts the import. An invalid detail is therefore never registered under its id.
#if OTHER_DOMAIN_VERSION
      if (!tpsInstrumentDetail.TPSCalibration.IsValid()) {
        throw new InvalidDataException("The calibration of the instrument details is invalid.");
      }
#endif
#if OTHER_DOMAIN_VERSION
      if (!tpsInstrumentDetail.TPSCorrection.IsValid()) {
        throw new InvalidDataException(Strings.SURVEYXMLFILE_EQUIPMENT_INSTRUMENT_DETAILS_TPS_CORRECTION_ARE_MISSING_ERROR_MESSAGE);
      }
#endif
#if OTHER_DOMAIN_VERSION
      if (!tpsInstrumentDetail.TPSInstrumentInfo.IsValid()) {
        throw new InvalidDataException(Strings.SURVEYXMLFILE_EQUIPMENT_INSTRUMENT_DETAILS_ARE_MISSING_ERROR_MESSAGE);
      }
#endif

      if (!string.IsNullOrEmpty(equipment.id)) {
        // With TryAdd the first detail stored for an id stays registered and later duplicates are
        // not stored, though the new detail is still returned. An empty id registers nothing.
        TPSInstrumentDetails.TryAdd(equipment.id, tpsInstrumentDetail);
      }

      return tpsInstrumentDetail;
    }

    private Dictionary<string, TechnicalPoint> GetTPSTraverseControlPoints(XmlLinkedNode feature) {
      var dict = new Dictionary<string, TechnicalPoint>();
      if (feature != null) {
#if OTHER_DOMAIN_VERSION
        var targets = from node in feature.ToList()
                      select new KeyValuePair<string, TechnicalPoint>(
                        node.Attributes?["label"]?.Value == TPSTraverseControlPoints.Code
                          ? node.Attributes["value"]?.Value
                          : null,
                        null);
#endif

        // Nodes without the control-point label yield a null key and are dropped. Duplicate names
        // keep one entry, and values stay null until points are resolved.
#if OTHER_DOMAIN_VERSION
        foreach (var target in targets.Where(x => x.Key != null)) {
          dict.TryAdd(target.Key, target.Value);
        }
#endif
      }
      return dict;
    }

    private void ProcessObservationGroup(ObservationGroup observationGroup,
      ITPSInstrumentSetup tpsInstrumentSetup, TPSInstrumentDetail tpsInstrumentDetail) {
      // Marks where this group's instrument measurements start in Measurements, so that only those
      // appended below are attached at the single-observation step.
      var lastIndex = Measurements.Count;

      ProcessTPSInstrumentMeasurements(observationGroup.Items, tpsInstrumentSetup, tpsInstrumentDetail);

      var observations = observationGroup.Items.OfType<ReducedObservation>().ToList();
      // Shared by every observation of the group and handed to
      // CalculateHorizontalAndVerticalDistance by reference.
      double horizontalDistance = 0.000;
      double verticalDistance = 0.000;
      foreach (var observation in observations) {
#if OTHER_DOMAIN_VERSION
        var target = GetOrCreateTPSTarget(
          observation.targetSetupID,
          observation.targetHeightSpecified
            ? observation.targetHeight.ToDistance(HeightUnit)
            : 0.000,
          0.000,
          GetOrCreateMeasuredTechnicalPoint(observation.TargetPoint));
#endif

        var radedHorizontalAngleDirection = new TPSReducedMeasurement() {
#if OTHER_DOMAIN_VERSION
          TPSCorrection = tpsInstrumentDetail.TPSCorrection,
#endif
#if OTHER_DOMAIN_VERSION
          Setup = tpsInstrumentSetup,
#endif
#if OTHER_DOMAIN_VERSION
          Target = target
#endif
        };

        // The referenced point is marked as a target, since it is being sighted from this setup.
        if (radedHorizontalAngleDirection.Target != null) {
#if OTHER_DOMAIN_VERSION
          radedHorizontalAngleDirection.Target.TechnicalPoint.RoleType = PointRole.Target;
#endif
        }

        if (observation.directionSpecified) {
#if OTHER_DOMAIN_VERSION
          radedHorizontalAngleDirection.HorizontalDirection = observation.direction.ToAngle(AngularUnit);
#endif
        }
        if (observation.zenithAngleSpecified) {
          radedHorizontalAngleDirection.VerticalAngle = observation.zenithAngle.ToAngle(AngularUnit);
        }
        if (observation.slopeDistanceSpecified) {
          radedHorizontalAngleDirection.SlopeDistance = observation.slopeDistance.ToDistance(LinearUnit);
        }

        if (observation.timeStampSpecified) {
          // The file time is marked Local as it stands, without conversion.
#if OTHER_DOMAIN_VERSION
          radedHorizontalAngleDirection.DateTime = DateTime.SpecifyKind(observation.timeStamp, DateTimeKind.Local);
#endif
          // The first timestamped observation dates the target and its point. Targets and points
          // already dated keep their date.
#if OTHER_DOMAIN_VERSION
          if (target != null && target.Date == DateTime.MinValue) {
            target.Date = radedHorizontalAngleDirection.DateTime;
            if (target.TechnicalPoint != null && target.TechnicalPoint.DateTime == DateTime.MinValue) {
              target.TechnicalPoint.DateTime = radedHorizontalAngleDirection.DateTime;
            }
          }
#endif
        }

        // When the group holds exactly one reduced observation, the instrument measurements just
        // added by ProcessTPSInstrumentMeasurements are attached to it. With several observations
        // none are attached, because it is unclear which observation they belong to.
        if (observations.Count == 1) {
          for (int measurementNumber = lastIndex; measurementNumber < Measurements.Count; ++measurementNumber) {
#if OTHER_DOMAIN_VERSION
            radedHorizontalAngleDirection.Measurements.Add(Measurements[measurementNumber]);
#endif
          }
        }

        if (observation.horizDistanceSpecified) {
          radedHorizontalAngleDirection.HorizontalDistance = observation.horizDistance.ToDistance(LinearUnit);
        }

        if (observation.elevDiffSpecified) {
          // In height-difference mode the file value runs between instrument and target points, so
          // it is turned into a line-of-sight difference. For example, elevDiff 2.5, instrument
          // height 1.6 and target height 1.3 give 2.5 - 1.6 + 1.3 = 2.2.
          if (VerticalDistanceKind == VerticalDistanceKind.HeightDifference) {
#if OTHER_DOMAIN_VERSION
            radedHorizontalAngleDirection.VerticalDistance = observation.elevDiff.ToDistance(HeightUnit)
              - tpsInstrumentSetup.InstrumentHeight + target.TargetHeight;
#endif
          }
          else {
            radedHorizontalAngleDirection.VerticalDistance = observation.elevDiff.ToDistance(HeightUnit);
          }
        }

        // Computed distances only fill values that are still NaN, so distances given in the file
        // win. The two ref variables live outside the loop and carry over from one observation to
        // the next.
#if OTHER_DOMAIN_VERSION
        if (radedHorizontalAngleDirection.CalculateHorizontalAndVerticalDistance(ref horizontalDistance,
          ref verticalDistance)) {
          if (!double.IsNaN(horizontalDistance) && double.IsNaN(radedHorizontalAngleDirection.HorizontalDistance)) {
            radedHorizontalAngleDirection.HorizontalDistance = horizontalDistance;
          }
          if (!double.IsNaN(verticalDistance) && double.IsNaN(radedHorizontalAngleDirection.VerticalDistance)) {
            radedHorizontalAngleDirection.VerticalDistance = verticalDistance;
          }
        }
#endif

        if (observation.OffsetVals != null) {
          var offset = observation.OffsetVals;
          // An Offset element creates an offset even when none of its components are given.
          radedHorizontalAngleDirection.Offset = new Offset();
          if (offset.offsetInOutSpecified) {
#if OTHER_DOMAIN_VERSION
            radedHorizontalAngleDirection.Offset.Longitudinal = offset.offsetInOut.ToDistance(LinearUnit);
#endif
          }
          if (offset.offsetLeftRightSpecified) {
#if OTHER_DOMAIN_VERSION
            radedHorizontalAngleDirection.Offset.Lateral = offset.offsetLeftRight.ToDistance(LinearUnit);
#endif
          }
          if (offset.offsetUpDownSpecified) {
#if OTHER_DOMAIN_VERSION
            radedHorizontalAngleDirection.Offset.Vertical = offset.offsetUpDown.ToDistance(LinearUnit);
#endif
          }
        }

        Measurements.AddChecked(DataSource, radedHorizontalAngleDirection);
      }
    }
    #endregion
  }
}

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
          Maker = equipment.manufacturer,
          Type = equipment.model,
          SerialNumber = equipment.serialNumber
        }
      };

      if (equipment.horizontalStandardErrorSpecified) {
        tpsInstrumentDetail.TPSInstrumentInfo.HorizontalAccuracy = equipment.horizontalStandardError.ToAngle(AngularUnit);
      }
      if (equipment.verticalStandardErrorPerUnitSpecified) {
        tpsInstrumentDetail.TPSInstrumentInfo.VerticalAccuracy = equipment.verticalStandardErrorPerUnit.ToAngle(AngularUnit);
      }

      // Calibration and correction objects always exist, even when the file specifies nothing, so
      // IsValid can be called on them.
      tpsInstrumentDetail.TPSCalibration = new TPSCalibration();
      if (equipment.horizCollimationErrorSpecified) {
        tpsInstrumentDetail.TPSCalibration.CollimationError = equipment.horizCollimationError.ToAngle(AngularUnit);
      }
      if (equipment.inclineCollimationErrorSpecified) {
        tpsInstrumentDetail.TPSCalibration.VerticalIndexError = equipment.inclineCollimationError.ToAngle(AngularUnit);
      }

      tpsInstrumentDetail.TPSCorrection = new TPSCorrection();
      var corrections = equipment.Corrections;
      if (corrections != null) {
        if (corrections.refractionIndexSpecified) {
          tpsInstrumentDetail.TPSCorrection.RefractionIndex = corrections.refractionIndex;
        }
      }

      var header = survey.Header;
      if (header != null) {
        if (header.dateCreatedSpecified) {
          // Marked Local without conversion, the same as the observation timestamps.
          tpsInstrumentDetail.TPSCorrection.Created = DateTime.SpecifyKind(header.dateCreated, DateTimeKind.Local);
        }
        if (header.temperatureSpecified) {
          tpsInstrumentDetail.TPSCorrection.Temperature = header.temperature.ToTemperature(TemperatureUnit);
        }
        if (header.pressureSpecified) {
          tpsInstrumentDetail.TPSCorrection.Pressure = header.pressure.ToPressure(PressureUnit);
        }
        if (header.scaleFactorSpecified) {
          tpsInstrumentDetail.TPSCorrection.ScaleFactor = header.scaleFactor;
        }
      }

      // Only features carrying the TPS correction code are applied, in file order, so later
      // features can overwrite values set by earlier ones and by the header.
      if (corrections?.Items != null) {
        var corrs = (from node in corrections.Items.OfType<Feature>()
                     where node.code == TpsCorrections.Code
                     select node).ToList();

        foreach (var corr in corrs) {
          ProcessTPSCorrectionCodes(tpsInstrumentDetail.TPSCorrection, corr.ToDictionary());
        }
      }

      // Validation runs calibration, then corrections, then instrument info, and the first failure
      // aborts the import. An invalid detail is therefore never registered under its id.
      if (!tpsInstrumentDetail.TPSCalibration.IsValid()) {
        throw new InvalidDataException("The calibration of the instrument details is invalid.");
      }
      if (!tpsInstrumentDetail.TPSCorrection.IsValid()) {
        throw new InvalidDataException(Strings.SURVEYXMLFILE_EQUIPMENT_INSTRUMENT_DETAILS_TPS_CORRECTION_ARE_MISSING_ERROR_MESSAGE);
      }
      if (!tpsInstrumentDetail.TPSInstrumentInfo.IsValid()) {
        throw new InvalidDataException(Strings.SURVEYXMLFILE_EQUIPMENT_INSTRUMENT_DETAILS_ARE_MISSING_ERROR_MESSAGE);
      }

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
        var targets = from node in feature.ToList()
                      select new KeyValuePair<string, TechnicalPoint>(
                        node.Attributes?["label"]?.Value == TPSTraverseControlPoints.Code
                          ? node.Attributes["value"]?.Value
                          : null,
                        null);

        // Nodes without the control-point label yield a null key and are dropped. Duplicate names
        // keep one entry, and values stay null until points are resolved.
        foreach (var target in targets.Where(x => x.Key != null)) {
          dict.TryAdd(target.Key, target.Value);
        }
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
        var target = GetOrCreateTPSTarget(
          observation.targetSetupID,
          observation.targetHeightSpecified
            ? observation.targetHeight.ToDistance(HeightUnit)
            : 0.000,
          0.000,
          GetOrCreateMeasuredTechnicalPoint(observation.TargetPoint));

        var radedHorizontalAngleDirection = new TPSReducedMeasurement() {
          TPSCorrection = tpsInstrumentDetail.TPSCorrection,
          Setup = tpsInstrumentSetup,
          Target = target
        };

        // The referenced point is marked as a target, since it is being sighted from this setup.
        if (radedHorizontalAngleDirection.Target != null) {
          radedHorizontalAngleDirection.Target.TechnicalPoint.RoleType = PointRole.Target;
        }

        if (observation.directionSpecified) {
          radedHorizontalAngleDirection.HorizontalDirection = observation.direction.ToAngle(AngularUnit);
        }
        if (observation.zenithSpecified) {
          radedHorizontalAngleDirection.VerticalAngle = observation.zenith.ToAngle(AngularUnit);
        }
        if (observation.slopeDistSpecified) {
          radedHorizontalAngleDirection.SlopeDistance = observation.slopeDist.ToDistance(LinearUnit);
        }

        if (observation.timeStampSpecified) {
          // The file time is marked Local as it stands, without conversion.
          radedHorizontalAngleDirection.DateTime = DateTime.SpecifyKind(observation.timeStamp, DateTimeKind.Local);
          // The first timestamped observation dates the target and its point. Targets and points
          // already dated keep their date.
          if (target != null && target.Date == DateTime.MinValue) {
            target.Date = radedHorizontalAngleDirection.DateTime;
            if (target.TechnicalPoint != null && target.TechnicalPoint.Date == DateTime.MinValue) {
              target.TechnicalPoint.Date = radedHorizontalAngleDirection.DateTime;
            }
          }
        }

        // When the group holds exactly one reduced observation, the instrument measurements just
        // added by ProcessTPSInstrumentMeasurements are attached to it. With several observations
        // none are attached, because it is unclear which observation they belong to.
        if (observations.Count == 1) {
          for (int measurementNumber = lastIndex; measurementNumber < Measurements.Count; ++measurementNumber) {
            radedHorizontalAngleDirection.Measurements.Add(Measurements[measurementNumber]);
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
            radedHorizontalAngleDirection.VerticalDistance = observation.elevDiff.ToDistance(HeightUnit)
              - tpsInstrumentSetup.InstrumentHeight + target.TargetHeight;
          }
          else {
            radedHorizontalAngleDirection.VerticalDistance = observation.elevDiff.ToDistance(HeightUnit);
          }
        }

        // Computed distances only fill values that are still NaN, so distances given in the file
        // win. The two ref variables live outside the loop and carry over from one observation to
        // the next.
        if (radedHorizontalAngleDirection.CalculateHorizontalAndVerticalDistance(ref horizontalDistance,
          ref verticalDistance)) {
          if (!double.IsNaN(horizontalDistance) && double.IsNaN(radedHorizontalAngleDirection.HorizontalDistance)) {
            radedHorizontalAngleDirection.HorizontalDistance = horizontalDistance;
          }
          if (!double.IsNaN(verticalDistance) && double.IsNaN(radedHorizontalAngleDirection.VerticalDistance)) {
            radedHorizontalAngleDirection.VerticalDistance = verticalDistance;
          }
        }

        if (observation.Offset != null) {
          var offset = observation.Offset;
          // An Offset element creates an offset even when none of its components are given.
          radedHorizontalAngleDirection.Offset = new Offset();
          if (offset.offsetInOutSpecified) {
            radedHorizontalAngleDirection.Offset.Longitudinal = offset.offsetInOut.ToDistance(LinearUnit);
          }
          if (offset.offsetLeftRightSpecified) {
            radedHorizontalAngleDirection.Offset.Lateral = offset.offsetLeftRight.ToDistance(LinearUnit);
          }
          if (offset.offsetUpDownSpecified) {
            radedHorizontalAngleDirection.Offset.Vertical = offset.offsetUpDown.ToDistance(LinearUnit);
          }
        }

        Measurements.AddChecked(DataSource, radedHorizontalAngleDirection);
      }
    }
    #endregion
  }
}

namespace Alrinor.Sprout.Data.LandXml.Import
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Alrinor.Sprout.Data.LandXml.HeXml.V18;
  using Alrinor.Sprout.Data.LandXml.V12;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Level;
  using Alrinor.Sprout.Dom.Level.Applications;
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Math.Units;

  internal sealed partial class HeXml18FileImport : LandXml12FileImport
  {
    #region Methods

    /// <summary>
    /// Builds one staff reading from a raw observation. Returns null, with levelInstrumentInfo
    /// null, when the observation is null. levelInstrumentInfo is set only when levelCorrectionRef
    /// matches a known instrument detail.
    /// </summary>
    private ILevelMeasurement CreateLevelMeasurement(HexagonLandXMLSurveyLevelSetupsLevelSetupLevelRawObservation hexagonLevelRawObservation, ILevelLineApplication leveLineApplication, Dictionary<string, ILevelTarget> levelTargets, out ILevelInstrumentInfo levelInstrumentInfo)
    {
      levelInstrumentInfo = null;
      if (hexagonLevelRawObservation == null)
        return null;

      ILevelMeasurement levelMeasurement;
      // A reduced measurement is created only when bReduced is both specified and true; an
      // unspecified flag counts as not reduced.
      if (hexagonLevelRawObservation.bReducedSpecified && hexagonLevelRawObservation.bReduced)
        levelMeasurement = new LevelReducedMeasurement();
      else
        levelMeasurement = new LevelMeasurement();

      levelMeasurement.Kind = ToLevelMeasurementKind(hexagonLevelRawObservation.purpose);
      // The timestamp is tagged Local without conversion, so the clock value in the file is kept
      // as it is.
      levelMeasurement.DateTime = DateTime.SpecifyKind(hexagonLevelRawObservation.timeStamp, DateTimeKind.Local);

      if (hexagonLevelRawObservation.manualEnteredSpecified)
        levelMeasurement.SourceKind = hexagonLevelRawObservation.manualEntered ? LevelMeasurementSourceKind.Manually : LevelMeasurementSourceKind.Totally;

      if (hexagonLevelRawObservation.measuredModeSpecified)
        levelMeasurement.Mode = ToLevelMeasureMode(hexagonLevelRawObservation.measuredMode);

      if (hexagonLevelRawObservation.staffReadingSpecified)
        levelMeasurement.StaffReading = hexagonLevelRawObservation.staffReading.ToDistance(HeightUnit);

      if (hexagonLevelRawObservation.horizDistanceSpecified)
        levelMeasurement.HorizontalDistance = hexagonLevelRawObservation.horizDistance.ToDistance(LinearUnit);

      // A missing observation deviation is filled by the quality provider's default errors rather
      // than left unset.
      if (hexagonLevelRawObservation.stdDevObsSpecified)
        levelMeasurement.StandardDeviation = hexagonLevelRawObservation.stdDevObs.ToDistance(HeightUnit);
      else
        this.dataContext.QualityProvider.ApplyDefaultErrors(levelMeasurement);

      if (hexagonLevelRawObservation.stdDevMeanSpecified)
        levelMeasurement.MeanStandardDeviation = hexagonLevelRawObservation.stdDevMean.ToDistance(HeightUnit);

      if (hexagonLevelRawObservation.spreadSpecified)
        levelMeasurement.HeightSpread = hexagonLevelRawObservation.spread.ToDistance(HeightUnit);

      if (hexagonLevelRawObservation.numRepMeasurementsSpecified)
        levelMeasurement.NumberOfMeasurements = hexagonLevelRawObservation.numRepMeasurements;

      if (hexagonLevelRawObservation.azimuthSpecified)
        levelMeasurement.Azimuth = hexagonLevelRawObservation.azimuth.ToAngle(AngularUnit);

      ILevelStaffCorrection levelStaffCorrection = null;
      LandXmlFileImport.LevelInstrumentDetail levelInstrumentDetail;
      // The correction reference links the reading to a known instrument detail, which supplies
      // the earth curvature flag, the staff correction and the instrument info.
      if (!string.IsNullOrEmpty(hexagonLevelRawObservation.levelCorrectionRef) && LevelInstrumentDetails.TryGetValue(hexagonLevelRawObservation.levelCorrectionRef, out levelInstrumentDetail))
      {
        levelMeasurement.ApplyEarthCurvatureCorrection = levelInstrumentDetail.ApplyEarthCurvature;
        levelStaffCorrection = levelInstrumentDetail.LevelStaffCorrection;
        levelInstrumentInfo = levelInstrumentDetail.LevelInstrumentInfo;
      }

      // The staff correction is attached only when the instrument temperature is specified and a
      // correction was found. Without a temperature, the correction stays off the measurement even
      // if the instrument has one.
      if (hexagonLevelRawObservation.instTemperatureSpecified && levelStaffCorrection != null)
      {
        // This writes the temperature into the correction object held by the shared instrument
        // detail, so every reading that uses the same reference overwrites it. The last
        // temperature written is the one that remains.
        levelStaffCorrection.Temperature = hexagonLevelRawObservation.instTemperature.ToTemperature(TemperatureUnit);
        levelMeasurement.StaffCorrection = levelStaffCorrection;
      }

      levelMeasurement.IsActive = true;

      if (hexagonLevelRawObservation.bStaffUpsideDownSpecified)
        levelMeasurement.UpsideDownStaff = hexagonLevelRawObservation.bStaffUpsideDown;

      // levelTargets is shared by all readings of one setup, so targets resolved by earlier
      // readings are available to later ones.
      levelMeasurement.Target = GetLevelTarget(hexagonLevelRawObservation, leveLineApplication, levelTargets, levelMeasurement);

      var offsetVals = hexagonLevelRawObservation.OffsetVals;
      if (offsetVals != null)
      {
        // Only specified components are set; the rest keep the Offset defaults. In-out and
        // left-right use the linear unit, up-down uses the height unit.
        var levelStationOffset = new Offset();

        if (offsetVals.offsetInOutSpecified) levelStationOffset.Length = offsetVals.offsetInOut.ToDistance(LinearUnit);
        if (offsetVals.offsetLeftRightSpecified) levelStationOffset.Right = offsetVals.offsetLeftRight.ToDistance(LinearUnit);
        if (offsetVals.offsetUpDownSpecified) levelStationOffset.Up = offsetVals.offsetUpDown.ToDistance(HeightUnit);
        levelMeasurement.Offset = levelStationOffset;
      }

      var levelRawObservationFieldNote = hexagonLevelRawObservation.FieldNote;
      // The note lines are joined with single spaces. A null or empty line array leaves the
      // description unset.
      if (levelRawObservationFieldNote?.Text != null && levelRawObservationFieldNote.Text.Length != 0)
        levelMeasurement.Description = string.Join(" ", levelRawObservationFieldNote.Text);

      // A non-sight reading whose target point has a stake-out result becomes a setout measurement
      // and overrides the purpose-based kind. This relies on CreateLevelSetoutResults having
      // filled LevelSetoutResults beforehand.
      if (!levelMeasurement.IsSightMeasurement() && !string.IsNullOrEmpty(hexagonLevelRawObservation.TargetPoint?.pntRef))
      {
        ILevelSetoutResult levelSetoutResult;

        if (LevelSetoutResults.TryGetValue(hexagonLevelRawObservation.TargetPoint?.pntRef, out levelSetoutResult))
        {
          levelMeasurement.Kind = LevelMeasurementKind.Setout;
          levelMeasurement.SetoutResult = levelSetoutResult;
        }
      }

      return levelMeasurement;
    }

    /// <summary>
    /// Fills LevelSetoutResults keyed by staked point ID. Level stake-outs are added after general
    /// stake-outs, so AddOrUpdate lets a level result replace a general one for the same point.
    /// Entries with no ID are skipped.
    /// </summary>
    private void CreateLevelSetoutResults()
    {
      var rawApplicationStakeointResults = rawHexagonLandXml?.ApplicationResults?.ApplicationStakeout;
      if (rawApplicationStakeointResults != null)
      {
        for (int i = 0; i < rawApplicationStakeointResults.Length; i++)
        {
          var rawApplicationStakeointResult = rawApplicationStakeointResults[i];
          var levelSetoutResult = CreateLevelSetoutResult(rawApplicationStakeointResult);
          if (levelSetoutResult != null && !string.IsNullOrEmpty(rawApplicationStakeointResult.StakedPointID))
            LevelSetoutResults.AddOrUpdate(rawApplicationStakeointResult.StakedPointID, levelSetoutResult);
        }
      }

      var rawLevelStakeointResults = rawHexagonLandXml?.ApplicationResults?.ApplicationLevelStakeout;
      if (rawLevelStakeointResults != null)
      {
        for (int i = 0; i < rawLevelStakeointResults.Length; i++)
        {
          var rawLevelStakeointResult = rawLevelStakeointResults[i];
          var levelSetoutResult = CreateLevelSetoutResult(rawLevelStakeointResult);
          if (levelSetoutResult != null && !string.IsNullOrEmpty(rawLevelStakeointResult.StakedPointID))
            LevelSetoutResults.AddOrUpdate(rawLevelStakeointResult.StakedPointID, levelSetoutResult);
        }
      }
    }

    /// <summary>
    /// A general stake-out carries only a height difference, so the kind stays Undefined and the
    /// distance and target height are NaN.
    /// </summary>
    private ILevelSetoutResult CreateLevelSetoutResult(HexagonLandXMLApplicationResultsApplicationStakeout applicationStakeout)
    {
      if (applicationStakeout != null)
      {
        var setoutResult = new LevelSetoutResult { DeltaKind = SetoutResultDeltaKind.Undefined, DeltaDistance = double.NaN };
        setoutResult.DeltaHeight = applicationStakeout.StakeoutHeightDiff.ToDistance(HeightUnit);
#if OTHER_DOMAIN_VERSION
        setoutResult.SetTargetHeight(double.NaN);
#endif
        return setoutResult;
      }

      return null;
    }

    private ILevelSetoutResult CreateLevelSetoutResult(HexagonLandXMLApplicationResultsApplicationLevelStakeout levelStakeout)
    {
      if (levelStakeout != null)
      {
        SetoutResultDeltaKind deltaKind;

        // When both deltas are present, Height wins as the kind, but both values are still stored.
        if (levelStakeout.StakedDeltaHeightDiffSpecified)
          deltaKind = SetoutResultDeltaKind.Height;
        else if (levelStakeout.StakedDeltaDistFromChPtSpecified)
          deltaKind = SetoutResultDeltaKind.Distance;
        else
          deltaKind = SetoutResultDeltaKind.Undefined;

        var setoutResult = new LevelSetoutResult();
        setoutResult.DeltaKind = deltaKind;
        setoutResult.DeltaDistance = (levelStakeout.StakedDeltaDistFromChPtSpecified) ? levelStakeout.StakedDeltaDistFromChPt.ToDistance(LinearUnit) : double.NaN;
        setoutResult.DeltaHeight = (levelStakeout.StakedDeltaHeightDiffSpecified) ? levelStakeout.StakedDeltaHeightDiff.ToDistance(HeightUnit) : double.NaN;
#if OTHER_DOMAIN_VERSION
        setoutResult.SetTargetHeight((levelStakeout.DesignHeightSpecified) ? levelStakeout.DesignHeight.ToDistance(HeightUnit) : double.NaN);
#endif
        return setoutResult;
      }

      return null;
    }

    /// <summary>
    /// Builds one setup with its station result and readings; returns null for a null setup.
    /// </summary>
    private ILevelSetup CreateLevelSetup(HexagonLandXMLSurveyLevelSetupsLevelSetup hexagonLevelSetup, ILevelLineApplication leveLineApplication)
    {
      if (hexagonLevelSetup == null)
        return null;

      LevelSetup levelSetup = new LevelSetup
      {
        StationId = hexagonLevelSetup?.name,
        Result = new LevelSetupResult()
      };

      if (hexagonLevelSetup.timeStampSpecified)
        levelSetup.DateTime = DateTime.SpecifyKind(hexagonLevelSetup.timeStamp, DateTimeKind.Local);

      var stationPoint = hexagonLevelSetup.CoordFile;
      // When the station point reference resolves, its point ID replaces the setup name as the
      // StationId; an empty ID keeps the name.
      if (!string.IsNullOrEmpty(stationPoint?.pntRef))
      {
        var levelStationTechnicalPoint = GetTechnicalPoint(stationPoint.pntRef);
#if OTHER_DOMAIN_VERSION
        levelSetup.Station = levelStationTechnicalPoint;
        if (!string.IsNullOrEmpty(levelSetup.Station.PointId()))
          levelSetup.StationId = levelSetup.Station.PointId();
#endif
      }

      var levelStationSetupResult = (LevelSetupResult)levelSetup.Result;
      if (hexagonLevelSetup.deltaHeightSpecified)
        levelStationSetupResult.HeightDifference = hexagonLevelSetup.deltaHeight.ToDistance(HeightUnit);

      // Both sums are needed for either value. For example, forward 40 and back 38 give a station
      // distance of 78 and a balance of +2.
      if (hexagonLevelSetup.sumDistFwdStadiaSpecified && hexagonLevelSetup.sumDistBakStadiaSpecified)
        levelStationSetupResult.StationDistance = (hexagonLevelSetup.sumDistFwdStadia + hexagonLevelSetup.sumDistBakStadia).ToDistance(LinearUnit);

      if (hexagonLevelSetup.sumDistFwdStadiaSpecified && hexagonLevelSetup.sumDistBakStadiaSpecified)
        levelStationSetupResult.StationDistanceBalance = (hexagonLevelSetup.sumDistFwdStadia - hexagonLevelSetup.sumDistBakStadia).ToDistance(LinearUnit);

#if OTHER_DOMAIN_VERSION
      if (hexagonLevelSetup.instrumentHorizonSpecified)
        levelStationSetupResult.StationHeight = hexagonLevelSetup.instrumentHorizon.ToDistance(HeightUnit);
#endif

      var levelRawObservations = hexagonLevelSetup.LevelRawObservation;
      if (levelRawObservations != null)
      {
        Dictionary<string, ILevelTarget> levelTargets = new Dictionary<string, ILevelTarget>();
        for (int i = 0; i < levelRawObservations.Length; i++)
        {
          ILevelInstrumentInfo instrumentInfo;
          var levelRawObservation = levelRawObservations[i];
          var levelMeasurement = this.CreateLevelMeasurement(levelRawObservation, leveLineApplication, levelTargets, out instrumentInfo);
          this.ProcessLevelMeasurement(levelMeasurement, levelSetup);
          // The setup takes the instrument info of the first reading that supplies one; later
          // readings never replace it.
          if (levelSetup.InstrumentInfo == null)
            levelSetup.InstrumentInfo = instrumentInfo;
        }
      }

      return levelSetup;
    }
    #endregion Methods
  }
}

namespace Alrinor.Sprout.Data.LandXml.Import
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Alrinor.Sprout.Data.LandXml.HeXml.V17;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Level;
  using Alrinor.Sprout.Dom.Level.Applications;
  using Alrinor.Sprout.Dom.Persistence.Settings;
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Math.Units;
  using V12 = Alrinor.Sprout.Data.LandXml.V12;

  /// <summary>
  /// This class can import elements described by the Hexagon Level schema version 1.7.
  /// </summary>
  /// <remarks>
  /// Hexagon Level 1.7 = LandXML 1.2 + HeXML 1.7.
  /// </remarks>
  internal sealed partial class HeXml17FileImport : LandXml12FileImport
  {
    #region Methods
    /// <summary>
    /// Converts a HeXml level method type to a Sprout format.
    /// </summary>
    private static LevelMethod ToLevelMethod(LevelMethodType levelMethod)
    {
      // Unrecognised method types map to Unknown rather than throwing.
      switch (levelMethod)
      {
        case LevelMethodType.BF:
          return LevelMethod.BF;
        case LevelMethodType.BFFB:
          return LevelMethod.BFFB;
        case LevelMethodType.BBFF:
          return LevelMethod.BBFF;
        case LevelMethodType.BFBF:
          return LevelMethod.BFBF;
        case LevelMethodType.ABF:
          return LevelMethod.ABF;
        case LevelMethodType.ABFFB:
          return LevelMethod.ABFFB;
        case LevelMethodType.AFBBF:
          return LevelMethod.AFBBF;
        case LevelMethodType.SimBF:
          return LevelMethod.Si;
        case LevelMethodType.SimBFFB:
          return LevelMethod.Si_FB;
        case LevelMethodType.UserDefined:
          return LevelMethod.User;
        default:
          return LevelMethod.Unknown;
      }
    }

    /// <summary>
    /// Connect the resulting technical point of the LevelLineApplication to the MeasurementSetup of the LevelMeasurement.
    /// </summary>
    /// <param name="levelMeasurements">The measurements which was contain in the HeXml file.</param>
    /// <param name="technicalPoint">Resulted technical point.</param>
    /// <remarks>
    /// We add a cross refenence in HeXml file level measurement and technical point. 
    /// That is only redundat data because measurement will be removed when apply and tp is package specific data.
    /// </remarks>
    private static void UpdateTechnicalPoint(ICollection<ILevelMeasurement> levelMeasurements, object technicalPoint)
    {
      // A null technical point leaves the measurements untouched; otherwise every measurement
      // shares one new target instance.
      if (technicalPoint == null)
      {
        return;
      }

      var levelTarget = new LevelTarget { TechnicalPoint = (ITechnicalPoint)technicalPoint };
      foreach (var levelMeasurement in levelMeasurements)
      {
        levelMeasurement.Target = levelTarget;
      }
    }

    private LevelInstrumentDetail CreateLevelInstrumentDetail(HexagonLandXMLSurveyLevelCorrection hexagonLevelCorrection)
    {
      var levelInstrumentDetail = new LevelInstrumentDetail();

      ILevelInstrumentInfo levelInstrumentInfo = null;
      double collimationError;
      if (hexagonLevelCorrection.desHorizontalError == null)
      {
        // NaN marks "no horizontal error in the file"; the checks further down treat NaN as absent
        // rather than as a value to compare.
        collimationError = double.NaN;
      }
      else
      {
        collimationError = hexagonLevelCorrection.desHorizontalError.collimationError.ToRawAngle(this.AngularUnit);
      }

      if (!string.IsNullOrEmpty(hexagonLevelCorrection.name))
      {
        levelInstrumentInfo = this.GetOrCreateLevelInstrumentInfo(hexagonLevelCorrection.name);
        // A registry entry with no collimation error yet (NaN) is filled from this correction and
        // written back under the same name, so later corrections with that name see it as known.
        if (levelInstrumentInfo != null && double.IsNaN(levelInstrumentInfo.CollimationError))
        {
          levelInstrumentInfo = new LevelInstrumentInfo(levelInstrumentInfo as LevelInstrumentInfo) { CollimationError = collimationError };
          this.LevelInstrumentInfos.AddOrUpdate(hexagonLevelCorrection.name, levelInstrumentInfo);
        }
      }

      // Earth curvature is only set when true, leaving the detail's default when the file says
      // false.
      if (hexagonLevelCorrection.applyEarthCurvature)
      {
        levelInstrumentDetail.ApplyEarthCurvature = hexagonLevelCorrection.applyEarthCurvature;
      }

      if (hexagonLevelCorrection.expansionCoeffSpecified)
      {
        levelInstrumentDetail.LevelStaffCorrection = this.CreateLevelStaffCorrection(hexagonLevelCorrection);
      }

      levelInstrumentDetail.LevelInstrumentInfo = levelInstrumentInfo;
      // An instrument info that already holds a collimation error is not overwritten in the shared
      // registry; when the file's value differs by more than 0.0001 this detail gets its own copy
      // instead, so other corrections keep the stored value.
      if (levelInstrumentInfo != null && !double.IsNaN(levelInstrumentInfo.CollimationError) && Math.Abs(
                                                                    levelInstrumentInfo.CollimationError - collimationError) >
                                                                  0.0001)
      {
        levelInstrumentDetail.LevelInstrumentInfo =
          new LevelInstrumentInfo((LevelInstrumentInfo)levelInstrumentInfo) { CollimationError = collimationError };
      }

      return levelInstrumentDetail;
    }

    private void CreateLevelLineApplication(HexagonLandXMLSurveyLevelSetups hexagonLevelSetups)
    {
      LevelLineApplication levelLineApplication = new LevelLineApplication
      {
#if OTHER_DOMAIN_VERSION // LevelLineApplication.Name stands in no part
        Name = hexagonLevelSetups.name,
#endif
#if OTHER_DOMAIN_VERSION // LevelLineApplication.LevelMethod stands in no part
        LevelMethod = ToLevelMethod(hexagonLevelSetups.levelMethod),
#endif
        StaffOneId = hexagonLevelSetups.staffOneId,
        StaffTwoId = hexagonLevelSetups.staffTwoId,
#if OTHER_DOMAIN_VERSION // LevelLineApplication.LevelLineParameter stands in no part
        LevelLineParameter = LevelSettings.CreateLevelLineParameter(this.levelSettings),
#endif
#if OTHER_DOMAIN_VERSION // LevelLineResult.BalanceMethod stands in no part
        Result = new LevelLineResult { BalanceMethod = LevelLineBalanceMethod.Standard }
#endif
      };
      // The staff correction is only copied to the line parameters when the file holds exactly one
      // correction; with several, none is chosen here and each measurement takes its own through
      // levelCorrectionRef.
      if (LevelInstrumentDetails.Count == 1)
      {
        var levelCorrection = LevelInstrumentDetails.FirstOrDefault();
        if (levelCorrection.Value.LevelStaffCorrection != null)
        {
#if OTHER_DOMAIN_VERSION // LevelLineApplication.LevelLineParameter stands in no part
          ((ILevelLineParameter)levelLineApplication.LevelLineParameter).LevelStaffCorrection = levelCorrection.Value.LevelStaffCorrection;
#endif
        }
      }

      if (hexagonLevelSetups.timeStampSpecified)
      {
        levelLineApplication.DateTime = DateTime.SpecifyKind(hexagonLevelSetups.timeStamp, DateTimeKind.Local);
      }

      if (hexagonLevelSetups.dHeightTotalSpecified)
      {
#if OTHER_DOMAIN_VERSION // LevelLineApplication.Height stands in no part
        levelLineApplication.Height = hexagonLevelSetups.dHeightTotal.ToDistance(this.HeightUnit);
#endif
      }

      if (hexagonLevelSetups.distanceBalance != null)
      {
        levelLineApplication.Distance = hexagonLevelSetups.distanceBalance.ToDistance(this.LinearUnit);
      }

      if (hexagonLevelSetups.Items != null)
      {
        var startPoint = hexagonLevelSetups.Items.ChoiceElement(hexagonLevelSetups.ItemsElementName, ItemsChoiceType.Start) as V12.PointType;
        var endPoint = hexagonLevelSetups.Items.ChoiceElement(hexagonLevelSetups.ItemsElementName, ItemsChoiceType.End) as V12.PointType;
        if (!string.IsNullOrEmpty(startPoint?.pntRef))
        {
          levelLineApplication.StartPoint = this.GetTechnicalPoint(startPoint.pntRef);
        }

        if (!string.IsNullOrEmpty(endPoint?.pntRef))
        {
          levelLineApplication.EndPoint = this.GetTechnicalPoint(endPoint.pntRef);
        }

        // Items mixes start, end and setup elements; only setup elements are turned into level
        // setups, and setups that yield null are skipped.
        foreach (var hexagonLevelSetup in hexagonLevelSetups.Items.OfType<HexagonLandXMLSurveyLevelSetupsLevelSetup>().ToList())
        {
#if OTHER_DOMAIN_VERSION // needs CreateLevelSetup (guarded above)
          ILevelSetup levelSetup = this.CreateLevelSetup(hexagonLevelSetup, levelLineApplication);
#endif
#if OTHER_DOMAIN_VERSION // needs levelSetup (guarded above)
          if (levelSetup != null)
          {
            levelLineApplication.LevelSetups.Add(levelSetup);
          }
#endif
        }
      }

      // Processing runs before the line is stored, so the registry under the setups id only
      // receives the processed line; a repeated id replaces the earlier line.
      ProcessLevelLineApplication(levelLineApplication);
      this.LevelLineApplications.AddOrUpdate(hexagonLevelSetups.id, levelLineApplication);
    }

    private ILevelMeasurement CreateLevelMeasurement(HexagonLandXMLSurveyLevelSetupsLevelSetupLevelRawObservation hexagonLevelRawObservation, ILevelLineApplication leveLineApplication, Dictionary<string, ILevelTarget> levelTargets, out ILevelInstrumentInfo levelInstrumentInfo)
    {
      ILevelMeasurement levelMeasurement;
      levelInstrumentInfo = null;
      if (hexagonLevelRawObservation == null)
      {
        return null;
      }

      // The reduced flag counts only when it is both specified and true; otherwise a plain
      // measurement is created.
      if (hexagonLevelRawObservation.bReducedSpecified && hexagonLevelRawObservation.bReduced)
      {
        levelMeasurement = new LevelReducedMeasurement();
      }
      else
      {
        levelMeasurement = new LevelMeasurement();
      }

      levelMeasurement.Kind = ToLevelMeasurementKind(hexagonLevelRawObservation.purpose);
      // The timestamp is always taken as local time, whether or not it is marked specified.
      levelMeasurement.DateTime = DateTime.SpecifyKind(hexagonLevelRawObservation.timeStamp, DateTimeKind.Local);
      // SourceKind stays at its default when the manual flag is absent from the file.
      if (hexagonLevelRawObservation.manualEnteredSpecified)
      {
        if (hexagonLevelRawObservation.manualEntered)
        {
          levelMeasurement.SourceKind = LevelMeasurementSourceKind.UserEntered;
        }
        else
        {
          levelMeasurement.SourceKind = LevelMeasurementSourceKind.Measured;
        }
      }

      if (hexagonLevelRawObservation.measuredModeSpecified)
      {
        levelMeasurement.Mode = ToLevelMeasureMode(hexagonLevelRawObservation.measuredMode);
      }

      if (hexagonLevelRawObservation.staffReadingSpecified)
      {
        levelMeasurement.StaffReading = hexagonLevelRawObservation.staffReading.ToDistance(this.HeightUnit);
      }

      if (hexagonLevelRawObservation.horizDistanceSpecified)
      {
        levelMeasurement.HorizontalDistance = hexagonLevelRawObservation.horizDistance.ToDistance(this.LinearUnit);
      }

      // Without a standard deviation in the file the quality provider fills in defaults, so the
      // value is never left unset.
      if (hexagonLevelRawObservation.stdDevObsSpecified)
      {
        levelMeasurement.StandardDeviation = hexagonLevelRawObservation.stdDevObs.ToDistance(this.HeightUnit);
      }
      else
      {
        this.dataContext.QualityProvider.ApplyDefaultErrors(levelMeasurement);
      }

      if (hexagonLevelRawObservation.stdDevMeanSpecified)
      {
        levelMeasurement.MeanStandardDeviation = hexagonLevelRawObservation.stdDevMean.ToDistance(this.HeightUnit);
      }

      if (hexagonLevelRawObservation.spreadSpecified)
      {
        levelMeasurement.HeightSpread = hexagonLevelRawObservation.spread.ToDistance(this.HeightUnit);
      }

      if (hexagonLevelRawObservation.numRepMeasurementsSpecified)
      {
        levelMeasurement.NumberOfMeasurements = hexagonLevelRawObservation.numRepMeasurements;
      }

      if (hexagonLevelRawObservation.azimuthSpecified)
      {
        levelMeasurement.Azimuth = hexagonLevelRawObservation.azimuth.ToAngle(this.AngularUnit);
      }

      ILevelStaffCorrection staffCorrection = null;
      if (!string.IsNullOrEmpty(hexagonLevelRawObservation.levelCorrectionRef))
      {
        LevelInstrumentDetail levelInstrumentDetail;
        if (this.LevelInstrumentDetails.TryGetValue(hexagonLevelRawObservation.levelCorrectionRef, out levelInstrumentDetail))
        {
          levelMeasurement.ApplyEarthCurvatureCorrection = levelInstrumentDetail.ApplyEarthCurvature;
          staffCorrection = levelInstrumentDetail.LevelStaffCorrection;
          levelInstrumentInfo = levelInstrumentDetail.LevelInstrumentInfo;
        }
      }

      // The staff correction is attached only when a temperature is given, so a measurement
      // without instTemperature has no staff correction even if its referenced correction defines
      // one. The temperature is written into the shared correction object, so the last measurement
      // read sets it for every holder of that reference.
      if (hexagonLevelRawObservation.instTemperatureSpecified && staffCorrection != null)
      {
        staffCorrection.Temperature = hexagonLevelRawObservation.instTemperature.ToTemperature(this.TemperatureUnit);
        levelMeasurement.StaffCorrection = staffCorrection;
      }

      levelMeasurement.IsActive = true;
      if (hexagonLevelRawObservation.bStaffUpsideDownSpecified)
      {
        levelMeasurement.UpsideDownStaff = hexagonLevelRawObservation.bStaffUpsideDown;
      }

      // The target is resolved after the other fields are set, since the measurement itself is
      // passed to GetLevelTarget.
      levelMeasurement.Target = this.GetLevelTarget(hexagonLevelRawObservation, leveLineApplication, levelTargets, levelMeasurement);
      var offsetVals = hexagonLevelRawObservation.OffsetVals;
      if (offsetVals != null)
      {
        var offset = new Offset();
        if (offsetVals.offsetInOutSpecified)
        {
          offset.Length = offsetVals.offsetInOut.ToDistance(this.LinearUnit);
        }

        if (offsetVals.offsetLeftRightSpecified)
        {
          offset.Right = offsetVals.offsetLeftRight.ToDistance(this.LinearUnit);
        }

        if (offsetVals.offsetUpDownSpecified)
        {
          offset.Up = offsetVals.offsetUpDown.ToDistance(this.HeightUnit);
        }

        levelMeasurement.Offset = offset;
      }

      var fieldNote = hexagonLevelRawObservation.FieldNote;
      if (fieldNote?.Text != null && fieldNote.Text.Length > 0)
      {
        // Multiple note lines are joined into one description separated by the platform line
        // break.
        levelMeasurement.Description = string.Join(Environment.NewLine, fieldNote.Text);
      }

      // Only non-sight measurements can become set-out results; a matching target point reference
      // overrides the kind taken from purpose above.
      if (!levelMeasurement.IsSightMeasurement())
      {
        if (!string.IsNullOrEmpty(hexagonLevelRawObservation.TargetPoint?.pntRef))
        {
          ILevelSetoutResult setoutResult;
          if (this.LevelSetoutResults.TryGetValue(hexagonLevelRawObservation.TargetPoint?.pntRef, out setoutResult))
          {
            levelMeasurement.Kind = LevelMeasurementKind.ResultSetup;
            levelMeasurement.SetoutResult = setoutResult;
          }
        }
      }

      return levelMeasurement;
    }
    #endregion
  }
}

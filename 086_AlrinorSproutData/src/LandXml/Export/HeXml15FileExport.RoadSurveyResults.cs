namespace Alrinor.Sprout.Data.LandXml.Export
{
  using System;
  using System.Globalization;
  using Alrinor.Sprout.Data.LandXml.HeXml.V15;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Extended;
  using Alrinor.Sprout.Dom.Stakeout.Applications;
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Math.Units;

  /// <summary>
  /// Export format for exporting LandXml files for Hex 2.0 * Hardware,
  /// based on the more recently released LandXml 1.2 format
  /// </summary>
  internal sealed partial class HeXml15FileExport : LandXml12FileExport
  {
    /// <summary>
    /// Picks the builder for the concrete result type. Returns null for any other result type, and
    /// callers then leave the road element out.
    /// </summary>
    private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadStakeoutResult roadStakeoutResult, 
      IStakeoutApplication stakeoutApplication)
    {
      // The first matching type wins, so keep this order if one result implements several of these
      // interfaces. The crown case is taken only when stakeoutApplication is present; a crown
      // result without one falls through to the later checks.
      if (roadStakeoutResult is IRoadCrownStakeoutResult roadCrownStakeoutResult && stakeoutApplication != null)
        return this.CreateHexagonApplicationRoadRunnerRoad(roadCrownStakeoutResult, stakeoutApplication);
      else if (roadStakeoutResult is IRoadLayerStakeoutResult roadLayerStakeoutResult)
        return this.CreateHexagonApplicationRoadRunnerRoad(roadLayerStakeoutResult, stakeoutApplication);
      else if (roadStakeoutResult is IRoadStringlineStakeoutResult roadStringlineStakeoutResult)
        return this.CreateHexagonApplicationRoadRunnerRoad(roadStringlineStakeoutResult, stakeoutApplication);
      else if (roadStakeoutResult is IRoadSlopeStakeoutResult roadSlopeStakeoutResult)
        return this.CreateHexagonApplicationRoadRunnerRoad(roadSlopeStakeoutResult, stakeoutApplication);
      else if (roadStakeoutResult is IRoadXSlopeStakeoutResult roadXSlopeStakeoutResult)
        return this.CreateHexagonApplicationRoadRunnerRoad(roadXSlopeStakeoutResult, stakeoutApplication);
      else
        return null;
    }

    /// <summary>
    /// Builds the road element for a cross slope check. Every distance is converted to the job's
    /// linear unit. A NaN value leaves both the value and its Specified flag unset, so the element
    /// is omitted from the file.
    /// </summary>
    private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(IRoadXSlopmiviLorResult roadXSlopmiviLorResult,
      IStakeoutApplication stakeoutApplication)
    {
      HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad landXmlRoad;

      // apply common parameters first: RoadPointNo, RoadTaskType
      landXmlRoad = this.CreateCommonHexagonApplicationRoadRunnerRoad(roadXSlopmiviLorResult, stakeoutApplication);
      // The common builder may refuse the result; pass the null on rather than filling a partial
      // element.
      if (landXmlRoad == null)
        return null;

#if OTHER_DOMAIN_VERSION // L10N (guarded above)
      landXmlRoad.RoadTaskType = L10N.Constants.RoadXSlopeResultName;
#endif

      if (double.IsNaN(roadXSlopmiviLorResult.DeltaHeightLeftStringline) == false)
      {
        // The serializer writes a value only when its Specified flag is true, so set the flag
        // together with the value.
        landXmlRoad.RoadHeightDiffLeftStringlineSpecified = true;
        landXmlRoad.RoadHeightDiffLeftStringline =
          roadXSlopmiviLorResult.DeltaHeightLeftStringline.ToDistanceInUnit(LinearUnit);
      }

      if (double.IsNaN(roadXSlopmiviLorResult.DeltaHeightRightStringline) == false)
      {
        landXmlRoad.RoadHeightDiffRightStringlineSpecified = true;
        landXmlRoad.RoadHeightDiffRightStringline =
          roadXSlopmiviLorResult.DeltaHeightRightStringline.ToDistanceInUnit(LinearUnit);
      }

      if (double.IsNaN(roadXSlopmiviLorResult.DeltaHeightReferenceStringline) == false)
      {
        landXmlRoad.RoadHeightDiffReferenceStringlineSpecified = true;
        landXmlRoad.RoadHeightDiffReferenceStringline = 
          roadXSlopmiviLorResult.DeltaHeightReferenceStringline.ToDistanceInUnit(LinearUnit);
      }

#if OTHER_DOMAIN_VERSION // IRoadXSlopmiviLorResult.RoadHeightDifferenceCrossSlope
      if (double.IsNaN(roadXSlopmiviLorResult.RoadHeightDifferenceCrossSlope) == false)
      {
        landXmlRoad.RoadHeightDifferenceCrossSlopeSpecified = true;
        landXmlRoad.RoadHeightDifferenceCrossSlope =
          roadXSlopmiviLorResult.RoadHeightDifferenceCrossSlope.ToDistanceInUnit(LinearUnit);
      }
#endif

      if (double.IsNaN(roadXSlopmiviLorResult.OffsetLeftStringline) == false)
      {
        landXmlRoad.RoadOffsetLeftStringlineSpecified = true;
        landXmlRoad.RoadOffsetLeftStringline = roadXSlopmiviLorResult.OffsetLeftStringline.ToDistanceInUnit(LinearUnit);
      }

      if (double.IsNaN(roadXSlopmiviLorResult.OffsetRightStringline) == false)
      {
        landXmlRoad.RoadOffsetRightStringlineSpecified = true;
        landXmlRoad.RoadOffsetRightStringline = roadXSlopmiviLorResult.OffsetRightStringline.ToDistanceInUnit(LinearUnit);
      }

      if (double.IsNaN(roadXSlopmiviLorResult.OffsetReferenceStringline) == false)
      {
        landXmlRoad.RoadOffsetReferenceStringlineSpecified = true;
        landXmlRoad.RoadOffsetReferenceStringline =
          roadXSlopmiviLorResult.OffsetReferenceStringline.ToDistanceInUnit(LinearUnit);
      }

#if OTHER_DOMAIN_VERSION // IRoadXSlopmiviLorResult.RoadOffsetCrossSlope
      if (double.IsNaN(roadXSlopmiviLorResult.RoadOffsetCrossSlope) == false)
      {
        landXmlRoad.RoadOffsetCrossSlopeSpecified = true;
        landXmlRoad.RoadOffsetCrossSlope = roadXSlopmiviLorResult.RoadOffsetCrossSlope.
          ToDistanceInUnit(LinearUnit);
      }
#endif

#if OTHER_DOMAIN_VERSION // IRoadXSlopmiviLorResult.DeltaHeightHinge
      if (double.IsNaN(roadXSlopmiviLorResult.DeltaHeightHinge) == false)
      {
        landXmlRoad.RoadHeightDiffHingeSpecified = true;
        landXmlRoad.RoadHeightDiffHinge = roadXSlopmiviLorResult.DeltaHeightHinge.ToDistanceInUnit(LinearUnit);
      }
#endif

      // Cross Slope Errors
#if OTHER_DOMAIN_VERSION // IRoadXSlopmiviLorResult.Ratio
      double referenceSlope = 1.0d / roadXSlopmiviLorResult.Ratio;
#endif
      // Ratio is run over rise, so a ratio of 50 gives 1/50 = 0.02. A NaN ratio is left out. A
      // zero ratio gives infinity, not NaN, so it still passes this check.
#if OTHER_DOMAIN_VERSION // referenceSlope (guarded above)
      if (double.IsNaN(referenceSlope) == false)
      {
        landXmlRoad.RoadCrossSlopeSpecified = true;
        // The cross slope is always written in percent, whatever the job's slope unit is.
        landXmlRoad.RoadCrossSlope = 
          Alrinor.Sprout.Math.Units.UnitExtensions.ToSlopeInUnit(referenceSlope, SlopeUnit.Percent);
      }
#endif
#if OTHER_DOMAIN_VERSION // IRoadXSlopmiviLorResult.RoadCrossSlopeWidth
      if (double.IsNaN(roadXSlopmiviLorResult.RoadCrossSlopeWidth) == false)
      {
        landXmlRoad.RoadCrossSlopeWidthSpecified = true;
        landXmlRoad.RoadCrossSlopeWidth = roadXSlopmiviLorResult.RoadCrossSlopeWidth.ToDistanceInUnit(LinearUnit);
      }
#endif

      // Written unconditionally; this is a flag, not a measured value.
#if OTHER_DOMAIN_VERSION // IRoadXSlopmiviLorResult.BaseHeightManual
      landXmlRoad.BaseHeightManual = roadXSlopmiviLorResult.BaseHeightManual;
#endif

      // stakeoutApplication must not be null here, because its Parameter is read. The reference
      // line names are written only when the parameter has the cross slope type.
      var parameter = stakeoutApplication.Parameter as IStakeoutRoadXSlopeParameter;
      if (parameter != null)
      {
        landXmlRoad.RoadStringLineName1 = parameter.LeftStringlineName;
        // The right stringline name goes into the defined hinge field; the file has no separate
        // right stringline name field.
        landXmlRoad.RoadDefinedHinge = parameter.RightStringlineName;
      }

      return landXmlRoad;
    }

    /// <summary>
    /// Builds the road element for a stringline check: the offset and height difference to one
    /// line, plus that line's name.
    /// </summary>
    private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(
      IRoadStringlinmiviLorResult roadStringlinmiviLorResult, IStakeoutApplication stakeoutApplication)
    {

      // apply common parameters first: RoadPointNo, RoadTaskType
      HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad landXmlRoad = this.
        CreateCommonHexagonApplicationRoadRunnerRoad(roadStringlinmiviLorResult, stakeoutApplication);

      // No element when the common part could not be built.
      if (landXmlRoad == null)
        return null;

#if OTHER_DOMAIN_VERSION // L10N (guarded above)
      landXmlRoad.RoadTaskType = L10N.Constants.RoadXSlopeStringlinmiviLorResultName;
#endif

      // This field is a string with no Specified flag, so it stays unset when the offset is NaN.
      // The invariant culture keeps a decimal point whatever the machine's locale.
      if (double.IsNaN(roadStringlinmiviLorResult.StringlineOffset) == false)
        landXmlRoad.RoadOffset1stLine = roadStringlinmiviLorResult.StringlineOffset.ToDistanceInUnit(LinearUnit).ToString(
          CultureInfo.InvariantCulture);

      if (double.IsNaN(roadStringlinmiviLorResult.DeltaHeightStringline) == false)
      {
        landXmlRoad.RoadHeightDiff1stLineSpecified = true;
        landXmlRoad.RoadHeightDiff1stLine = roadStringlinmiviLorResult.DeltaHeightStringline.
          ToDistanceInUnit(LinearUnit);
      }

      // The line name is set only when the parameter has the stringline type; otherwise it stays
      // empty.
      var parameter = stakeoutApplication.Parameter as IStakeoutRoadStringlineParameter;
      if (parameter != null)
        landXmlRoad.RoadStringLineName1 = parameter.StringlineName;

      return landXmlRoad;
    }

    /// <summary>
    /// Builds the road element for a slope check. It covers the design slope, the hinge, the second
    /// line, the slope offsets, the traveller height and the direction to the point.
    /// </summary>
    private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(
      IRoadSlopmiviLorResult roadSlopmiviLorResult, IStakeoutApplication stakeoutApplication)
    {
      // apply common parameters first: RoadPointNo, RoadTaskType
      HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad landXmlRoad = this.
        CreateCommonHexagonApplicationRoadRunnerRoad(roadSlopmiviLorResult, stakeoutApplication);

      // No element when the common part could not be built.
      if (landXmlRoad == null)
        return null;

#if OTHER_DOMAIN_VERSION // L10N (guarded above)
      landXmlRoad.RoadTaskType = L10N.Constants.RoadSlopeResultName;
#endif
      // Written unconditionally, even when the ratio is NaN.
      landXmlRoad.SlopeManualDesign = roadSlopmiviLorResult.SlopeManualDesign;

      // Same inversion as the cross slope: ratio 50 gives 0.02. Only a NaN ratio suppresses both
      // slope fields.
      double referenceSlope = 1.0d / roadSlopmiviLorResult.Ratio;
      if (double.IsNaN(referenceSlope) == false)
      {
        landXmlRoad.InputByPercentSpecified = true;
        landXmlRoad.InputByPercent =
          Alrinor.Sprout.Math.Units.UnitExtensions.ToSlopeInUnit(referenceSlope, SlopeUnit.Percent);

        landXmlRoad.InputBySlopeSpecified = true;
        // The angle form is derived from the same percent value as InputByPercent, so the two
        // fields always come from one ratio.
        landXmlRoad.InputBySlope =
          (Alrinor.Sprout.Math.Units.UnitExtensions.ToSlopeInUnit(referenceSlope, SlopeUnit.Percent)).
          ToAngleInUnit(AngularUnit);
      }

      if (double.IsNaN(roadSlopmiviLorResult.DeltaHeightSecondLine) == false)
      {
        landXmlRoad.RoadHeightDiff2ndLineSpecified = true;
        landXmlRoad.RoadHeightDiff2ndLine = roadSlopmiviLorResult.DeltaHeightSecondLine.ToDistanceInUnit(LinearUnit);
      }

      if (double.IsNaN(roadSlopmiviLorResult.HeightDifference) == false)
      {
        landXmlRoad.RoadHeightDiffSlopeSpecified = true;
        landXmlRoad.RoadHeightDiffSlope = roadSlopmiviLorResult.HeightDifference.ToDistanceInUnit(LinearUnit);
      }

      if (double.IsNaN(roadSlopmiviLorResult.DeltaHeightHinge) == false)
      {
        landXmlRoad.RoadDefinedHingeHeightDiffSpecified = true;
        landXmlRoad.RoadDefinedHingeHeightDiff = roadSlopmiviLorResult.DeltaHeightHinge.
          ToDistanceInUnit(LinearUnit);
      }

#if OTHER_DOMAIN_VERSION // IRoadSlopmiviLorResult.OffsetDefinedHinge
      if (double.IsNaN(roadSlopmiviLorResult.OffsetDefinedHinge) == false)
      {
        landXmlRoad.RoadDefinedHingeOffsetSpecified = true;
        landXmlRoad.RoadDefinedHingeOffset = roadSlopmiviLorResult.OffsetDefinedHinge.ToDistanceInUnit(LinearUnit);
      }
#endif

      if (double.IsNaN(roadSlopmiviLorResult.OffsetSlope) == false)
      {
        landXmlRoad.RoadOffsetSlopeSpecified = true;
        landXmlRoad.RoadOffsetSlope = roadSlopmiviLorResult.OffsetSlope.ToDistanceInUnit(LinearUnit);
      }

      if (double.IsNaN(roadSlopmiviLorResult.OffsetSecondLine) == false)
      {
        landXmlRoad.RoadOffset2ndLineSpecified = true;
        landXmlRoad.RoadOffset2ndLine = roadSlopmiviLorResult.OffsetSecondLine.ToDistanceInUnit(LinearUnit);
      }

      if (double.IsNaN(roadSlopmiviLorResult.OffsetHinge) == false)
      {
        landXmlRoad.RoadOffsetHingeSpecified = true;
        landXmlRoad.RoadOffsetHinge = roadSlopmiviLorResult.OffsetHinge.ToDistanceInUnit(LinearUnit);
      }

      // DeltaHeightHinge is written here a second time, to the general hinge field as well as to
      // the defined hinge field above.
      if (double.IsNaN(roadSlopmiviLorResult.DeltaHeightHinge) == false)
      {
        landXmlRoad.RoadHeightDiffHingeSpecified = true;
        landXmlRoad.RoadHeightDiffHinge = roadSlopmiviLorResult.DeltaHeightHinge.ToDistanceInUnit(LinearUnit);
      }

      if (double.IsNaN(roadSlopmiviLorResult.TravellerHeight) == false)
      {
        landXmlRoad.RoadTravellerHeightSpecified = true;
        landXmlRoad.RoadTravellerHeight = roadSlopmiviLorResult.TravellerHeight.ToDistanceInUnit(LinearUnit);
      }

      // Always written, unlike the NaN-guarded values, so the manual flag appears even when no
      // traveller height is given.
#if OTHER_DOMAIN_VERSION // IRoadSlopmiviLorResult.TravellerHeightMode
      landXmlRoad.RoadTravellerHeightManual = roadSlopmiviLorResult.TravellerHeightMode.IsManual();
#endif

#if OTHER_DOMAIN_VERSION // IRoadSlopmiviLorResult.DirectionToPoint
      if (double.IsNaN(roadSlopmiviLorResult.DirectionToPoint) == false)
      {
        landXmlRoad.RoadDirectionToPointSpecified = true;
        // Direction is converted to the job's angular unit, not the linear one.
        landXmlRoad.RoadDirectionToPoint = roadSlopmiviLorResult.DirectionToPoint.ToAngleInUnit(AngularUnit);
      }
#endif

      // Names are set only for a slope parameter; otherwise both stay empty.
      var parameter = stakeoutApplication.Parameter as IStakeoutRoadSlopeParameter;
      if (parameter != null)
      {
#if OTHER_DOMAIN_VERSION // IStakeoutRoadSlopeParameter.StringlineName
        landXmlRoad.RoadStringLineName1 = parameter.StringlineName;
#endif
        // The same stringline name fills both the first line name and the defined hinge.
#if OTHER_DOMAIN_VERSION // IStakeoutRoadSlopeParameter.StringlineName
        landXmlRoad.RoadDefinedHinge = parameter.StringlineName;
#endif
      }

      return landXmlRoad;
    }
  }
}

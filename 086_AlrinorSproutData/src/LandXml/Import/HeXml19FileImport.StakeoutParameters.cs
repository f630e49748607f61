using AutoMapper;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Data.LandXml.Import
{
  internal sealed partial class HeXml19FileImport : LandXml12FileImport
  {
    /// <summary>
    /// Returns the stakeout parameters.
    /// </summary>
    /// <param name="applicationRoadRunnerRoad">The application road runner road parameters.</param>
    /// <returns>Stakeout parameter.</returns>
#if OTHER_DOMAIN_VERSION // CreateStakeoutParameters inner guard left no return
    private IStakeoutParameter CreateStakeoutParameters( HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad )
    {
      // A null road or an unrecognised task type falls through to the default case and yields no
      // parameter, so callers must accept null.
#if OTHER_DOMAIN_VERSION // StakeoutTaskTypes missing
      switch ( applicationRoadRunnerRoad?.RoadTaskType )
      {
        default:
          return null;

        case StakeoutTaskTypes.CROWN:
          return CreateStakeoutRoadCrownParameter( applicationRoadRunnerRoad );

        case StakeoutTaskTypes.LAYER:
          return CreateStakeoutRoadLayerParameter( applicationRoadRunnerRoad );

        case StakeoutTaskTypes.STRINGLINE:
          return CreateStakeoutRoadStringlineParameter( applicationRoadRunnerRoad );

        case StakeoutTaskTypes.DTM:
          return CreateStakeoutRoadDtmParameter( applicationRoadRunnerRoad );

        case StakeoutTaskTypes.XSLOPES:
          return CreateStakeoutRoadXSlopeParameter( applicationRoadRunnerRoad );

        case StakeoutTaskTypes.SLOPES:
          return CreateStakeoutRoadSlopeParameter( applicationRoadRunnerRoad );
      }
#endif
    }
#endif

    /// <summary>
    /// Returns the stakeout reference feature parameters.
    /// </summary>
    /// <param name="refLineCommon">The reference line common parameters.</param>
    /// <returns>Stakeout reference feature parameter.</returns>
    private IStakeoutParameter CreateStakeoutReferenceFeatureParameter( RefLineCommon refLineCommon )
    {
      // Both the type and the identifier must be present; either one being null or empty yields no
      // parameter rather than a partial one.
      if ( string.IsNullOrEmpty( refLineCommon?.RefLineType ) )
        return null;

      if ( string.IsNullOrEmpty( refLineCommon.RefLine_ID ) )
        return null;

      var stakeoutReferenceFeatureParameter = new StakeoutReferenceFeatureParameter();
      // When the identifier matches neither a line nor an area, the parameter is still returned,
      // with no reference feature, after the common fields are processed.
      if ( Lines.TryGetValue( refLineCommon.RefLine_ID, out Line line ) )
        stakeoutReferenceFeatureParameter.ReferenceFeature = line;

      // A line takes precedence over an area when both collections hold the same identifier; the
      // area is consulted only if no line matched.
#if OTHER_DOMAIN_VERSION // area assigned in a guarded statement
      if ( null == stakeoutReferenceFeatureParameter.ReferenceFeature && Areas.TryGetValue( refLineCommon.RefLine_ID, out Alrinor.Sprout.Dom.Features.Area area ) )
        stakeoutReferenceFeatureParameter.ReferenceFeature = area;
#endif

      ProcessStakeoutParameter( refLineCommon, stakeoutReferenceFeatureParameter );

      return stakeoutReferenceFeatureParameter;
    }

    /// <summary>
    /// Creates road crown parameters.
    /// </summary>
    /// <param name="applicationRoadRunnerRoad">The application road runner road.</param>
    /// <returns>A new road crown parameters.</returns>
    private IStakeoutParameter CreateStakeoutRoadCrownParameter( HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad )
    {
      var stakeoutRoadParameter = new StakeoutRoadCrownParameter();
#if OTHER_DOMAIN_VERSION // StakeoutRoadCrownParameter.Name
      stakeoutRoadParameter.Name = applicationRoadRunnerRoad.RoadCentreLineName;
#endif
      // For a crown task the right stringline takes the centre line name and the left takes the
      // first stringline name.
      stakeoutRoadParameter.RightStringlineName = applicationRoadRunnerRoad.RoadCentreLineName;
      stakeoutRoadParameter.LeftStringlineName = applicationRoadRunnerRoad.RoadStringLineName1;
      ProcessStakeoutParameter( applicationRoadRunnerRoad, stakeoutRoadParameter );
      return stakeoutRoadParameter;
    }

    /// <summary>
    /// Creates road dtm parameters.
    /// </summary>
    /// <param name="applicationRoadRunnerRoad">The application road runner road.</param>
    /// <returns>A new road DTM parameters.</returns>
    private IStakeoutParameter CreateStakeoutRoadDtmParameter( HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad )
    {
      var stakeoutRoadParameter = new StakeoutRoadDTMParameter();
#if OTHER_DOMAIN_VERSION // StakeoutRoadDTMParameter.Name
      stakeoutRoadParameter.Name = applicationRoadRunnerRoad.RoadSurface;
#endif
      ProcessStakeoutParameter( applicationRoadRunnerRoad, stakeoutRoadParameter );
      return stakeoutRoadParameter;
    }

    /// <summary>
    /// Creates road layer parameters.
    /// </summary>
    /// <param name="applicationRoadRunnerRoad">The application road runner road.</param>
    /// <returns>A new road layer parameters.</returns>
    private IStakeoutParameter CreateStakeoutRoadLayerParameter( HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad )
    {
      var stakeoutRoadParameter = new StakeoutRoadLayerParameter();
#if OTHER_DOMAIN_VERSION // StakeoutRoadLayerParameter.Name
      stakeoutRoadParameter.Name = applicationRoadRunnerRoad.RoadLeftStringlineName;
#endif
#if OTHER_DOMAIN_VERSION // StakeoutRoadLayerParameter.Name2
      stakeoutRoadParameter.Name2 = applicationRoadRunnerRoad.RoadRightStringlineName;
#endif
      ProcessStakeoutParameter( applicationRoadRunnerRoad, stakeoutRoadParameter );
      return stakeoutRoadParameter;
    }

    /// <summary>
    /// Creates road slope parameters.
    /// </summary>
    /// <param name="applicationRoadRunnerRoad">The application road runner road.</param>
    /// <returns>A new road slope parameters.</returns>
    private IStakeoutParameter CreateStakeoutRoadSlopeParameter( HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad )
    {
      var stakeoutRoadParameter = new StakeoutRoadSlopeParameter();
#if OTHER_DOMAIN_VERSION // StakeoutRoadSlopeParameter.Name
      stakeoutRoadParameter.Name = applicationRoadRunnerRoad.RoadHingeName;
#endif
#if OTHER_DOMAIN_VERSION // StakeoutRoadSlopeParameter.Name2
      stakeoutRoadParameter.Name2 = applicationRoadRunnerRoad.Road2ndLineName;
#endif
      ProcessStakeoutParameter( applicationRoadRunnerRoad, stakeoutRoadParameter );
      return stakeoutRoadParameter;
    }

    /// <summary>
    /// Creates road stringline parameters.
    /// </summary>
    /// <param name="applicationRoadRunnerRoad">The application road runner road.</param>
    /// <returns>A new road stringline parameters.</returns>
    private IStakeoutParameter CreateStakeoutRoadStringlineParameter( HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad )
    {
      var stakeoutRoadParameter = new StakeoutRoadStringlineParameter();
#if OTHER_DOMAIN_VERSION // StakeoutRoadStringlineParameter.Name
      stakeoutRoadParameter.Name = applicationRoadRunnerRoad.RoadStringLineName1;
#endif
      ProcessStakeoutParameter( applicationRoadRunnerRoad, stakeoutRoadParameter );
      return stakeoutRoadParameter;
    }

    /// <summary>
    /// Creates road XSlope parameters.
    /// </summary>
    /// <param name="applicationRoadRunnerRoad">The application road runner road</param>
    /// <returns>A new road XSlope parameters.</returns>
    private IStakeoutParameter CreateStakeoutRoadXSlopeParameter( HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad )
    {
      var stakeoutRoadParameter = new StakeoutRoadXSlopeParameter();
#if OTHER_DOMAIN_VERSION // StakeoutRoadXSlopeParameter.Name
      stakeoutRoadParameter.Name = applicationRoadRunnerRoad.RoadLeftStringlineName;
#endif
      // For a cross-slope task the second name is the centre line, paired with the left stringline
      // as the first name.
#if OTHER_DOMAIN_VERSION // StakeoutRoadXSlopeParameter.Name2
      stakeoutRoadParameter.Name2 = applicationRoadRunnerRoad.RoadCentreLineName;
#endif
      ProcessStakeoutParameter( applicationRoadRunnerRoad, stakeoutRoadParameter );
      return stakeoutRoadParameter;
    }

    /// <summary>
    /// Gets and process the stakeout application.
    /// </summary>
    /// <param name="applicationType">Type of the application.</param>
    /// <param name="createStakeoutParameter">The create stakeout parameter.</param>
    /// <param name="createStakeoutResult">The create stakeout result.</param>
    private void GetAndProcessStakeoutApplication( ApplicationType applicationType, Func<ApplicationType, IStakeoutParameter> createStakeoutParameter, Func<ApplicationType, IStakeoutResult> createStakeoutResult )
    {
      if ( string.IsNullOrEmpty( applicationType?.ApplicationNumber ) )
        return;

      // Records that share an application number are merged into one application: only the first
      // record sets the date and parameter, and every later record only adds its result.
      if ( !StakeoutApplications.TryGetValue( applicationType.ApplicationNumber, out StakeoutApplication stakeoutApplication ) )
      {
        stakeoutApplication = new StakeoutApplication();
        // The start time wins over the end time; if neither is specified the date keeps its
        // default. Both are marked Local because the file carries no time zone.
        if ( applicationType.ApplicationStartDateTimeSpecified )
          stakeoutApplication.DateTime = DateTime.SpecifyKind( applicationType.ApplicationStartDateTime, DateTimeKind.Local );
        else if ( applicationType.ApplicationEndDateTimeSpecified )
          stakeoutApplication.DateTime = DateTime.SpecifyKind( applicationType.ApplicationEndDateTime, DateTimeKind.Local );

        // The parameter is built once, when the application is first seen, so parameter fields in
        // later records with the same number are ignored.
        stakeoutApplication.Parameter = createStakeoutParameter?.Invoke( applicationType );

        // The value was just shown to be absent, so this add is expected to succeed; it runs only
        // after the application is fully built.
        StakeoutApplications.TryAdd( applicationType.ApplicationNumber, stakeoutApplication );
      }

      // A null result is skipped, so an application can exist with a parameter and no results.
      stakeoutApplication.Results.AddIfNotNull( createStakeoutResult?.Invoke( applicationType ) );
    }

    /// <summary>
    /// Processes the reference line survey result.
    /// </summary>
    /// <param name="refLineCommon">The reference line common parameters.</param>
    /// <param name="referenceLinmiviLorResult">The reference line survey results.</param>
    private void ProcessReferenceLinmiviLorResult( RefLineCommon refLineCommon, IReferenceLinmiviLorResult referenceLinmiviLorResult )
    {
      // Each value is copied only when its Specified flag is set, so values that are absent from
      // the file leave the result's existing values untouched.
#if OTHER_DOMAIN_VERSION // ProcessReferenceLineMeasStkDesignChainage missing
      if ( refLineCommon.RefLineMeasStkDesignChainageSpecified )
        ProcessReferenceLineMeasStkDesignChainage( refLineCommon, referenceLinmiviLorResult );
#endif

      // Distances are converted using the file's linear unit, so the stored values do not depend
      // on the unit the file was written in.
#if OTHER_DOMAIN_VERSION // IReferenceLinmiviLorResult.MeasuredStkDistStart
      if ( refLineCommon.RefLineMeasStkDistStartSpecified )
        referenceLinmiviLorResult.MeasuredStkDistStart = refLineCommon.RefLineMeasStkDistStart.ToDistance( LinearUnit );
#endif

      if ( refLineCommon.RefLineMeasSDHingeSpecified )
        referenceLinmiviLorResult.SlopeDistanceHinge = refLineCommon.RefLineMeasSDHinge.ToDistance( LinearUnit );

      if ( refLineCommon.RefLineDesignHingeHorSpecified )
        referenceLinmiviLorResult.HorizontalOffsetHinge = refLineCommon.RefLineDesignHingeHor.ToDistance( LinearUnit );

      if ( refLineCommon.RefLineMeasHDHingeSpecified )
        referenceLinmiviLorResult.HorizontalDistanceHinge = refLineCommon.RefLineMeasHDHinge.ToDistance( LinearUnit );

      // The slope ratio is a plain number and is copied without unit conversion.
#if OTHER_DOMAIN_VERSION // IReferenceLinmiviLorResult.DesignSlopeRatio
      if ( refLineCommon.RefLineDesignSlopeRatioSpecified )
        referenceLinmiviLorResult.DesignSlopeRatio = refLineCommon.RefLineDesignSlopeRatio;
#endif

#if OTHER_DOMAIN_VERSION // IReferenceLinmiviLorResult.RefLineMeasZLocalOffset
      if ( refLineCommon.RefLineMeasZLocalOffsetSpecified )
        referenceLinmiviLorResult.RefLineMeasZLocalOffset = refLineCommon.RefLineMeasZLocalOffset.ToDistance( LinearUnit );
#endif

      if ( refLineCommon.RefLineDesignHingeVertSpecified )
        referenceLinmiviLorResult.VerticalOffsetHinge = refLineCommon.RefLineDesignHingeVert.ToDistance( LinearUnit );

      // The reference system is rebuilt from each record's own projection and datum fields, so
      // records in the same file can use different systems.
#if OTHER_DOMAIN_VERSION // GetCoordinateReferenceSystem missing
      var coordinateReferenceSystem = GetCoordinateReferenceSystem( refLineCommon.RefLineProjectionType, refLineCommon.RefLineProjectionZone, refLineCommon.RefLineHorDatumType,
                                                                    refLineCommon.RefLineVerDatumType, refLineCommon.RefLineHeightType, refLineCommon.RefLineHeightKindSpecified );
#endif

      // The height passed in is the measured hinge value minus the local Z offset, so a hinge of
      // 12.40 with a local offset of 0.15 gives 12.25; the offset is subtracted even when its
      // Specified flag is false, in which case the field's default value is used.
#if OTHER_DOMAIN_VERSION // IReferenceLinmiviLorResult.RefLineMeas
      referenceLinmiviLorResult.RefLineMeas = CreatePosition( coordinateReferenceSystem, refLineCommon.RefLineMeasEast, refLineCommon.RefLineMeasNorth, refLineCommon.RefLineMeasHinge - refLineCommon.RefLineMeasZLocalOffset, refLineCommon.RefLineMeasHghtAlt );
#endif
    }
  }
}

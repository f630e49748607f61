using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using NLog;
using ISproutCoordinateSystem = Alrinor.Sprout.Dom.ICoordinateReferenceSystem;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Creates the stakeout applications.
        /// </summary>
        private void CreateStakeoutApplications()
        {
            // Files without an application results section contain no stakeout data, so nothing is
            // created.
            var applicationResults = this.rawHexagonLandXml.ApplicationResults;
            if (applicationResults == null)
            {
                return;
            }

            #region Process stakeout point results.
            // Point stakeouts have no design parameters, so no parameter factory is passed.
            var stakeoutApplications = applicationResults.ApplicationStakeout;
            if (stakeoutApplications != null)
            {
                for (int i = 0; i < stakeoutApplications.Length; i++)
                {
                    var application = stakeoutApplications[i];
                    this.GetAndProcessStakeoutApplication(
                        application, 
                        null,
                        c => this.CreatePointStakeoutResult(c));
                }
            }
            #endregion Process stakeout point results.

            #region Process stakeout road runner results.

            // Roads and both reference line application kinds share one parameter factory, which
            // picks the builder by runtime type.
            if (applicationResults.ApplicationRoadRunnerRoad != null)
            {
                var roadRunnerRoad = applicationResults.ApplicationRoadRunnerRoad;
                for (int i = 0; i < roadRunnerRoad.Length; i++)
                {
                    var road = roadRunnerRoad[i];
                    this.GetAndProcessStakeoutApplication(
                        road,
                        this.CreateStakeoutParameters,
                        c => this.CreateRoadStakeoutResult(c));
                }
            }
            #endregion Process stakeout road runner results.

            #region Process reference line stakeout results.
            var refLineStakeouts = applicationResults.ApplicationRefLineStakeout;
            if (refLineStakeouts != null)
            {
                for (int i = 0; i < refLineStakeouts.Length; i++)
                {
                    var stakeout = refLineStakeouts[i];
                    this.GetAndProcessStakeoutApplication(
                        stakeout,
                        this.CreateStakeoutParameters,
                        c => this.CreateReferenceLineStakeoutResult(c));
                }
            }
            #endregion Process reference line stakeout results.

            #region Process reference line survey results.
            var referenceLinmiviLors = applicationResults.ApplicationReflineMeasure;
            if (referenceLinmiviLors != null)
            {
                for (int i = 0; i < referenceLinmiviLors.Length; i++)
                {
                    var application = referenceLinmiviLors[i];
                    this.GetAndProcessStakeoutApplication(
                        application,
                        this.CreateStakeoutParameters,
                        c => this.CreateReferenceLinmiviLorResult(c));
                }
            }
            #endregion Process reference line survey results.

            #region Process stakeout level results.

            // Level stakeouts, like point stakeouts, are processed without design parameters.
            var stakeoutLevels = applicationResults.ApplicationLevelStakeout;
            if (stakeoutLevels != null)
            {
                for (int i = 0; i < stakeoutLevels.Length; i++)
                {
                    var stakeout = stakeoutLevels[i];
                    this.GetAndProcessStakeoutApplication(
                        stakeout,
                        null,
                        c => this.CreatePointLevelStakeoutResult(c));
                }
            }
            #endregion Process stakeout level results.
        }

        private IStakeoutParameter CreateStakeoutParameters(ApplicationType applicationType)
        {
            // Reference line applications are tried first; anything that is neither a reference
            // line nor a road yields no parameters.
            var refLineCommon = applicationType as RefLineCommon;
            if (refLineCommon != null)
            {
                return this.CreateStakeoutParameters(refLineCommon);
            }

            var road = applicationType as HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad;

            return road == null ? null : this.CreateStakeoutParameters(road);
        }

        /// <summary>
        /// Creates the stakeout parameter matching the reference line type.
        /// </summary>
        /// <param name="refLineCommon">The reference line common.</param>
        /// <returns>Returns the stakeout parameter, or null if the reference line type is not supported.</returns>
        private IStakeoutParameter CreateStakeoutParameters(RefLineCommon refLineCommon)
        {
            // A missing application or empty type yields null, which callers treat as "no design
            // parameters" rather than an error.
            if (string.IsNullOrEmpty(refLineCommon?.RefLineType))
            {
                return null;
            }

#if OTHER_DOMAIN_VERSION // LandXmlConstants missing
            switch (refLineCommon.RefLineType)
            {
                case LandXmlConstants.StakepointReferenceFeature:
                    return this.CreateStakeoutReferenceFeatureParameter(refLineCommon);
                case LandXmlConstants.StakepointHorizontalAlignLine:
                    return this.CreateStakeoutLineSegmentParameter(refLineCommon);
                case LandXmlConstants.StakepointHorizontalAlignArc:
                    return this.CreateStakeoutArcParameter(refLineCommon);
            }
#endif

            // Unknown reference line types fall through to null instead of throwing, so
            // unsupported types are skipped silently.
            return null;
        }

        /// <summary>
        /// Creates the stakeout parameter for an arc stakeout application.
        /// </summary>
        /// <param name="refLineCommon">The reference line common.</param>
        /// <returns>Returns the stakeout parameter if the stakeout application contained an arc.</returns>
        private IStakeoutParameter CreateStakeoutArcParameter(RefLineCommon refLineCommon)
        {
            // Repeats the type check so the method also stays correct when called directly rather
            // than through the type switch.
#if OTHER_DOMAIN_VERSION // LandXmlConstants missing
            if (refLineCommon == null || refLineCommon.RefLineType != LandXmlConstants.StakepointHorizontalAlignArc)
            {
                return null;
            }
#endif

            var parameter = new StakeoutArcParameter { FeatureId = refLineCommon.Name };

#if OTHER_DOMAIN_VERSION // CS0029 Cannot implicitly convert type 'CoordSysKind' to 'string'
            string coordinateSystem = refLineCommon.RefLineCoordSysKind;
#endif

            // The surface ID reference is passed twice, filling two separate arguments, and only
            // the height-kind flag is forwarded, not the height kind itself.
#if OTHER_DOMAIN_VERSION // CS1503 Argument 1: cannot convert from 'string' to 'System.Collections.Generi, CS1503 Argument 2: cannot convert from 'string' to 'System.Collections.
            ISproutCoordinateSystem crs = this.CreateCoordinateSystem(
                coordinateSystem,
                refLineCommon.Name,
                refLineCommon.Desc,
                refLineCommon.RefLineSurfaceIDRef,
                refLineCommon.RefLineSurfaceIDRef,
                refLineCommon.RefLineHeightKindSpecified);
#endif

            // Length and radius are converted from the file's linear unit and left unset when the
            // file omits them.
            if (refLineCommon.RefLineArcLengthSpecified)
            {
                parameter.Length = refLineCommon.RefLineArcLength.ToDistance(this.LinearUnit);
            }

            if (refLineCommon.RefLineArcRadiusSpecified)
            {
                parameter.Radius = refLineCommon.RefLineArcRadius.ToDistance(this.LinearUnit);
            }

            // The arc start is built when any one of its coordinate or eccentricity flags is set;
            // eccentricity flags alone still create a position from the unspecified easting,
            // northing and height values.
            if (refLineCommon.RefLineArcStartPointNorthingSpecified
                || refLineCommon.RefLineArcStartPointEastingSpecified
                || refLineCommon.RefLineArcStartPointHtSpecified
                || refLineCommon.RefLineArcStartPointEccentNorthingSpecified
                || refLineCommon.RefLineArcStartPointEccentEastingSpecified)
            {
#if OTHER_DOMAIN_VERSION // CS7036 There is no argument given that corresponds to the required parameter 
                parameter.StartPosition = this.CreatePosition(
                    crs,
                    refLineCommon.RefLineArcStartPointEasting,
                    refLineCommon.RefLineArcStartPointEastingSpecified,
                    refLineCommon.RefLineArcStartPointNorthing,
                    refLineCommon.RefLineArcStartPointNorthingSpecified,
                    refLineCommon.RefLineArcStartPointHt,
                    refLineCommon.RefLineArcStartPointHtSpecified);
#endif
#if OTHER_DOMAIN_VERSION // StakeoutArcParameter.StartPositionId
                parameter.StartPositionId = refLineCommon.RefLineArcStartPointID;
#endif
            }

            // The second arc point is treated as the end position; unlike the start point, no
            // point ID is copied for it.
            if (refLineCommon.RefLineArc2ndPointEccentNorthingSpecified
                || refLineCommon.RefLineArc2ndPointEccentEastingSpecified
                || refLineCommon.RefLineArc2ndPointOrthoHtSpecified
                || refLineCommon.RefLineArc2ndPointEastingSpecified
                || refLineCommon.RefLineArc2ndPointNorthingSpecified)
            {
#if OTHER_DOMAIN_VERSION // CS7036 There is no argument given that corresponds to the required parameter 
                parameter.EndPosition = this.CreatePosition(
                    crs,
                    refLineCommon.RefLineArc2ndPointEasting,
                    refLineCommon.RefLineArc2ndPointEastingSpecified,
                    refLineCommon.RefLineArc2ndPointNorthing,
                    refLineCommon.RefLineArc2ndPointNorthingSpecified,
                    refLineCommon.RefLineArc2ndPointOrthoHt,
                    refLineCommon.RefLineArc2ndPointOrthoHtSpecified);
#endif
            }

            // Shared stakeout data is applied after the type-specific values so both parameter
            // kinds receive it the same way before returning.
            this.ProcessStakeoutParameter(refLineCommon, parameter);

            return parameter;
        }

        /// <summary>
        /// Creates the stakeout parameter for a line segment stakeout application.
        /// </summary>
        /// <param name="refLineCommon">The reference line common.</param>
        /// <returns>Returns the stakeout parameter if the stakeout application contained a line segment.</returns>
        private IStakeoutParameter CreateStakeoutLineSegmentParameter(RefLineCommon refLineCommon)
        {
            // Guards against being handed a reference line of another type; such input yields
            // null.
#if OTHER_DOMAIN_VERSION // LandXmlConstants missing
            if (refLineCommon == null || refLineCommon.RefLineType != LandXmlConstants.StakepointHorizontalAlignLine)
            {
                return null;
            }
#endif

            var parameter = new StakeoutLineSegmentParameter { FeatureId = refLineCommon.Name };

#if OTHER_DOMAIN_VERSION // CS0029 Cannot implicitly convert type 'CoordSysKind' to 'string'
            string coordinateSystem = refLineCommon.RefLineCoordSysKind;
#endif

#if OTHER_DOMAIN_VERSION // CS1503 Argument 1: cannot convert from 'string' to 'System.Collections.Generi, CS1503 Argument 2: cannot convert from 'string' to 'System.Collections.
            ISproutCoordinateSystem crs = this.CreateCoordinateSystem(
                coordinateSystem,
                refLineCommon.Name,
                refLineCommon.Desc,
                refLineCommon.RefLineSurfaceIDRef,
                refLineCommon.RefLineSurfaceIDRef,
                refLineCommon.RefLineHeightKindSpecified);
#endif

            // Distance and angle are read together under the length flag alone, so a bearing angle
            // is taken even if only the length was flagged in the file.
            if (refLineCommon.RefLineLenBearingSpecified)
            {
#if OTHER_DOMAIN_VERSION // StakeoutLineSegmentParameter.Distance
                parameter.Distance = refLineCommon.RefLineLenBearing.ToDistance(this.LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // StakeoutLineSegmentParameter.Angle
                parameter.Angle = refLineCommon.RefLineAngBearing.ToAngle(this.AngularUnit);
#endif
            }

            // Start and end are always assigned, unlike the guarded arc positions; what
            // CreatePosition returns when no flags are set decides whether the segment carries
            // positions at all.
#if OTHER_DOMAIN_VERSION // StakeoutLineSegmentParameter.Start
            parameter.Start = this.CreatePosition(
                crs,
                refLineCommon.RefLineStartPointEast,
                refLineCommon.RefLineStartPointEastSpecified,
                refLineCommon.RefLineStartPointNorth,
                refLineCommon.RefLineStartPointNorthSpecified,
                refLineCommon.RefLineStartPointOrthoHt,
                refLineCommon.RefLineStartPointOrthoHtSpecified);
#endif

#if OTHER_DOMAIN_VERSION // StakeoutLineSegmentParameter.StartId
            parameter.StartId = refLineCommon.RefLineStartPointID;
#endif

#if OTHER_DOMAIN_VERSION // StakeoutLineSegmentParameter.End
            parameter.End = this.CreatePosition(
                crs,
                refLineCommon.RefLineEndPointEast,
                refLineCommon.RefLineEndPointEastSpecified,
                refLineCommon.RefLineEndPointNorth,
                refLineCommon.RefLineEndPointNorthSpecified,
                refLineCommon.RefLineEndPointOrthoHt,
                refLineCommon.RefLineEndPointOrthoHtSpecified);
#endif

#if OTHER_DOMAIN_VERSION // StakeoutLineSegmentParameter.EndId
            parameter.EndId = refLineCommon.RefLineEndPointID;
#endif

            // Grade is copied as a raw value without unit conversion.
            if (refLineCommon.RefLineGradeSpecified)
            {
                parameter.Grade = refLineCommon.RefLineGrade;
            }

            this.ProcessStakeoutParameter(refLineCommon, parameter);

            return parameter;
        }
    }
}

/*
 * Maps a road survey result to a RoadStakeoutKind by testing it against result interfaces in a
 * fixed order. Stakeout results come first (stringline, cross slope, slope, crown, layer), then
 * check results (stringline, cross slope, slope, crown, layer, DTM). The first interface that
 * matches decides, so a result implementing several of them gets the earliest kind. Both slope
 * branches are split further by the IsLocalManual and IsManual helpers.
 */
using Alrinor.Sprout.Dom.Stakeout.Applications;

namespace Alrinor.Sprout.Dom
{
    public static class RoadSurveyResultExtensions
    {
        public static RoadStakeoutKind Kind(this IRoadSurveyResult roadSurveyResult)
        {
            var stringlineStakeoutResult = roadSurveyResult as IRoadStringlineStakeoutResult;
            if (stringlineStakeoutResult != null)
            {
                return RoadStakeoutKind.StakeStringline;
            }

            var xSlopeStakeoutResult = roadSurveyResult as IRoadXSlopeStakeoutResult;
            if (xSlopeStakeoutResult != null)
            {
                return RoadStakeoutKind.StakeXSlope;
            }

            // A slope result splits three ways: local manual for "Design" with an Undefined offset
            // direction, manual for "Design" with a defined one, and plain slope otherwise.
            var slopeStakeoutResult = roadSurveyResult as IRoadSlopeStakeoutResult;
            if (slopeStakeoutResult != null)
            {
                // Local manual must be tested before IsManual, although the two conditions cannot
                // both hold for the same result.
                if (slopeStakeoutResult.IsLocalManual())
                {
                    return RoadStakeoutKind.StakeLocalManualSlope;
                }

                return slopeStakeoutResult.IsManual() ? RoadStakeoutKind.StakeManualSlope : RoadStakeoutKind.StakeSlope;
            }

            {
                // The extra braces only scope these locals; they do not change the order of the
                // tests.
                var crownStakeoutResult = roadSurveyResult as IRoadCrownStakeoutResult;
                if (crownStakeoutResult != null)
                {
                    return RoadStakeoutKind.StakeCrown;
                }
            }

            {
                var layerStakeoutResult = roadSurveyResult as IRoadLayerStakeoutResult;
                if (layerStakeoutResult != null)
                {
                    return RoadStakeoutKind.StakeLayer;
                }
            }

            // Check kinds are tried only after every stakeout interface has failed to match.
            var stringlinmiviLorResult = roadSurveyResult as IRoadStringlinmiviLorResult;
            if (stringlinmiviLorResult != null)
            {
                return RoadStakeoutKind.CheckStringline;
            }

            var xSlopmiviLorResult = roadSurveyResult as IRoadXSlopmiviLorResult;
            if (xSlopmiviLorResult != null)
            {
                return RoadStakeoutKind.CheckXSlope;
            }

            // This is the same three-way split as the stakeout slope branch, giving the Check
            // slope kinds.
            var slopmiviLorResult = roadSurveyResult as IRoadSlopmiviLorResult;
            if (slopmiviLorResult != null)
            {
                if (slopmiviLorResult.IsLocalManual())
                {
                    return RoadStakeoutKind.CheckLocalManualSlope;
                }

                return slopmiviLorResult.IsManual() ? RoadStakeoutKind.CheckManualSlope : RoadStakeoutKind.CheckSlope;
            }

            var crownSurveyResult = roadSurveyResult as IRoadCrownSurveyResult;
            if (crownSurveyResult != null)
            {
                return RoadStakeoutKind.CheckCrown;
            }

            var layerSurveyResult = roadSurveyResult as IRoadLayerSurveyResult;
            if (layerSurveyResult != null)
            {
                return RoadStakeoutKind.CheckLayer;
            }

            var dtmSurveyResult = roadSurveyResult as IRoadDTMSurveyResult;
            if (dtmSurveyResult != null)
            {
                return RoadStakeoutKind.CheckDTM;
            }

            // A null input also ends here, because as yields null for each test.
            return RoadStakeoutKind.Undefined;
        }
    }
}

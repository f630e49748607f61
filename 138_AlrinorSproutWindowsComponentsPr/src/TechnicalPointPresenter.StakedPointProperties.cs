using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Windows.Components.Contracts;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal sealed partial class TechnicalPointPresenter : EntityPresenter<ITechnicalPoint>, IHandle<ModelChangedEventArgs>
    {
        /// <summary>
        /// Builds the property-grid rows for a design point from its stakeout application's
        /// results. Returns an empty list when no stakeout application can be found for the point.
        /// Rows are appended in display order, so the order of the Add calls below is the order the
        /// user sees.
        /// </summary>
        private List<PropertyDefinition> GetStakedPointPropertyDefinitions(ITechnicalPoint viewModel)
        {
            var propertyDefinitions = new List<PropertyDefinition>();

            // The stakeoutApplication field is looked up only when it is still null, so a value
            // found on an earlier call is reused and the query cache is not consulted again.
            if (stakeoutApplication == null)
                stakeoutApplication = DocumentContext.QueryCache.TechnicalPointToStakeoutApplication[viewModel].FirstOrDefault();

            // No application means there are no results to show, so the grid gets no rows at all
            // rather than a partial set.
            if (stakeoutApplication == null)
                return propertyDefinitions;

            // Stays null unless a point result is found inside the results block; a null value
            // ends the method before the point-delta rows are added.
            IPointStakeoutResult pointResult = null;

            if (stakeoutApplication?.Results != null)
            {
                // Survey and stakeout results are matched to this point by reference equality on
                // TechnicalPoint. Only the first match of each kind is used, so duplicates beyond
                // the first are ignored.
                var surveyResult = stakeoutApplication.Results.OfType<IRoadSurveyResult>().FirstOrDefault(r => r.TechnicalPoint == viewModel);
                var stakeoutResult = stakeoutApplication.Results.OfType<IRoadStakeoutResult>().FirstOrDefault(r => r.TechnicalPoint == viewModel);

                // Preview means the point has been surveyed but has no stakeout result yet. Normal
                // mode needs both results. A stakeout result without a survey result falls into
                // neither branch, so no type-specific rows are added in that case.
                var isPreview = surveyResult != null && stakeoutResult == null;
                var isNormal = surveyResult != null && stakeoutResult != null;

                // The type checks below are separate ifs, not else-ifs. A result that matched more
                // than one type would therefore get every matching row set appended, with the
                // shared rows such as NAME repeated.
                if (isPreview)
                {
                    // add properties that should be displayed while previewing
                    if (surveyResult is RoadStringlinmiviLorResult)
                    {
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.NAME));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.RESULTKIND));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.TECHNICALPOINT));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.TECHNICALPOINTX));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.DSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.DOFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.INTERSECTIONX));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.INTERSECTIONY));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.REFHEIGHT));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.HEIGHTDIFFTOSOURCE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.CURRENTELEVATION));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.INTERSECTIONINFACE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.DELTAEASTING));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.DELTANORTHING));
                    }

                    if (surveyResult is RoadXSlopmiviLorResult)
                    {
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.NAME));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.RESULTKIND));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.TECHNICALPOINT));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.TECHNICALPOINTX));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.DSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.DOFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.REFHEIGHT));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.HEIGHTDIFFTOSOURCE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.CURRENTELEVATION));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.HEADING));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.DISTANCE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.DELTAELEVATION));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.CURRENTEASTING));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.CURRENTNORTHING));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.CURRENTXSLOPE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.XSLOPEDELTAXSLOPE));
                    }

                    if (surveyResult is RoadSlopmiviLorResult)
                    {
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.NAME));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.RESULTKIND));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.TECHNICALPOINT));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.TECHNICALPOINTX));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.DSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.DOFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.REFHEIGHT));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.HEIGHTDIFFTOSOURCE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.CURRENTELEVATION));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.SLOPETARGET));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.CURRENTSLOPE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.DELTASLOPE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.SLOPEDELTASLOPE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.BEST1POINT));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.BEST1OFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.BEST1ELEVATION));
                    }

                    if (surveyResult is RoadCrownSurveyResult)
                    {
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.NAME));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.RESULTKIND));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.TECHNICALPOINT));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.TECHNICALPOINTX));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.DSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.DOFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.LEFTSLOPETARGET));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.RIGHTSLOPETARGET));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.REFHEIGHT));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.HEIGHTDIFFTOSOURCE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.CURRENTELEVATION));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.HEADING));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.CROWNHEADING));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.DISTANCE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.CURRENTLEFTSLOPE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.CURRENTRIGHTSLOPE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.DELTALEFTSLOPE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.DELTARIGHTSLOPE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.LEFTSLOPEDELTALEFTSLOPE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.RIGHTSLOPEDELTARIGHTSLOPE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.CROWNDELTAELEVATION));
                    }

                    if (surveyResult is RoadLayerSurveyResult)
                    {
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.NAME));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.RESULTKIND));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.TECHNICALPOINT));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.DSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.DOFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.REFHEIGHT));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.HEIGHTDIFFTOSOURCE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.CURRENTELEVATION));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.LOWERSURFACE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.ENDSURFACE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.DELTALOWERSURFACE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.DELTAENDSURFACE));
                    }

                    // The terrain-model preview starts with CURRENTDTMELEVATION instead of NAME
                    // and omits TECHNICALPOINT, so it does not follow the column pattern of the
                    // other preview kinds.
                    if (surveyResult is RoadDTMSurveyResult)
                    {
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.CURRENTDTMELEVATION));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.RESULTKIND));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.DSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.DOFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.CURRENTELEVATION));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.LOWERSURFACE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.INTERSECTIONDTMELEVATION));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.INTERSECTIONDTMELEVATIONDIFFVALUE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.INTERSECTIONDTMELEVATIONSTATE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.DELTADTMELEVATION));
                    }
                }
                else if (isNormal)
                {
                    // add properties that should be displayed while staking out
                    if (surveyResult is RoadStringlineStakeoutResult)
                    {
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDNAME));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDRESULTKIND));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDTECHNICALPOINT));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDTECHNICALPOINTX));
                        // Besides adding the row, this stores the definition in a field. The same
                        // assignment is repeated in every stakeout block, so the field always
                        // holds the instance from the last block that ran.
                        propertyDefinitions.Add(stakedRoadDeltaEastingProperty = GetPropertyDefinition(PropertyDefinitionKeys.STAKEDROADDELTAEASTING));
                        propertyDefinitions.Add(stakedRoadDeltaNorthingProperty = GetPropertyDefinition(PropertyDefinitionKeys.STAKEDROADDELTANORTHING));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDROADDELTAELEVATION));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDINTERSECTIONX));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDINTERSECTIONY));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDINTERSECTIONINFACE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDDSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDDOFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.DELTADSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDINTERSECTIONDELTAX));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDINTERSECTIONDELTAY));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDD));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDDELTAEASTING));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDDELTANORTHING));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDINTERSECTIONEASTING));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDINTERSECTIONNORTHING));
                    }

                    if (surveyResult is RoadXSlopeStakeoutResult)
                    {
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDNAME));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDRESULTKIND));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDTECHNICALPOINT));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDTECHNICALPOINTX));
                        propertyDefinitions.Add(stakedRoadDeltaEastingProperty = GetPropertyDefinition(PropertyDefinitionKeys.STAKEDROADDELTAEASTING));
                        propertyDefinitions.Add(stakedRoadDeltaNorthingProperty = GetPropertyDefinition(PropertyDefinitionKeys.STAKEDROADDELTANORTHING));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDROADDELTAELEVATION));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDINTERSECTIONX));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDINTERSECTIONY));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDINTERSECTIONINFACE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDDSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDDOFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.DELTADSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDD));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDDELTAEASTING));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDDELTANORTHING));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.LSTEERINGTARGET));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.RSTEERINGTARGET));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.LSTEERINGTARGETDSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.LSTEERINGTARGETDOFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.RSTEERINGTARGETDSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.RSTEERINGTARGETDOFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.XSLOPEDIFFVALUE));
                    }

                    if (surveyResult is RoadSlopeStakeoutResult)
                    {
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDNAME));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDRESULTKIND));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDTECHNICALPOINT));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDTECHNICALPOINTX));
                        propertyDefinitions.Add(stakedRoadDeltaEastingProperty = GetPropertyDefinition(PropertyDefinitionKeys.STAKEDROADDELTAEASTING));
                        propertyDefinitions.Add(stakedRoadDeltaNorthingProperty = GetPropertyDefinition(PropertyDefinitionKeys.STAKEDROADDELTANORTHING));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDROADDELTAELEVATION));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDINTERSECTIONX));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDINTERSECTIONY));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDINTERSECTIONINFACE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDDSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDDOFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.DELTADSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDD));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDDELTAEASTING));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDDELTANORTHING));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.LCURRENTSLOPE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.LCURRENTSLOPEDSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.LCURRENTSLOPEDOFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.RCURRENTSLOPE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.RCURRENTSLOPEDSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.RCURRENTSLOPEDOFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.SLOPEDIFFVALUE));
                    }

                    if (surveyResult is RoadCrownStakeoutResult)
                    {
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDNAME));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDRESULTKIND));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDTECHNICALPOINT));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDTECHNICALPOINTX));
                        propertyDefinitions.Add(stakedRoadDeltaEastingProperty = GetPropertyDefinition(PropertyDefinitionKeys.STAKEDROADDELTAEASTING));
                        propertyDefinitions.Add(stakedRoadDeltaNorthingProperty = GetPropertyDefinition(PropertyDefinitionKeys.STAKEDROADDELTANORTHING));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDROADDELTAELEVATION));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDINTERSECTIONX));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDINTERSECTIONY));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDINTERSECTIONINFACE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDDSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDDOFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.DELTADSTA));
                        // The crown set places the left and right slope state rows between
                        // DELTADSTA and STAKEDD. STAKEDENDSURFACE and STAKEDDELTAENDSURFACE sit
                        // between the left and right slope states, and that order is what the grid
                        // displays.
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.LCURRENTSLOPESTATE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.RCURRENTSLOPESTATE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDD));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDDELTAEASTING));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDDELTANORTHING));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.LSTEERINGTARGET));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.LSTEERINGSTATE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.RSTEERINGTARGET));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.RSTEERINGSTATE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.LCURRENTSLOPETARGET));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.RCURRENTSLOPETARGET));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.LSLOPESTATE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDENDSURFACE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDDELTAENDSURFACE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.RSLOPESTATE));
                    }

                    if (surveyResult is RoadLayerStakeoutResult)
                    {
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDNAME));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDRESULTKIND));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDTECHNICALPOINT));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDTECHNICALPOINTX));
                        propertyDefinitions.Add(stakedRoadDeltaEastingProperty = GetPropertyDefinition(PropertyDefinitionKeys.STAKEDROADDELTAEASTING));
                        propertyDefinitions.Add(stakedRoadDeltaNorthingProperty = GetPropertyDefinition(PropertyDefinitionKeys.STAKEDROADDELTANORTHING));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDROADDELTAELEVATION));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDINTERSECTIONX));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDINTERSECTIONY));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDINTERSECTIONINFACE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDDSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDDOFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.DELTADSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDD));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDDELTAEASTING));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDDELTANORTHING));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.LOWERSTAKEDSURFACE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.LOWERSTAKEDDELTASURFACE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDENDSURFACE));
                        propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDDELTAENDSURFACE));
                    }
                }

                // The point result is matched on PlanarPoint rather than TechnicalPoint. This
                // lookup runs whether or not a preview or stakeout branch matched above.
#if OTHER_DOMAIN_VERSION
                pointResult = stakeoutApplication.Results.OfType<IPointStakeoutResult>().FirstOrDefault(r => r.PlanarPoint == viewModel);
#endif

                // Extra-line rows are appended after the type-specific rows when either result
                // carries an extra line. Because of the null-conditional operators, a missing
                // result on either side counts as having no extra line.
                if ((stakeoutResult?.ExtraLine != null || surveyResult?.ExtraLine != null))
                    propertyDefinitions.AddRange(GetExtraLinePropertyDefinitions());

                // The extra terrain-model rows follow the same rule as the extra line and are
                // appended after it when both are present.
                if ((stakeoutResult?.ExtraDTM != null || surveyResult?.ExtraDTM != null))
                    propertyDefinitions.AddRange(GetExtraDTMPropertyDefinitions());
            }

            // Without a point result the method returns at this point, so none of the staked-point
            // delta rows appear.
            if (pointResult == null)
                return propertyDefinitions;

            // These two definitions are created and stored in fields every time this point is
            // reached. Only the reference-line branch and the final else branch add them to the
            // grid, but the fields are still set when the terrain-height branch runs.
            stakedDeltaEastingProperty = GetPropertyDefinition(PropertyDefinitionKeys.STAKEDPOINTDELTAEASTING);
            stakedDeltaNorthingProperty = GetPropertyDefinition(PropertyDefinitionKeys.STAKEDPOINTDELTANORTHING);

            // The point delta-elevation row comes first in every case, ahead of the rows chosen by
            // the branch below.
            propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.STAKEDPOINTDELTAELEVATION));

            // Reference-line results get the direction rows, the easting and northing deltas, the
            // elevation delta and the station rows. The hinge rows follow only when a hinge value
            // exists.
            if (pointResult is IReferenceLineStakeoutResult referenceLine)
            {
                propertyDefinitions.AddRange(GetPropertyDefinitions(PropertyDefinitionKeys.TALLYPOINTDELTADIRECTION));
                propertyDefinitions.Add(stakedDeltaEastingProperty);
                propertyDefinitions.Add(stakedDeltaNorthingProperty);
                propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.TALLYPOINTDELTAELEVATION));
                propertyDefinitions.AddRange(GetPropertyDefinitions(PropertyDefinitionKeys.TALLYPOINTDSTA));

                // NaN means a hinge value is absent. The hinge rows are shown if at least one of
                // the three distances is a real number, so a hinge with only a height difference
                // still shows them.
                if (!double.IsNaN(referenceLine.HorizontalDistanceHinge) || !double.IsNaN(referenceLine.SlopeDistanceHinge) || !double.IsNaN(referenceLine.HeightDifferenceHinge))
                {
                    propertyDefinitions.AddRange(GetPropertyDefinitions(PropertyDefinitionKeys.HINGE));
                }
            }
            else if (pointResult.UseDTMHeight && double.IsNaN(pointResult.HorizontalDistance))
            {
                propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.TALLYPOINTDELTAELEVATION));
            }
            else
            {
                propertyDefinitions.AddRange(GetPropertyDefinitions(PropertyDefinitionKeys.TALLYPOINTDELTADIRECTION));
                propertyDefinitions.Add(stakedDeltaEastingProperty);
                propertyDefinitions.Add(stakedDeltaNorthingProperty);
                propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.TALLYPOINTDELTAELEVATION));
            }

            return propertyDefinitions;
        }
    }
}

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
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.NAME));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.RESULTKIND));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.TECHNICALPOINT));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.TECHNICALPOINTX));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.DSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.DOFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.INTERSECTIONX));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.INTERSECTIONY));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.REFHEIGHT));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.HEIGHTDIFFTOSOURCE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.CURRENTELEVATION));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.INTERSECTIONINFACE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.DELTAEASTING));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.DELTANORTHING));
                    }

                    if (surveyResult is RoadXSlopmiviLorResult)
                    {
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.NAME));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.RESULTKIND));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.TECHNICALPOINT));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.TECHNICALPOINTX));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.DSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.DOFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.REFHEIGHT));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.HEIGHTDIFFTOSOURCE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.CURRENTELEVATION));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.HEADING));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.DISTANCE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.DELTAELEVATION));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.CURRENTEASTING));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.CURRENTNORTHING));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.CURRENTXSLOPE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.XSLOPEDELTAXSLOPE));
                    }

                    if (surveyResult is RoadSlopmiviLorResult)
                    {
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.NAME));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.RESULTKIND));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.TECHNICALPOINT));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.TECHNICALPOINTX));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.DSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.DOFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.REFHEIGHT));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.HEIGHTDIFFTOSOURCE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.CURRENTELEVATION));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.SLOPETARGET));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.CURRENTSLOPE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.DELTASLOPE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.SLOPEDELTASLOPE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.BEST1POINT));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.BEST1OFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.BEST1ELEVATION));
                    }

                    if (surveyResult is RoadCrownSurveyResult)
                    {
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.NAME));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.RESULTKIND));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.TECHNICALPOINT));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.TECHNICALPOINTX));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.DSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.DOFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.LEFTSLOPETARGET));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.RIGHTSLOPETARGET));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.REFHEIGHT));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.HEIGHTDIFFTOSOURCE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.CURRENTELEVATION));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.HEADING));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.CROWNHEADING));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.DISTANCE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.CURRENTLEFTSLOPE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.CURRENTRIGHTSLOPE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.DELTALEFTSLOPE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.DELTARIGHTSLOPE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.LEFTSLOPEDELTALEFTSLOPE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.RIGHTSLOPEDELTARIGHTSLOPE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.CROWNDELTAELEVATION));
                    }

                    if (surveyResult is RoadLayerSurveyResult)
                    {
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.NAME));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.RESULTKIND));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.TECHNICALPOINT));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.DSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.DOFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.REFHEIGHT));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.HEIGHTDIFFTOSOURCE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.CURRENTELEVATION));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.LOWERSURFACE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.ENDSURFACE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.DELTALOWERSURFACE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.DELTAENDSURFACE));
                    }

                    // The terrain-model preview starts with CURRENTDTMELEVATION instead of NAME
                    // and omits TECHNICALPOINT, so it does not follow the column pattern of the
                    // other preview kinds.
                    if (surveyResult is RoadDTMSurveyResult)
                    {
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.CURRENTDTMELEVATION));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.RESULTKIND));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.DSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.DOFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.CURRENTELEVATION));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.LOWERSURFACE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.INTERSECTIONDTMELEVATION));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.INTERSECTIONDTMELEVATIONDIFFVALUE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.INTERSECTIONDTMELEVATIONSTATE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.DELTADTMELEVATION));
                    }
                }
                else if (isNormal)
                {
                    // add properties that should be displayed while staking out
                    if (surveyResult is RoadStringlineStakeoutResult)
                    {
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDNAME));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDRESULTKIND));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDTECHNICALPOINT));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDTECHNICALPOINTX));
                        // Besides adding the row, this stores the definition in a field. The same
                        // assignment is repeated in every stakeout block, so the field always
                        // holds the instance from the last block that ran.
                        propertyDefinitions.Add(stakedRoadDeltaEastingProperty = GetPropertyDefinition(RoadDomain.STAKEDROADDELTAEASTING));
                        propertyDefinitions.Add(stakedRoadDeltaNorthingProperty = GetPropertyDefinition(RoadDomain.STAKEDROADDELTANORTHING));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDROADDELTAELEVATION));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDINTERSECTIONX));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDINTERSECTIONY));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDINTERSECTIONINFACE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDDSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDDOFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.DELTADSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDINTERSECTIONDELTAX));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDINTERSECTIONDELTAY));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDD));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDDELTAEASTING));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDDELTANORTHING));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDINTERSECTIONEASTING));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDINTERSECTIONNORTHING));
                    }

                    if (surveyResult is RoadXSlopeStakeoutResult)
                    {
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDNAME));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDRESULTKIND));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDTECHNICALPOINT));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDTECHNICALPOINTX));
                        propertyDefinitions.Add(stakedRoadDeltaEastingProperty = GetPropertyDefinition(RoadDomain.STAKEDROADDELTAEASTING));
                        propertyDefinitions.Add(stakedRoadDeltaNorthingProperty = GetPropertyDefinition(RoadDomain.STAKEDROADDELTANORTHING));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDROADDELTAELEVATION));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDINTERSECTIONX));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDINTERSECTIONY));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDINTERSECTIONINFACE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDDSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDDOFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.DELTADSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDD));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDDELTAEASTING));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDDELTANORTHING));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.LSTEERINGTARGET));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.RSTEERINGTARGET));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.LSTEERINGTARGETDSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.LSTEERINGTARGETDOFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.RSTEERINGTARGETDSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.RSTEERINGTARGETDOFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.XSLOPEDIFFVALUE));
                    }

                    if (surveyResult is RoadSlopeStakeoutResult)
                    {
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDNAME));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDRESULTKIND));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDTECHNICALPOINT));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDTECHNICALPOINTX));
                        propertyDefinitions.Add(stakedRoadDeltaEastingProperty = GetPropertyDefinition(RoadDomain.STAKEDROADDELTAEASTING));
                        propertyDefinitions.Add(stakedRoadDeltaNorthingProperty = GetPropertyDefinition(RoadDomain.STAKEDROADDELTANORTHING));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDROADDELTAELEVATION));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDINTERSECTIONX));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDINTERSECTIONY));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDINTERSECTIONINFACE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDDSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDDOFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.DELTADSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDD));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDDELTAEASTING));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDDELTANORTHING));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.LCURRENTSLOPE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.LCURRENTSLOPEDSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.LCURRENTSLOPEDOFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.RCURRENTSLOPE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.RCURRENTSLOPEDSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.RCURRENTSLOPEDOFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.SLOPEDIFFVALUE));
                    }

                    if (surveyResult is RoadCrownStakeoutResult)
                    {
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDNAME));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDRESULTKIND));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDTECHNICALPOINT));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDTECHNICALPOINTX));
                        propertyDefinitions.Add(stakedRoadDeltaEastingProperty = GetPropertyDefinition(RoadDomain.STAKEDROADDELTAEASTING));
                        propertyDefinitions.Add(stakedRoadDeltaNorthingProperty = GetPropertyDefinition(RoadDomain.STAKEDROADDELTANORTHING));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDROADDELTAELEVATION));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDINTERSECTIONX));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDINTERSECTIONY));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDINTERSECTIONINFACE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDDSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDDOFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.DELTADSTA));
                        // The crown set places the left and right slope state rows between
                        // DELTADSTA and STAKEDD. STAKEDENDSURFACE and STAKEDDELTAENDSURFACE sit
                        // between the left and right slope states, and that order is what the grid
                        // displays.
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.LCURRENTSLOPESTATE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.RCURRENTSLOPESTATE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDD));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDDELTAEASTING));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDDELTANORTHING));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.LSTEERINGTARGET));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.LSTEERINGSTATE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.RSTEERINGTARGET));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.RSTEERINGSTATE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.LCURRENTSLOPETARGET));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.RCURRENTSLOPETARGET));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.LSLOPESTATE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDENDSURFACE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDDELTAENDSURFACE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.RSLOPESTATE));
                    }

                    if (surveyResult is RoadLayerStakeoutResult)
                    {
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDNAME));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDRESULTKIND));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDTECHNICALPOINT));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDTECHNICALPOINTX));
                        propertyDefinitions.Add(stakedRoadDeltaEastingProperty = GetPropertyDefinition(RoadDomain.STAKEDROADDELTAEASTING));
                        propertyDefinitions.Add(stakedRoadDeltaNorthingProperty = GetPropertyDefinition(RoadDomain.STAKEDROADDELTANORTHING));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDROADDELTAELEVATION));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDINTERSECTIONX));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDINTERSECTIONY));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDINTERSECTIONINFACE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDDSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDDOFFSET));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.DELTADSTA));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDD));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDDELTAEASTING));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDDELTANORTHING));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.LOWERSTAKEDSURFACE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.LOWERSTAKEDDELTASURFACE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDENDSURFACE));
                        propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDDELTAENDSURFACE));
                    }
                }

                // The point result is matched on PlanarPoint rather than TechnicalPoint. This
                // lookup runs whether or not a preview or stakeout branch matched above.
                pointResult = stakeoutApplication.Results.OfType<IPointStakeoutResult>().FirstOrDefault(r => r.PlanarPoint == viewModel);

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
            stakedDeltaEastingProperty = GetPropertyDefinition(RoadDomain.STAKEDPOINTDELTAEASTING);
            stakedDeltaNorthingProperty = GetPropertyDefinition(RoadDomain.STAKEDPOINTDELTANORTHING);

            // The point delta-elevation row comes first in every case, ahead of the rows chosen by
            // the branch below.
            propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.STAKEDPOINTDELTAELEVATION));

            // Reference-line results get the direction rows, the easting and northing deltas, the
            // elevation delta and the station rows. The hinge rows follow only when a hinge value
            // exists.
            if (pointResult is IReferenceLineStakeoutResult referenceLine)
            {
                propertyDefinitions.AddRange(GetPropertyDefinitions(RoadDomain.TALLYPOINTDELTADIRECTION));
                propertyDefinitions.Add(stakedDeltaEastingProperty);
                propertyDefinitions.Add(stakedDeltaNorthingProperty);
                propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.TALLYPOINTDELTAELEVATION));
                propertyDefinitions.AddRange(GetPropertyDefinitions(RoadDomain.TALLYPOINTDSTA));

                // NaN means a hinge value is absent. The hinge rows are shown if at least one of
                // the three distances is a real number, so a hinge with only a height difference
                // still shows them.
                if (!double.IsNaN(referenceLine.HorizontalDistanceHinge) || !double.IsNaN(referenceLine.SlopeDistanceHinge) || !double.IsNaN(referenceLine.HeightDifferenceHinge))
                {
                    propertyDefinitions.AddRange(GetPropertyDefinitions(RoadDomain.HINGE));
                }
            }
            else if (pointResult.UseDTMHeight && double.IsNaN(pointResult.HorizontalDistance))
            {
                propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.TALLYPOINTDELTAELEVATION));
            }
            else
            {
                propertyDefinitions.AddRange(GetPropertyDefinitions(RoadDomain.TALLYPOINTDELTADIRECTION));
                propertyDefinitions.Add(stakedDeltaEastingProperty);
                propertyDefinitions.Add(stakedDeltaNorthingProperty);
                propertyDefinitions.Add(GetPropertyDefinition(RoadDomain.TALLYPOINTDELTAELEVATION));
            }

            return propertyDefinitions;
        }
    }
}

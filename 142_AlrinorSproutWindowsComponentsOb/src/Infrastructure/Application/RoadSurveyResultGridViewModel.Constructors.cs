/*
 * Each kind-specific constructor chains to the general one through an interface conversion of its
 * result and parameter, so one object arrives twice: once as the general interface and once as its
 * own kind. Slope callers choose the check method; layer and line constructors fix it.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Infrastructure.Application
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Stakeout.Applications;

    /// <summary>
    /// The constructors InfrastructureTreeBuilder and RoadStakeoutResultGridViewModel call: every row stands for the result's technical
    /// point and keeps its check method; the common survey values and the road parameter are set first, then each kind sets its own.
    /// </summary>
    internal partial class RoadSurveyResultGridViewModel
    {
        internal RoadSurveyResultGridViewModel(DomainItemViewModelContext context, IRoadSurveyResult roadSurveyResult, IStakeoutRoadParameter stakeoutRoadParameter, CheckStakeOutMethod method)
            : base(context, roadSurveyResult?.TechnicalPoint as TechnicalPoint)
        {
            this.Method = method;
            this.SetRoadSurveyResult(roadSurveyResult);
            this.SetStakeoutRoadParameter(stakeoutRoadParameter);
        }

        internal RoadSurveyResultGridViewModel(DomainItemViewModelContext context, IRoadSlopmiviLorResult roadSlopmiviLorResult, IStakeoutRoadSlopeParameter stakeoutRoadSlopeParameter, CheckStakeOutMethod method)
            : this(context, (IRoadSurveyResult)roadSlopmiviLorResult, (IStakeoutRoadParameter)stakeoutRoadSlopeParameter, method)
        {
            this.SetRoadSlopmiviLorResult(roadSlopmiviLorResult);
            this.SetStakeoutRoadSlopeParameter(stakeoutRoadSlopeParameter);
        }

        internal RoadSurveyResultGridViewModel(DomainItemViewModelContext context, IRoadLayerSurveyResult roadLayerSurveyResult, IStakeoutRoadLayerParameter stakeoutRoadLayerParameter)
            : this(context, roadLayerSurveyResult, stakeoutRoadLayerParameter, CheckStakeOutMethod.Layer)
        {
            this.SetRoadLayerSurveyResult(roadLayerSurveyResult);
            this.SetStakeoutRoadLayerParameter(stakeoutRoadLayerParameter);
        }

        internal RoadSurveyResultGridViewModel(DomainItemViewModelContext context, IRoadStringlinmiviLorResult roadStringlinmiviLorResult, IStakeoutRoadStringlineParameter stakeoutRoadStringlineParameter)
            : this(context, roadStringlinmiviLorResult, stakeoutRoadStringlineParameter, CheckStakeOutMethod.Line)
        {
            this.SetRoadStringlinmiviLorResult(roadStringlinmiviLorResult);
            this.SetStakeoutRoadStringlineParameter(stakeoutRoadStringlineParameter);
        }
    }
}

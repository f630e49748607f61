using System.Windows;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Windows.Stakeout;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Controls.Telerik;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Infrastructure.Application;

/// <summary>
/// This class is a viewmodel class for the result grid view for road stake out results.
/// </summary>
internal sealed class RoadStakeoutResultGridViewModel : RoadSurveyResultGridViewModel
{
    /// <summary>
    /// Storage for the delta height.
    /// </summary>
    private double zb;

    /// <summary>
    /// Initializes a new road crown stakeout result grid view model.
    /// </summary>
    /// <param name="context">The ViewModelContext of this instance.</param>
    /// <param name="roadCrownStakeoutResult">The road crown stake out result.</param>
    /// <param name="stakeoutRoadCrownParameter">The stake out settings.</param>
    internal RoadStakeoutResultGridViewModel(DomainItemViewModelContext context, RoadCrownStakeoutResult roadCrownStakeoutResult, IStakeoutRoadCrownParameter stakeoutRoadCrownParameter)
        : base(context, roadCrownStakeoutResult, stakeoutRoadCrownParameter)
    {
        // Start at NaN so DeltaHeight reads as "no value" rather than 0. SetRoadStakeoutResult
        // sets it again through Reset.
        this.zb = double.NaN;
        this.SetRoadStakeoutResult(roadCrownStakeoutResult);
    }

    /// <summary>
    /// Initializes a new road layer stakeout result grid view model.
    /// </summary>
    /// <param name="context">The ViewModelContext of this instance.</param>
    /// <param name="roadLayerStakeoutResult">The road layer stake out result.</param>
    /// <param name="stakeoutRoadLayerParameter">The stake out settings.</param>
    internal RoadStakeoutResultGridViewModel(DomainItemViewModelContext context, RoadLayerStakeoutResult roadLayerStakeoutResult, IStakeoutRoadLayerParameter stakeoutRoadLayerParameter)
        : base(context, roadLayerStakeoutResult, stakeoutRoadLayerParameter)
    {
        this.zb = double.NaN;
        this.SetRoadStakeoutResult(roadLayerStakeoutResult);
    }

    /// <summary>
    /// Initializes a new road slope grid viewmodel.
    /// </summary>
    /// <param name="context">The ViewModelContext of this instance.</param>
    /// <param name="roadSlopeStakeoutResult">The road slope stake out result.</param>
    /// <param name="stakeoutRoadSlopeParameter">The stake out settings.</param>
    /// <param name="method">The stake out method.</param>
    internal RoadStakeoutResultGridViewModel(DomainItemViewModelContext context, RoadSlopeStakeoutResult roadSlopeStakeoutResult, IStakeoutRoadSlopeParameter stakeoutRoadSlopeParameter, CheckStakeOutMethod method)
        : base(context, roadSlopeStakeoutResult, stakeoutRoadSlopeParameter, method)
    {
        this.zb = double.NaN;
        this.SetRoadStakeoutResult(roadSlopeStakeoutResult);
    }

    /// <summary>
    /// Initializes a new stringline stakeout result viewmodel.
    /// </summary>
    /// <param name="context">The ViewModelContext of this instance.</param>
    /// <param name="roadStringlineStakeoutResult">The road stringline stake out result.</param>
    /// <param name="stakeoutRoadStringlineParameter">The stake out settings.</param>
    internal RoadStakeoutResultGridViewModel(DomainItemViewModelContext context, RoadStringlineStakeoutResult roadStringlineStakeoutResult, IStakeoutRoadStringlineParameter stakeoutRoadStringlineParameter)
        : base(context, roadStringlineStakeoutResult, stakeoutRoadStringlineParameter)
    {
        this.zb = double.NaN;
        this.SetRoadStakeoutResult(roadStringlineStakeoutResult);
    }

    /// <summary>
    /// Initializes a new instance of the of the road x slope stakeout result grid view model class.
    /// </summary>
    /// <param name="context">The ViewModelContext of this instance.</param>
    /// <param name="roadXSlopeStakeoutResult">The road x slope stake out result.</param>
    /// <param name="stakeoutRoadXSlopeParameter">The stake out settings.</param>
    internal RoadStakeoutResultGridViewModel(DomainItemViewModelContext context, RoadXSlopeStakeoutResult roadXSlopeStakeoutResult, IStakeoutRoadXSlopeParameter stakeoutRoadXSlopeParameter)
        : base(context, roadXSlopeStakeoutResult, stakeoutRoadXSlopeParameter)
    {
        this.zb = double.NaN;
        this.SetRoadStakeoutResult(roadXSlopeStakeoutResult);
    }

    /// <summary>
    /// Gets the defined first ordinate.
    /// </summary>
    public double DefinedFirstOrdinate
    {
        get
        {
            // Reading DesignPosition may build the ExtendedPosition on first access. When no
            // design position was set, the result is NaN rather than 0.
            var point = this.DesignPosition;
            return point != null ? point.Value.FirstValue : double.NaN;
        }
    }

    /// <summary>
    /// Gets the defined second ordinate.
    /// </summary>
    public double DefinedSecondOrdinate
    {
        get
        {
            var point = this.DesignPosition;
            return point != null ? point.Value.SecondValue : double.NaN;
        }
    }

    /// <summary>
    /// Gets the defined third ordinate.
    /// </summary>
    public double DefinedThirdOrdinate
    {
        get
        {
            var point = this.DesignPosition;
            return point != null ? point.Value.ThirdValue : double.NaN;
        }
    }

    /// <summary>
    /// Gets or sets the delta height.
    /// </summary>
    public double DeltaHeight
    {
        get
        {
            return this.zb;
        }

        private set
        {
            this.zb = value;
        }
    }

    /// <summary>
    /// Resets all members.
    /// </summary>
    private void Reset()
    {
        // NaN and null stand for "not available". After Reset, a null result leaves every value in
        // this state instead of keeping figures from an earlier result.
        this.DeltaEasting = double.NaN;
        this.DeltaNorthing = double.NaN;
        this.DeltaHeight = double.NaN;
        this.Delta2D = double.NaN;
        this.Delta3D = double.NaN;
        this.DistanceToPt = double.NaN;
        this.DesignPosition = null;
        this.StakeChainage = double.NaN;
        this.DeltaChainage = double.NaN;
        this.DirectionToPt = double.NaN;
    }

    /// <summary>
    /// Recalculates the values with the given road stake out results.
    /// </summary>
    /// <param name="roadStakeoutResult">The road stake out results for recalculating the values.</param>
    private void SetRoadStakeoutResult(IRoadStakeoutResult roadStakeoutResult)
    {
        this.Reset();
        if (roadStakeoutResult == null)
        {
            return;
        }

        // This is the defined chainage minus the current chainage; for example, 120.0 − 118.5
        // gives 1.5. It is set even when there is no technical point or design position.
        this.DeltaChainage = roadStakeoutResult.DefinedChainage - roadStakeoutResult.CurrentChainage;

        // Both are needed: the technical point supplies the data source and the design position
        // the coordinates. Without both, DesignPosition stays null and the defined ordinates read
        // NaN.
        if (roadStakeoutResult.TechnicalPoint != null && roadStakeoutResult.DesignPosition != null)
        {
            // The position is built lazily on first read. It uses the document perspective current
            // at that moment, not at the time this method runs.
            this.DesignPosition = new FastLazy<ExtendedPosition>(() =>
                 new ExtendedPosition(
                     roadStakeoutResult.DesignPosition,
                     ((IGroupable)roadStakeoutResult.TechnicalPoint).DataSource,
                     this.Context.DocumentContext.Perspective));
        }

        this.DeltaEasting = roadStakeoutResult.DeltaEasting;
        this.DeltaNorthing = roadStakeoutResult.DeltaNorthing;
        this.DeltaHeight = roadStakeoutResult.DeltaHeight;
        // Delta2D and DistanceToPt both come from HorizontalDistance, so they always show the same
        // value.
        this.Delta2D = roadStakeoutResult.HorizontalDistance;
        this.Delta3D = roadStakeoutResult.SlopeDistance;
        this.DistanceToPt = roadStakeoutResult.HorizontalDistance;
        this.StakeChainage = roadStakeoutResult.DefinedChainage;
        this.DirectionToPt = roadStakeoutResult.Azimuth;
    }
}

using System;
using System.Globalization;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity.Cogo;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.Cogo.Properties;
using Alrinor.Sprout.Windows.Components.Cogo.Shapes;
using Alrinor.Sprout.Windows.Components.Cogo.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Cogo.PointToPoint.ViewModels
{
    /// <summary>
    /// Represents the abstract presentation logic for a measure point to point result view.
    /// </summary>
    public sealed class PointToPointResultViewModel : CogoResultBaseViewModel
    {
        private readonly string headerDistanceKind;
        private readonly ICogoMeasurePointToPointParameter parameter;
        private readonly Guid shapeId;

        /// <summary>
        /// The backing field storing the coordinate order used to display coordinates.
        /// </summary>
        private CoordinateOrder coordinateOrder;

        /// <summary>
        /// The backing field storing the result.
        /// </summary>
        private readonly ICogoMeasurePointToPointResult result;

        /// <summary>
        /// Initializes a new instance of the <see cref="PointToPointResultViewModel"/> class.
        /// </summary>
        /// <param name="documentContext">The document context to share to this ViewModel.</param>
        /// <param name="parameter">The applied parameter.</param>
        /// <param name="result">The computation result.</param>
        /// <exception cref="ArgumentNullException"><paramref name="parameter"/> or <paramref name="result"/> is <see langword="null"/>.</exception>
        internal PointToPointResultViewModel(IDocumentContext documentContext, ICogoMeasurePointToPointParameter parameter, ICogoMeasurePointToPointResult result) : base(documentContext)
        {
            // Both arguments are checked before use because the constructor reads
            // parameter.Point1, Point2 and DistanceKind below.
            this.parameter = parameter ?? throw new ArgumentNullException(nameof(parameter));
            this.result = result ?? throw new ArgumentNullException(nameof(result));
            // The order is read once here; later changes arrive only through OnSettingsChanged.
            this.coordinateOrder = documentContext.CoordinateSystemSettings.Current.CoordinateOrder;

            // A fresh id per view model keeps this result's graphic distinct from other results
            // drawn at the same time.
            this.shapeId = Guid.NewGuid();

            // The shape gets its points in the local grid, whatever distance kind was used. The
            // "as IPoint3" casts yield null when a point is not an IPoint3.
            var resultForGraphics = new PointToPointResult(this.shapeId.ToString(),
                CogoShapeFactory.ToLocalGrid(documentContext, parameter.Point1 as IPoint3),
                CogoShapeFactory.ToLocalGrid(documentContext, parameter.Point2 as IPoint3),
                this.Result.SlopeDistance, this.Result.Azimuth);
            // Added in the constructor so the drawing exists as soon as the view model does.
            this.GraphicalResults.Add(resultForGraphics);

            // Ellipsoidal2 and any unlisted kind leave the distance part of the header empty,
            // while the delta labels still treat Ellipsoidal2 as ellipsoidal.
            switch (parameter.DistanceKind)
            {
                case CogoDistanceKind.Grid:
                    this.headerDistanceKind = Resources.MeasurePointToPointMethodViewModel_DistanceTypes_Grid;
                    break;
                case CogoDistanceKind.Ellipsoidal:
                    this.headerDistanceKind = Resources.DistanceType_Ellipsoidal;
                    break;
                case CogoDistanceKind.WGS84Ellipsoidal:
                    this.headerDistanceKind = string.Empty;
                    break;
                case CogoDistanceKind.LocalGround:
                    this.headerDistanceKind = Resources.DistanceType_Ground;
                    break;
                default:
                    this.headerDistanceKind = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// Gets or sets the coordinate order that is used to display the coordinates.
        /// </summary>
        public CoordinateOrder CoordinateOrder
        {
            // Easting/northing order puts easting first; any other order value puts northing
            // first.
            get { return this.coordinateOrder; }
            set
            {
                // Skips the notifications when settings are reapplied with an unchanged order.
                if (this.coordinateOrder != value)
                {
                    this.coordinateOrder = value;
                    // Only the ordinate values and labels depend on the order, so only these four
                    // are re-raised; the easting, northing and height labels do not depend on it.
                    this.NotifyOfPropertyChange(nameof(this.DeltaFirstOrdinate));
                    this.NotifyOfPropertyChange(nameof(this.DeltaSecondOrdinate));
                    this.NotifyOfPropertyChange(nameof(this.DeltaFirstOrdinateLabel));
                    this.NotifyOfPropertyChange(nameof(this.DeltaSecondOrdinateLabel));
                }

            }
        }

        /// <summary>
        /// Gets the localized and fixed delta East label.
        /// </summary>
        /// <value>The localized and fixed delta East label.</value>
        public string DeltaEastingLabel
            => parameter.DistanceKind == CogoDistanceKind.Ellipsoidal || parameter.DistanceKind == CogoDistanceKind.WGS84Ellipsoidal
                ? Resources.Cogo_MeasurePointToPoint_DeltaEasting_Ellipsoidal
                : Resources.Cogo_MeasurePointToPoint_DeltaEasting;

        /// <summary>
        /// Gets the ordinate that is shown as first in the results list.
        /// </summary>
        /// <value>The ordinate that is shown as first in the results list.</value>
        public double DeltaFirstOrdinate => this.CoordinateOrder == CoordinateOrder.EastingNorthing
            ? this.Result.DeltaEasting
            : this.Result.DeltaNorthing;

        /// <summary>
        /// Gets the delta results label that is shown as first in the results list.
        /// </summary>
        /// <value>The delta results label that is shown as first in the results list.</value>
        public string DeltaFirstOrdinateLabel => this.CoordinateOrder == CoordinateOrder.EastingNorthing
            ? this.DeltaEastingLabel
            : this.DeltaNorthingLabel;

        /// <summary>
        /// Gets the localized and fixed delta height label.
        /// </summary>
        /// <value>The localized and fixed delta height label.</value>
        public string DeltaHeightLabel => this.Result.HeightKind == HeightKind.Ellipsoidal
            ? Resources.Cogo_MeasurePointToPoint_DeltaHeight_Ellipsoidal
            : Resources.Cogo_MeasurePointToPoint_DeltaHeight_Orthometric;

        /// <summary>
        /// Gets the localized and fixed delta north label.
        /// </summary>
        /// <value>The localized and fixed delta north label.</value>
        public string DeltaNorthingLabel
            => this.parameter.DistanceKind == CogoDistanceKind.Ellipsoidal || this.parameter.DistanceKind == CogoDistanceKind.WGS84Ellipsoidal
                ? Resources.Cogo_MeasurePointToPoint_DeltaNorthing_Ellipsoidal
                : Resources.Cogo_MeasurePointToPoint_DeltaNorthing;

        /// <summary>
        /// Gets the ordinate that is shown as second in the results list.
        /// </summary>
        /// <value>The ordinate that is shown as second in the results list.</value>
        public double DeltaSecondOrdinate => this.CoordinateOrder == CoordinateOrder.EastingNorthing
            ? this.Result.DeltaNorthing
            : this.Result.DeltaEasting;

        /// <summary>
        /// Gets the delta results label that is shown as second in the results list.
        /// </summary>
        /// <value>The delta results label that is shown as second in the results list.</value>
        public string DeltaSecondOrdinateLabel => this.CoordinateOrder == CoordinateOrder.EastingNorthing
            ? this.DeltaNorthingLabel
            : this.DeltaEastingLabel;

        /// <summary>
        /// Gets the grade.
        /// </summary>
        /// <value>The grade as the height difference divided by the horizontal distance.</value>
        public double Grade
            => MathPrecision.AlmostZero(this.Result.HorizontalDistance, 1e-08)
                ? double.NaN
                : this.Result.DeltaHeight/this.Result.HorizontalDistance;

        /// <summary>
        /// Gets a value indicating whether the distance kind is ellipsoidal.
        /// </summary>
        /// <value><see langword="true"/> if the distance kind is ellipsoidal, otherwise <see langword="false"/>.</value>
        public bool IsEllipsoidal => this.parameter.DistanceKind == CogoDistanceKind.WGS84Ellipsoidal
                                     || this.parameter.DistanceKind == CogoDistanceKind.Ellipsoidal;

        /// <summary>
        /// Gets the result.
        /// </summary>
        /// <value>The result.</value>
        public ICogoMeasurePointToPointResult Result => this.result;

        /// <summary>
        /// Gets the result header.
        /// </summary>
        /// <value>The result header.</value>
        public string ResultHeader => string.Format(CultureInfo.CurrentCulture,
            Resources.MeasurePointToPointResultViewModel_ResultHeader_Result_A_B_DistanceType,
            this.DocumentContext?.Perspective.RepresentationProvider.GetPointRepresentation(this.parameter.Point1)
                ?.Label,
            this.DocumentContext?.Perspective.RepresentationProvider.GetPointRepresentation(this.parameter.Point2)
                ?.Label,
            this.headerDistanceKind);

        /// <summary>
        /// Gets the CogoApplication.
        /// </summary>
        /// <param name="includeAllResults">if set to <c>true</c> all results are included,
        /// otherwise only the selected result will be included.</param>
        /// <returns>The cogo application.</returns>
        public override CogoApplication GetCogoApplication(bool includeAllResults)
        {
            // includeAllResults is not used here; this view model holds a single result, so the
            // application always carries exactly that one.
            var result = new CogoApplication {Parameter = this.parameter};
            result.Results.Add(this.Result);
            return result;
        }

        /// <inheritdoc />
        protected override void OnSettingsChanged(IProjectSettings projectSettings)
        {
            base.OnSettingsChanged(projectSettings);
            // Routed through the property setter so the first and second ordinate bindings refresh
            // when the project's coordinate order changes.
            this.CoordinateOrder = projectSettings.CoordinateSystemSettings.CoordinateOrder;
        }
    }
}

/*
 * Shows a technical point in a grid together with its position difference, split into per-axis
 * deltas for display. The easting and northing deltas come from the difference's DY and DX. The
 * first and second columns choose between them by the document's coordinate order, while the third
 * column is DZ. Every delta is NaN when no difference is set. The difference is fixed at
 * construction, and GetSelectionExtension passes it on in a read-only selection extension.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Features
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.ViewModels;

    public sealed class TimeSeriesPointGridViewModel : PointGridViewModel, ISelectionExtensionProvider
    {
        private IPositionDifference positionDifference;

        public TimeSeriesPointGridViewModel(DomainItemViewModelContext context, ITechnicalPoint technicalPoint, IPositionDifference positionDifference)
            : base(context, technicalPoint)
        {
            this.SetPositionDifference(positionDifference);
        }

        public double DeltaEasting
        {
            get
            {
                var dx = this.PositionDifference;
                // Easting is taken from the DY component, and without a difference the column
                // shows NaN.
                return dx != null ? dx.DY : double.NaN;
            }
        }

        public double DeltaFirstValue
        {
            get
            {
                // Any missing link in the context chain falls back to EastingNorthing, so the
                // first column then shows easting. Coordinate orders other than the two handled
                // give NaN.
                var order = this.Context?.DocumentContext?.Perspective?.OrdinateProvider?.CoordinateOrder ?? CoordinateOrder.EastingNorthing;

                switch (order)
                {
                    case CoordinateOrder.NorthingEasting:
                        return this.DeltaNorthing;
                    case CoordinateOrder.EastingNorthing:
                        return this.DeltaEasting;
                    default:
                        return double.NaN;
                }
            }
        }

        public double DeltaNorthing
        {
            get
            {
                var dx = this.PositionDifference;
                // Northing is taken from the DX component.
                return dx != null ? dx.DX : double.NaN;
            }
        }

        public double DeltaSecondValue
        {
            get
            {
                // Mirrors DeltaFirstValue: with NorthingEasting the second column shows easting,
                // and with EastingNorthing it shows northing.
                var order = this.Context?.DocumentContext?.Perspective?.OrdinateProvider?.CoordinateOrder ?? CoordinateOrder.EastingNorthing;

                switch (order)
                {
                    case CoordinateOrder.NorthingEasting:
                        return this.DeltaEasting;
                    case CoordinateOrder.EastingNorthing:
                        return this.DeltaNorthing;
                    default:
                        return double.NaN;
                }
            }
        }

        public double DeltaThirdValue
        {
            get
            {
                var dx = this.PositionDifference;
                return dx != null ? dx.DZ : double.NaN;
            }
        }

        public IPositionDifference PositionDifference
        {
            get
            {
                return this.positionDifference;
            }

            private set
            {
                this.positionDifference = value;
            }
        }
        public object GetSelectionExtension()
        {
            // Each call builds a new extension, set to read-only, that carries the difference
            // current at the time of the call.
            var selectionExtension = new TimeSeriesPointResultSelectionExtension();
            selectionExtension.IsReadOnlyMode = true;
            selectionExtension.PositionDifference = this.PositionDifference;
            return selectionExtension;
        }

        private void Reset()
        {
            this.PositionDifference = null;
        }

        private void SetPositionDifference(IPositionDifference positionDifference)
        {
            this.Reset();
            this.PositionDifference = positionDifference;
        }
    }
}

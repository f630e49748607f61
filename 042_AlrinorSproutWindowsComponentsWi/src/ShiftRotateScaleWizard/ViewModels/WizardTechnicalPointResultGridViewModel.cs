/*
 * Builds one result-grid row for a technical point in the shift/rotate/scale wizard. It shows the
 * point's new planar coordinates in the configured order, their differences from the point's
 * current position, and the new heights. The constructor stores the coordinate order, then
 * SetPointResult fills every value once, then it registers the sort orders. The default sort is by
 * point id and then by role, and a role-only sort is created lazily. All setters are private, so
 * the values cannot change after construction.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.ShiftRotateScaleWizard.ViewModels
{
    using System;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.ViewModels;

    public class WizardTechnicalPointResultGridViewModel : DomainItemViewModel
    {
        /// <summary>
        /// Decides whether X or Y becomes FirstValue. It is read inside SetPointResult, so it must
        /// be assigned before that call.
        /// </summary>
        private readonly CoordinateOrder coordinateOrder;

        /// <summary>
        /// Built only when PointRoleSorting is first read, so rows that are never sorted by role
        /// never create it.
        /// </summary>
        private readonly FastLazy<IComparable> pointRoleSorting;

        /// <summary>
        /// Holds the technical point's own DateTime, copied in SetPointResult. The DateTime
        /// override returns this value rather than the dateTime argument given to the base
        /// constructor.
        /// </summary>
        private DateTime dateTime;

        private double ellipsoidalHeight;

        private double firstValue;

        private double firstValueDelta;

        private double geoidSeparation;

        private string imageToolTip;

        private double orthometricHeight;

        private double orthometricHeightDelta;

        private double secondValue;

        private double secondValueDelta;

        private ITechnicalPoint technicalPoint;

        public WizardTechnicalPointResultGridViewModel(DomainItemViewModelContext context, ITechnicalPoint technicalPoint, IPosition newPosition, string name, string imageKey, string toolTip, DateTime dateTime, CoordinateOrder coordinateOrder)
            : base(context, (Alrinor.Sprout.Model.IDomainObject)technicalPoint, name, toolTip, imageKey, dateTime)
        {
            this.coordinateOrder = coordinateOrder;

            // Throws ArgumentNullException for a null point, but only after the base constructor
            // has already received it.
            this.SetPointResult(technicalPoint, newPosition);

            this.SetSorting<WizardTechnicalPointResultGridViewModel>(this.CompareTo);

            // The lambda postpones CreateSorting until PointRoleSorting is requested.
            this.pointRoleSorting = new FastLazy<IComparable>(() => this.CreateSorting<WizardTechnicalPointResultGridViewModel>(this.ComparePointRoleTo));
        }

        public override DateTime DateTime => this.dateTime;

        /// <summary>
        /// Gets the ellipsoidal height.
        /// </summary>
        public double EllipsoidalHeight
        {
            get
            {
                return this.ellipsoidalHeight;
            }

            private set
            {
                this.ellipsoidalHeight = value;
            }
        }

        /// <summary>
        /// Gets the first value.
        /// </summary>
        public double FirstValue
        {
            get
            {
                return this.firstValue;
            }

            private set
            {
                this.firstValue = value;
            }
        }

        /// <summary>
        /// Gets the first value delta.
        /// </summary>
        public double FirstValueDelta
        {
            get
            {
                return this.firstValueDelta;
            }

            private set
            {
                this.firstValueDelta = value;
            }
        }

        /// <summary>
        /// Gets the geoid separation.
        /// </summary>
        public double GeoidSeparation
        {
            get
            {
                return this.geoidSeparation;
            }

            private set
            {
                this.geoidSeparation = value;
            }
        }

        /// <summary>
        /// Gets the image tool tip key.
        /// </summary>
        public string ImageToolTip
        {
            get
            {
                return this.imageToolTip;
            }

            private set
            {
                this.imageToolTip = value;
            }
        }

        /// <summary>
        /// Gets the orthometric height.
        /// </summary>
        public double OrthometricHeight
        {
            get
            {
                return this.orthometricHeight;
            }

            private set
            {
                this.orthometricHeight = value;
            }
        }

        /// <summary>
        /// Gets the orthometric height delta.
        /// </summary>
        public double OrthometricHeightDelta
        {
            get
            {
                return this.orthometricHeightDelta;
            }

            private set
            {
                this.orthometricHeightDelta = value;
            }
        }

        /// <summary>
        /// Gets the point role.
        /// </summary>
        public string PointRole => this.ImageToolTip;

        /// <summary>
        /// Gets the second value.
        /// </summary>
        public double SecondValue
        {
            get
            {
                return this.secondValue;
            }

            private set
            {
                this.secondValue = value;
            }
        }

        /// <summary>
        /// Gets the second value delta.
        /// </summary>
        public double SecondValueDelta
        {
            get
            {
                return this.secondValueDelta;
            }

            private set
            {
                this.secondValueDelta = value;
            }
        }

        /// <summary>
        /// Gets the point role sorting.
        /// </summary>
        public IComparable PointRoleSorting => this.pointRoleSorting.Value;

        /// <summary>
        /// Gets the technical point.
        /// </summary>
        public ITechnicalPoint TechnicalPoint
        {
            get
            {
                return this.technicalPoint;
            }

            private set
            {
                this.technicalPoint = value;
            }
        }

        /// <summary>
        /// Orders rows by StringUtils.CompareNatural of the point ids. Only when the ids compare
        /// equal does it fall back to the role comparer, so rows with the same id still get a
        /// stable order.
        /// </summary>
        private int CompareTo(WizardTechnicalPointResultGridViewModel other)
        {
            var num = StringUtils.CompareNatural(this.TechnicalPoint.PointId(), other.TechnicalPoint.PointId());

            if (num == 0)
            {
                return TechnicalPointByRoleComparer.Instance.Compare(this.TechnicalPoint, other.TechnicalPoint);
            }

            return num;
        }

        /// <summary>
        /// Compares by role alone, ignoring the id. It backs the lazily built PointRoleSorting.
        /// </summary>
        private int ComparePointRoleTo(WizardTechnicalPointResultGridViewModel other)
        {
            return TechnicalPointByRoleComparer.Instance.Compare(this.TechnicalPoint, other.TechnicalPoint);
        }

        /// <summary>
        /// NaN marks a value as not computed. Rows whose positions are not local grid keep these
        /// NaNs and an empty tool tip, apart from what SetPointResult sets before its early
        /// returns.
        /// </summary>
        private void Reset()
        {
            this.FirstValue = double.NaN;
            this.SecondValue = double.NaN;
            this.OrthometricHeight = double.NaN;
            this.EllipsoidalHeight = double.NaN;
            this.GeoidSeparation = double.NaN;

            this.FirstValueDelta = double.NaN;
            this.SecondValueDelta = double.NaN;
            this.OrthometricHeightDelta = double.NaN;

            this.ImageToolTip = string.Empty;
        }

        private void SetPointResult(ITechnicalPoint newTechnicalPoint, IPosition newPosition)
        {
            // Runs before the null check, so even a failing call leaves all values cleared.
            this.Reset();

            if (newTechnicalPoint == null)
            {
                throw new ArgumentNullException(nameof(newTechnicalPoint));
            }

            this.TechnicalPoint = newTechnicalPoint;

            this.dateTime = newTechnicalPoint.DateTime;
            // Role text and date are set before the position checks, so they appear even when no
            // coordinates can be computed.
            this.ImageToolTip = EnumTranslationProvider.GetTranslation(this.TechnicalPoint.PointRole);

            // The point's current position serves as the reference that newPosition's deltas are
            // measured against.
            var oldPosition = newTechnicalPoint.Position;

            // Coordinates, deltas and heights are computed only when both positions are local
            // grid. Otherwise they stay NaN.
            if (oldPosition == null || !oldPosition.IsLocalGrid())
            {
                return;
            }

            if (newPosition == null || !newPosition.IsLocalGrid())
            {
                return;
            }

            double x = double.NaN;
            double y = double.NaN;

            // EastingNorthing puts Y first, so Y is treated as easting and X as northing. With any
            // other order value the switch sets nothing, so values and deltas stay NaN.
            switch (this.coordinateOrder)
            {
                case CoordinateOrder.EastingNorthing:
                    this.FirstValue = newPosition.Y;

                    this.SecondValue = newPosition.X;

                    x = oldPosition.Y;

                    y = oldPosition.X;
                    break;

                case CoordinateOrder.NorthingEasting:
                    this.FirstValue = newPosition.X;

                    this.SecondValue = newPosition.Y;

                    x = oldPosition.X;

                    y = oldPosition.Y;
                    break;
            }

            // Both deltas are new minus old. For example, a new first value of 1000.50 against an
            // old 1000.20 gives 0.30.
            this.FirstValueDelta = this.FirstValue - x;

            this.SecondValueDelta = this.SecondValue - y;

            this.GeoidSeparation = newPosition.Undulation;

            // Uses H = h − N. An ellipsoidal Z of 50 with an undulation of 30 gives an orthometric
            // height of 20. A height of neither kind yields NaN.
            this.OrthometricHeight = newPosition.IsHeightOrthometric() ? newPosition.Z : newPosition.IsHeightEllipsoidal() ? newPosition.Z - this.GeoidSeparation : double.NaN;

            // The inverse of the line above: h = H + N. An orthometric Z of 20 with an undulation
            // of 30 gives 50.
            this.EllipsoidalHeight = newPosition.IsHeightOrthometric() ? newPosition.Z + this.GeoidSeparation : newPosition.IsHeightEllipsoidal() ? newPosition.Z : double.NaN;

            double oldOrthometricHeight;

            // The old orthometric height is derived with the old position's own undulation, not
            // the new one. This keeps each height consistent with its own source.
            if (oldPosition.IsHeightOrthometric())
            {
                oldOrthometricHeight = oldPosition.Z;
            }
            else if (oldPosition.IsHeightEllipsoidal())
            {
                oldOrthometricHeight = oldPosition.Z - oldPosition.Undulation;
            }
            else
            {
                oldOrthometricHeight = double.NaN;
            }

            // NaN in either height makes the delta NaN, so the delta shows only when both heights
            // are known.
            this.OrthometricHeightDelta = this.OrthometricHeight - oldOrthometricHeight;
        }
    }
}

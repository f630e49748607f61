/*
 * Wraps one technical point as a row of a coordinate conversion list, showing its source position
 * and a separately assigned converted position as two planar values and two heights. The
 * constructor checks its arguments, translates the point role into display text and reads the
 * coordinate order once from the document perspective. The converted values stay NaN until
 * ConvertedPosition is assigned, and its setter raises change notifications for every converted
 * property. Rows sort by natural name order with the item comparer breaking ties, while a lazily
 * built key sorts by that comparer alone.
 */
using System;

using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateConversion.ViewModels
{
    public sealed class CoordinateConversionItemViewModel
        : BaseViewModel
    {
        #region Fields and Constants

        /// <summary>
        /// Captured once at construction, so a later change to the perspective's ordinate provider
        /// does not reach existing rows. If the fallback default matches neither Normal nor
        /// Reverse, every planar value property returns NaN.
        /// </summary>
        private readonly CoordinateOrder coordinateOrder;
        /// <summary>
        /// Built on first read of PointRoleSorting, so rows that are never sorted by role never
        /// create this key.
        /// </summary>
        private readonly FastLazy<IComparable> pointRoleSorting;
        /// <summary>
        /// Stays null until assigned through ConvertedPosition, and each converted property reads
        /// NaN while it is null.
        /// </summary>
        private IPosition convertedPosition;
        private readonly String role;

        #endregion

        #region Constructors

        public CoordinateConversionItemViewModel(DomainItemViewModelContext domainItemViewModelContext,
                                                 ITechnicalPoint technicalPoint,
                                                 String name,
                                                 String toolTip,
                                                 String imageKey,
                                                 DateTime dateTime,
                                                 PointRole pointRole)
            : base(name, toolTip, imageKey, dateTime)
        {
            if (domainItemViewModelContext == null)
            {
                throw new ArgumentNullException("domainItemViewModelContext");
            }

            if (technicalPoint == null)
            {
                throw new ArgumentNullException("technicalPoint");
            }

            this.technicalPoint = technicalPoint;
            // Must come before the translation below, because Role reads this field.
            this.pointRole = pointRole;
            this.role = EnumTranslationProvider.GetTranslation(this.Role);
            // Any missing link in the context, perspective or provider chain falls back to the
            // enum default rather than throwing.
            this.coordinateOrder = domainItemViewModelContext.DocumentContext?.Perspective?.OrdinateProvider?.CoordinateOrder ?? default(CoordinateOrder);
            // Name order decides first, and the item comparer is consulted only when two names
            // compare equal.
            this.SetSorting<CoordinateConversionItemViewModel>(this.CompareTo);
            this.pointRoleSorting = new FastLazy<IComparable>(this.CreatePointRoleSorting);
        }

        #endregion

        #region Properties and Indexers

        /// <summary>
        /// An orthometric height is converted by adding the undulation, for example Z 100 with
        /// undulation 47 gives 147. A height flagged neither way yields NaN.
        /// </summary>
        public Double ConvertedEllipsoidalHeight
        {
            get
            {
                if (this.ConvertedPosition != null)
                {
                    if (this.ConvertedPosition.IsHeightOrthometric())
                    {
                        return this.ConvertedPosition.Z + this.ConvertedPosition.Undulation;
                    }

                    if (this.ConvertedPosition.IsHeightEllipsoidal())
                    {
                        return this.ConvertedPosition.Z;
                    }
                }

                return Double.NaN;
            }
        }

        /// <summary>
        /// Normal order shows Y first and Reverse shows X first, and ConvertedSecondValue shows the
        /// opposite axis so the pair always covers both.
        /// </summary>
        public Double ConvertedFirstValue
        {
            get
            {
                switch (this.coordinateOrder)
                {
                    case CoordinateOrder.Normal:
                        return this.ConvertedPosition?.Y ?? Double.NaN;
                    case CoordinateOrder.Reverse:
                        return this.ConvertedPosition?.X ?? Double.NaN;
                    default:
                        return Double.NaN;
                }
            }
        }

        public Double ConvertedGeoidSeparation => this.ConvertedPosition?.Undulation ?? Double.NaN;

        /// <summary>
        /// An ellipsoidal height is converted by subtracting the undulation, for example Z 147 with
        /// undulation 47 gives 100.
        /// </summary>
        public Double ConvertedOrthometricHeight
        {
            get
            {
                if (this.ConvertedPosition != null)
                {
                    if (this.ConvertedPosition.IsHeightOrthometric())
                    {
                        return this.ConvertedPosition.Z;
                    }

                    if (this.ConvertedPosition.IsHeightEllipsoidal())
                    {
                        return this.ConvertedPosition.Z - this.ConvertedPosition.Undulation;
                    }
                }

                return Double.NaN;
            }
        }

        public Double ConvertedSecondValue
        {
            get
            {
                switch (this.coordinateOrder)
                {
                    case CoordinateOrder.Normal:
                        return this.ConvertedPosition?.X ?? Double.NaN;
                    case CoordinateOrder.Reverse:
                        return this.ConvertedPosition?.Y ?? Double.NaN;
                    default:
                        return Double.NaN;
                }
            }
        }

        /// <summary>
        /// Uses the same rules as ConvertedEllipsoidalHeight, applied to the source position.
        /// </summary>
        public Double EllipsoidalHeight
        {
            get
            {
                if (this.Position != null)
                {
                    if (this.Position.IsHeightOrthometric())
                    {
                        return this.Position.Z + this.Position.Undulation;
                    }

                    if (this.Position.IsHeightEllipsoidal())
                    {
                        return this.Position.Z;
                    }
                }

                return Double.NaN;
            }
        }

        /// <summary>
        /// Uses the same axis choice as ConvertedFirstValue, applied to the source position.
        /// </summary>
        public Double FirstValue
        {
            get
            {
                switch (this.coordinateOrder)
                {
                    case CoordinateOrder.Normal:
                        return this.Position?.Y ?? Double.NaN;
                    case CoordinateOrder.Reverse:
                        return this.Position?.X ?? Double.NaN;
                    default:
                        return Double.NaN;
                }
            }
        }

        public Double GeoidSeparation => this.Position?.Undulation ?? Double.NaN;

        /// <summary>
        /// Uses the same rules as ConvertedOrthometricHeight, applied to the source position.
        /// </summary>
        public Double OrthometricHeight
        {
            get
            {
                if (this.Position != null)
                {
                    if (this.Position.IsHeightOrthometric())
                    {
                        return this.Position.Z;
                    }

                    if (this.Position.IsHeightEllipsoidal())
                    {
                        return this.Position.Z - this.Position.Undulation;
                    }
                }

                return Double.NaN;
            }
        }

        public String PointRole => this.role;

        /// <summary>
        /// The first read creates the key, and later reads return the same object.
        /// </summary>
        public IComparable PointRoleSorting => this.pointRoleSorting.Value;

        public Double SecondValue
        {
            get
            {
                switch (this.coordinateOrder)
                {
                    case CoordinateOrder.Normal:
                        return this.Position?.X ?? Double.NaN;
                    case CoordinateOrder.Reverse:
                        return this.Position?.Y ?? Double.NaN;
                    default:
                        return Double.NaN;
                }
            }
        }

        /// <summary>
        /// The setter does not compare the old and new values, so assigning the same position still
        /// raises every notification. The bound converted columns refresh only because of these
        /// notifications.
        /// </summary>
        internal IPosition ConvertedPosition
        {
            get => this.convertedPosition;
            set
            {
                this.convertedPosition = value;
                this.NotifyOfPropertyChange(() => this.ConvertedPosition);
                this.NotifyOfPropertyChange(() => this.ConvertedEllipsoidalHeight);
                this.NotifyOfPropertyChange(() => this.ConvertedFirstValue);
                this.NotifyOfPropertyChange(() => this.ConvertedGeoidSeparation);
                this.NotifyOfPropertyChange(() => this.ConvertedOrthometricHeight);
                this.NotifyOfPropertyChange(() => this.ConvertedSecondValue);
            }
        }

        /// <summary>
        /// The cast throws if the point's position does not implement IPosition. A null position
        /// passes through as null, and the source properties then return NaN.
        /// </summary>
        internal IPosition Position => (IPosition)this.TechnicalPoint.Position;

        internal PointRole Role => this.pointRole;

        internal ITechnicalPoint TechnicalPoint => this.technicalPoint;

        #endregion

        #region Methods

        private Int32 ComparePointRoleTo(CoordinateConversionItemViewModel other) => CoordinateConversionItemComparer.CompareInternal(this, other);

        /// <summary>
        /// Every row is created with a non-null technical point, but other is dereferenced without
        /// a null check.
        /// </summary>
        private Int32 CompareTo(CoordinateConversionItemViewModel other)
        {
            var sortComparision = StringUtils.CompareNatural(this.Name, other.Name);
            if (sortComparision != 0)
            {
                return sortComparision;
            }

            return CoordinateConversionItemComparer.CompareInternal(this, other);
        }

        /// <summary>
        /// Wraps ComparePointRoleTo, so this key orders rows by the item comparer alone and ignores
        /// names.
        /// </summary>
        private IComparable CreatePointRoleSorting() => this.CreateSorting<CoordinateConversionItemViewModel>(this.ComparePointRoleTo);
        #endregion
        #region Fields and Constants
        /// <summary>
        /// Declared apart from the other fields but assigned in the constructor like them, so it is
        /// readonly after construction.
        /// </summary>
        private readonly PointRole pointRole;
        private readonly ITechnicalPoint technicalPoint;
        #endregion
    }
}

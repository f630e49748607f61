/*
 * Presents one control point pair as a grid row by copying the pair's usage, point ids, roles,
 * image keys, positions and residuals into flat properties for binding. SetControlPointPair fills
 * these properties, both at construction and when the base class reports a domain-object
 * replacement. Before filling anything, it calls Reset, which puts the values to NaN, null or
 * empty. The document's current coordinate order decides which of X and Y is shown as the first
 * and second ordinate. Only ControlPointUsage can be written from outside; it writes through to
 * the pair and raises change notifications, while UpdateResidualsControlPointPair refreshes just
 * the residual values.
 */
namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    using Contracts;

    using Dom;
    using Dom.CoordinateSystems.Transformations;
    using Dom.Persistence.Settings;

    using Alrinor.Sprout.Extensions;

    using Math;

    using Model;
    using Model.Windows;

    using Workspace;

    using Utility;
    using ComponentModel.ViewModels;

    /// <summary>
    /// Apart from ControlPointUsage, the flat properties are snapshots copied from the pair when it
    /// is set, not live reads of the pair.
    /// </summary>
    public sealed class ControlPointPairGridViewModel : DomainItemViewModel
    {
        IControlPointPair controlPointPair;

        ControlPointUsage controlPointUsage;

        /// <summary>
        /// These deferred strings are rebuilt by SetControlPointPair, and the matching properties
        /// return their Value.
        /// </summary>
        FastLazy<string> controlPointUsageDisplayName;

        FastLazy<string> destinationImageKey;

        FastLazy<string> destinationPointRole;

        FastLazy<string> sourceImageKey;

        FastLazy<string> sourcePointRole;

        readonly EnumViewModel controlPointUsages;

        /// <summary>
        /// The base receives the pair itself when it is an IDomainObject, otherwise the BoxedObject
        /// of a pair that is an ISproutDomainViewModel, or null when it is neither.
        /// </summary>
        public ControlPointPairGridViewModel(DomainItemViewModelContext context, IControlPointPair controlPointPair, string name)
            : base(context, controlPointPair as IDomainObject ?? (controlPointPair as ISproutDomainViewModel)?.BoxedObject, name)
        {
            this.SetControlPointPair(controlPointPair);
            // Built once from the pair's usage at construction; the field is readonly, so
            // replacing the pair later does not recreate this EnumViewModel.
            this.controlPointUsages = new EnumViewModel(typeof(ControlPointUsage), controlPointPair.ControlPointUsage);
        }

        public IControlPointPair ControlPointPair
        {
            get
            {
                return this.controlPointPair;
            }
            private set
            {
                this.controlPointPair = value;
            }
        }

        public ControlPointUsage ControlPointUsage
        {
            get
            {
                return this.controlPointUsage;
            }
            set
            {
                // Returning on an equal value leaves the pair untouched and avoids redundant
                // notifications.
                if (Equals(value, this.controlPointUsage))
                {
                    return;
                }

                this.controlPointUsage = value;

                // Writes through to the pair so the domain object carries the new usage; the
                // translated name is then re-derived for that value.
                this.ControlPointPair.ControlPointUsage = this.controlPointUsage;
                this.controlPointUsageDisplayName = EnumTranslationProvider.GetLazyTranslation(this.controlPointUsage);

                this.NotifyOfPropertyChange(() => this.ControlPointUsage);
                // The display name depends on the usage, so both properties are announced.
                this.NotifyOfPropertyChange(() => this.ControlPointUsageDisplayName);
            }
        }

        public string ControlPointUsageDisplayName
        {
            get
            {
                return this.controlPointUsageDisplayName.Value;
            }
        }

        public EnumViewModel ControlPointUsages
        {
            get
            {
                return this.controlPointUsages;
            }
        }

        public string DestinationImageKey
        {
            get
            {
                return this.destinationImageKey.Value;
            }
        }

        /// <summary>
        /// The properties below are filled by SetControlPointPair; they keep their Reset values of
        /// NaN, null or empty when the pair, a point or a position is missing.
        /// </summary>
        public IControlPoint DestinationPoint
        {
            get;
            private set;
        }

        public string DestinationPointId
        {
            get;
            private set;
        }

        public string DestinationPointRole
        {
            get
            {
                return this.destinationPointRole.Value;
            }
        }

        public IPosition DestinationPosition
        {
            get;
            private set;
        }

        public double DestinationPositionEllipsoidalHeight
        {
            get;
            private set;
        }

        /// <summary>
        /// The first and second ordinates are X and Y reordered by the document's coordinate order,
        /// and they are NaN unless the position is a local grid position.
        /// </summary>
        public double DestinationPositionFirstOrdinate
        {
            get;
            private set;
        }

        public double DestinationPositionOrthometricHeight
        {
            get;
            private set;
        }

        public double DestinationPositionSecondOrdinate
        {
            get;
            private set;
        }

        public double DestinationPositionX
        {
            get;
            private set;
        }

        public double DestinationPositionY
        {
            get;
            private set;
        }

        public double DestinationPositionZ
        {
            get;
            private set;
        }

        /// <summary>
        /// The first and second residual values follow the same ordering, but they are left as they
        /// were (NaN after Reset) when the order is neither EastingNorthing nor NorthingEasting.
        /// </summary>
        public double DestinationResidualFirstValue
        {
            get;
            private set;
        }

        public double DestinationResidualSecondValue
        {
            get;
            private set;
        }

        public double DestinationResidualX
        {
            get;
            private set;
        }

        public double DestinationResidualY
        {
            get;
            private set;
        }

        public double DestinationResidualZ
        {
            get;
            private set;
        }

        public string SourceImageKey
        {
            get
            {
                return this.sourceImageKey.Value;
            }
        }

        public IControlPoint SourcePoint
        {
            get;
            private set;
        }

        public string SourcePointId
        {
            get;
            private set;
        }

        public string SourcePointRole
        {
            get
            {
                return this.sourcePointRole.Value;
            }
        }

        public IPosition SourcePosition
        {
            get;
            private set;
        }

        public double SourcePositionX
        {
            get;
            private set;
        }

        public double SourcePositionY
        {
            get;
            private set;
        }

        public double SourcePositionZ
        {
            get;
            private set;
        }

        /// <summary>
        /// Passes the modified pair and its Representation() to the base replacement; when the base
        /// reports it through OnReplaceDomainObject, the snapshots are rebuilt from the new object.
        /// </summary>
        public void UpdateControlPointPair(ControlPointPair modifiedControlPointPair)
        {
            this.ReplaceDomainObject(modifiedControlPointPair, modifiedControlPointPair.Representation());
        }

        /// <summary>
        /// Refreshes only the residual properties from the current pair's DestinationResidual,
        /// leaving positions, ids and usage as they are. Unlike SetControlPointPair it does not
        /// Reset first, so for an unmatched order the first and second values keep what they held
        /// before.
        /// </summary>
        public void UpdateResidualsControlPointPair()
        {
            var residual = this.ControlPointPair.DestinationResidual;

            var settings = ((IDocumentContext)this.Context.DocumentContext).CoordinateSystemSettings;

            CoordinateOrder? coordinateOrder;

            // A missing settings object or a missing current setting leaves the order null, and
            // GetValueOrDefault below turns null into the enum's default value.
            if (settings != null)
            {
                var setting = settings.Current;

                coordinateOrder = setting == null ? (CoordinateOrder?)null : setting.CoordinateOrder;
            }
            else
            {
                coordinateOrder = null;
            }

            // With EastingNorthing and a residual of X = 0.02, Y = -0.01, FirstValue becomes -0.01
            // and SecondValue becomes 0.02; NorthingEasting keeps X first.
            switch (coordinateOrder.GetValueOrDefault())
            {
                case CoordinateOrder.EastingNorthing:
                    this.DestinationResidualFirstValue = residual.Y;
                    this.DestinationResidualSecondValue = residual.X;
                    break;
                case CoordinateOrder.NorthingEasting:
                    this.DestinationResidualFirstValue = residual.X;
                    this.DestinationResidualSecondValue = residual.Y;
                    break;
            }

            this.DestinationResidualX = residual.X;
            this.DestinationResidualY = residual.Y;
            this.DestinationResidualZ = residual.Z;
        }

        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            // Base handling runs first, then the snapshots are rebuilt from the new object; a new
            // object that is not an IControlPointPair makes the cast throw InvalidCastException.
            base.OnReplaceDomainObject(oldObject, newObject);

            this.SetControlPointPair((IControlPointPair)newObject);
        }

        /// <summary>
        /// The parameter is an object that is cast to IPosition at each use, so a non-null value of
        /// another type throws. It returns NaN for null or non-local-grid positions and for heights
        /// that are neither ellipsoidal nor orthometric.
        /// </summary>
        static double GetEllipsoidalHeight(object position)
        {
            if (position == null)
            {
                return double.NaN;
            }

            if (((IPosition)position).IsLocalGrid() == false)
            {
                return double.NaN;
            }

            if (((IPosition)position).IsHeightEllipsoidal())
            {
                return ((IPosition)position).Z;
            }

            // An orthometric height becomes ellipsoidal by adding the undulation: Z = 100 with
            // undulation 47.5 gives 147.5, and an undulation of NaN gives NaN.
            if (((IPosition)position).IsHeightOrthometric())
            {
                return double.IsNaN((((IPosition)position).Undulation)) ? double.NaN : ((IPosition)position).Z + ((IPosition)position).Undulation;
            }

            return double.NaN;
        }

        /// <summary>
        /// Mirrors GetEllipsoidalHeight: orthometric heights pass through unchanged, ellipsoidal
        /// ones are converted, and anything else gives NaN.
        /// </summary>
        static double GetOrthometricHeight(object position)
        {
            if (position == null)
            {
                return double.NaN;
            }

            if (((IPosition)position).IsLocalGrid() == false)
            {
                return double.NaN;
            }

            if (((IPosition)position).IsHeightOrthometric())
            {
                return ((IPosition)position).Z;
            }

            if (((IPosition)position).IsHeightEllipsoidal() == false)
            {
                return double.NaN;
            }

            // An ellipsoidal height becomes orthometric by subtracting the undulation: Z = 147.5
            // with undulation 47.5 gives 100.
            return double.IsNaN((((IPosition)position).Undulation)) ? double.NaN : ((IPosition)position).Z - ((IPosition)position).Undulation;
        }

        /// <summary>
        /// Puts the cached values into a "nothing known" state, so that the early returns in
        /// SetControlPointPair leave NaN, null or empty values rather than values from a previous
        /// pair.
        /// </summary>
        void Reset()
        {
            this.controlPointUsage = ControlPointUsage.Unavailable;
            this.controlPointUsageDisplayName = FastLazy.Empty;

            this.destinationImageKey = FastLazy.Empty;
            destinationPointRole = FastLazy.Empty;
            this.sourceImageKey = FastLazy.Empty;
            this.sourcePointRole = FastLazy.Empty;

            DestinationPointId = string.Empty;
            SourcePointId = string.Empty;

            this.DestinationPosition = null;
            this.SourcePosition = null;

            this.DestinationPositionX = double.NaN;
            this.DestinationPositionY = double.NaN;
            this.DestinationPositionZ = double.NaN;
            this.DestinationPositionFirstOrdinate = double.NaN;
            this.DestinationPositionSecondOrdinate = double.NaN;
            this.DestinationPositionEllipsoidalHeight = double.NaN;
            this.DestinationPositionOrthometricHeight = double.NaN;
            this.SourcePositionX = double.NaN;
            this.SourcePositionY = double.NaN;
            this.SourcePositionZ = double.NaN;
            this.DestinationResidualFirstValue = double.NaN;
            this.DestinationResidualSecondValue = double.NaN;
            this.DestinationResidualX = double.NaN;
            this.DestinationResidualY = double.NaN;
            this.DestinationResidualZ = double.NaN;
        }

        /// <summary>
        /// Order matters here: Reset runs before the pair is stored, so each early return below
        /// (null pair, null source point, null source position) leaves the later fields at their
        /// reset values.
        /// </summary>
        void SetControlPointPair(IControlPointPair newControlPointPair)
        {
            this.Reset();

            this.ControlPointPair = newControlPointPair;

            if (this.ControlPointPair == null)
            {
                return;
            }

            // The coordinate order is read once here and used by both the residual switch and the
            // position switch.
            var settings = ((IDocumentContext)this.Context.DocumentContext).CoordinateSystemSettings;

            CoordinateOrder? coordinateOrder;

            if (settings != null)
            {
                var setting = settings.Current;

                coordinateOrder = setting == null ? (CoordinateOrder?)null : setting.CoordinateOrder;
            }
            else
            {
                coordinateOrder = null;
            }

            this.controlPointUsage = this.ControlPointPair.ControlPointUsage;
            this.controlPointUsageDisplayName = EnumTranslationProvider.GetLazyTranslation(this.ControlPointPair.ControlPointUsage);

            this.DestinationPoint = this.ControlPointPair.DestinationPoint;
            if (this.DestinationPoint != null)
            {
                // The image key is looked up through the document perspective's representation
                // provider only when the lazy value is read, and it uses whatever DestinationPoint
                // holds at that moment.
                this.destinationImageKey = new FastLazy<string>(() => ((IDocumentContext)this.Context.DocumentContext).Perspective.RepresentationProvider.GetRepresentation(this.DestinationPoint).ImageKey);
                DestinationPointId = (string)this.DestinationPoint.PointId;
                destinationPointRole = EnumTranslationProvider.GetLazyTranslation(this.DestinationPoint.PointRole);
                this.DestinationPosition = (IPosition)this.DestinationPoint.Position;
            }

            // Residuals come from the pair itself, so they are copied even when DestinationPoint
            // is null.
            var residual = this.ControlPointPair.DestinationResidual;

            switch (coordinateOrder.GetValueOrDefault())
            {
                case CoordinateOrder.EastingNorthing:
                    this.DestinationResidualFirstValue = residual.Y;
                    this.DestinationResidualSecondValue = residual.X;
                    break;
                case CoordinateOrder.NorthingEasting:
                    this.DestinationResidualFirstValue = residual.X;
                    this.DestinationResidualSecondValue = residual.Y;
                    break;
            }

            this.DestinationResidualX = residual.X;
            this.DestinationResidualY = residual.Y;
            this.DestinationResidualZ = residual.Z;

            // Unlike the residual switch, this one has a default branch, so an unmatched order
            // shows Y first and X second, as for EastingNorthing.
            switch (coordinateOrder.GetValueOrDefault())
            {
                case CoordinateOrder.NorthingEasting:
                    this.DestinationPositionFirstOrdinate = this.DestinationPosition != null && this.DestinationPosition.IsLocalGrid()
                        ? this.DestinationPosition.X
                        : double.NaN;
                    this.DestinationPositionSecondOrdinate = this.DestinationPosition != null && this.DestinationPosition.IsLocalGrid()
                        ? this.DestinationPosition.Y
                        : double.NaN;
                    break;
                case CoordinateOrder.EastingNorthing:
                default:
                    this.DestinationPositionFirstOrdinate = this.DestinationPosition != null && this.DestinationPosition.IsLocalGrid()
                        ? this.DestinationPosition.Y
                        : double.NaN;
                    this.DestinationPositionSecondOrdinate = this.DestinationPosition != null && this.DestinationPosition.IsLocalGrid()
                        ? this.DestinationPosition.X
                        : double.NaN;
                    break;
            }

            // The raw X, Y and Z values need only a non-null position, not a local grid one.
            this.DestinationPositionX = this.DestinationPosition == null
                ? double.NaN
                : this.DestinationPosition.X;
            this.DestinationPositionY = this.DestinationPosition == null
                ? double.NaN
                : this.DestinationPosition.Y;
            this.DestinationPositionZ = this.DestinationPosition == null
                ? double.NaN
                : this.DestinationPosition.Z;

            // Both heights come from the helpers above, which return NaN for a null destination
            // position.
            this.DestinationPositionEllipsoidalHeight = GetEllipsoidalHeight(this.DestinationPosition);
            this.DestinationPositionOrthometricHeight = GetOrthometricHeight(this.DestinationPosition);

            // From here on, a null source point or position ends the method and leaves the
            // remaining source values at their Reset state.
            this.SourcePoint = this.ControlPointPair.SourcePoint;
            if (this.SourcePoint == null)
            {
                return;
            }

            SourcePointId = this.SourcePoint.PointId;

            // The source image key is looked up lazily in the same way as the destination one,
            // when the value is first read.
            this.sourceImageKey = new FastLazy<string>(() => ((IDocumentContext)this.Context.DocumentContext).Perspective.RepresentationProvider.GetRepresentation(this.SourcePoint).ImageKey);
            this.sourcePointRole = EnumTranslationProvider.GetLazyTranslation(this.SourcePoint.PointRole);

            this.SourcePosition = (IPosition)this.SourcePoint.Position;
            if (this.SourcePosition == null)
            {
                return;
            }

            this.SourcePositionX = this.SourcePosition.X;
            this.SourcePositionY = this.SourcePosition.Y;
            this.SourcePositionZ = this.SourcePosition.Z;
        }
    }
}

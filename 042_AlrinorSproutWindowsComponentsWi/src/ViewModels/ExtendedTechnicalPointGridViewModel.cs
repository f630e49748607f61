/*
 * Wraps a technical point as one grid row, exposing its identifier, role, notes, annotations and
 * its coordinates and heights in several reference frames. The constructor picks a coordinate
 * order and then calls SetPoint, which clears cached state and builds lazy accessors for each
 * frame. Each accessor returns the point's own position when it is already in that frame.
 * Otherwise it falls back to one shared, lazily built ExtendedPosition, which exists only when a
 * perspective was supplied. Property getters read these accessors and return NaN or null when any
 * link is missing; rows sort by point id then role, with a separate lazily created role-only key.
 */
using System;
using System.Linq;

using Caliburn.Micro;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Wizards.ViewModels
{
    /// <summary>
    /// These are the columns that will be actually visible in the grid
    /// </summary>
    public class ExtendedTechnicalPointGridViewModel : CodeInfoGridViewModel
    {
        #region Fields

        /// <summary>
        /// Read only when the ExtendedPosition lazy is first evaluated; when null, every converted
        /// position resolves to null, so only the frame the point is natively stored in shows
        /// numbers.
        /// </summary>
        private readonly IPerspective perspective;
        /// <summary>
        /// Built in the constructor but not evaluated until PointRoleSorting is first read.
        /// </summary>
        private readonly FastLazy<IComparable> pointRoleSorting;

        /// <summary>
        /// Cache for CondensedAnnotations; null means not yet computed, so a null result from the
        /// point is recomputed on every read.
        /// </summary>
        private string condensedAnnotations;
        /// <summary>
        /// Shared source for all converted positions; the other position lazies evaluate it on
        /// demand so the conversion runs at most once. Stays null when the point has no position.
        /// </summary>
        private Lazy<ExtendedPosition> extendedPosition;
        private bool isEnabled;
        /// <summary>
        /// Each position lazy below is null when the point had no position, and the getters map
        /// that to NaN or null.
        /// </summary>
        private Lazy<IPosition> localCartesianPosition;
        private Lazy<IPosition> localEllipsoidalPosition;
        private Lazy<IPosition> localGridPosition;
        private string source;
        private Lazy<IPosition> wgs84CartesianPosition;
        private Lazy<IPosition> wgs84EllipsoidalPosition;
        private string pointId;
        private string pointRole;
        private ITechnicalPoint technicalPoint;

        /// <summary>
        /// Fixed at construction and decides what FirstValue and SecondValue return.
        /// </summary>
        private readonly CoordinateOrder coordinateOrder;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context"></param>
        /// <param name="technicalPoint"></param>
        /// <param name="name"></param>
        /// <param name="imageKey"></param>
        /// <param name="toolTip"></param>
        /// <param name="dateTime"></param>
        /// <param name="coordinateOrder"></param>
        /// <param name="perspective"></param>
        public ExtendedTechnicalPointGridViewModel(DomainItemViewModelContext context,
                                                   ITechnicalPoint technicalPoint,
                                                   string name,
                                                   string imageKey,
                                                   string toolTip,
                                                   DateTime dateTime,
                                                   CoordinateOrder? coordinateOrder,
                                                   IPerspective perspective = null) :
            base(context, (Alrinor.Sprout.Model.IDomainObject)technicalPoint, name, toolTip, imageKey, dateTime)
        {
            // Assigned through the field, so no change notification is raised here; Reset sets it
            // again through the property.
            isEnabled = true;

            // The base constructor has already received this value by the time the check runs.
            if (technicalPoint == null) throw new ArgumentNullException("technicalPoint");

            // Precedence is the explicit argument, then the perspective's ordinate provider, then
            // EastingNorthing. For example, a null argument with a perspective whose
            // OrdinateProvider is null gives EastingNorthing.
            if (coordinateOrder.HasValue)
            {
                this.coordinateOrder = coordinateOrder.Value;
            }
            else if (perspective != null)
            {
                this.coordinateOrder = perspective.OrdinateProvider?.CoordinateOrder ?? CoordinateOrder.EastingNorthing;
            }
            else
            {
                this.coordinateOrder = CoordinateOrder.EastingNorthing;
            }

            // Stored before SetPoint so the lazies it builds can reach the perspective when they
            // are evaluated later.
            this.perspective = perspective;

            // SetPoint must run first because the CompareTo sorting registered next reads
            // TechnicalPoint.
            SetPoint(technicalPoint);
            SetSorting<ExtendedTechnicalPointGridViewModel>(CompareTo);

            // The role key is built lazily, so rows that are never sorted by role never create it.
            pointRoleSorting = new FastLazy<IComparable>(() => CreateSorting<ExtendedTechnicalPointGridViewModel>(ComparePointRoleTo));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Cartesian X Value
        /// </summary>
        public double CartesianX
        {
            get
            {
                // NaN when the point had no position, or when neither the point nor the conversion
                // yields a local cartesian position.
                if (localCartesianPosition == null) return double.NaN;
                var pos = localCartesianPosition.Value;
                if (pos == null) return double.NaN;
                return pos.X;
            }
        }

        /// <summary>
        /// Cartesian Y Value
        /// </summary>
        public double CartesianY
        {
            get
            {
                if (localCartesianPosition == null) return double.NaN;
                var pos = localCartesianPosition.Value;
                if (pos == null) return double.NaN;
                return pos.Y;
            }
        }

        /// <summary>
        /// Cartesian Z Value
        /// </summary>
        public double CartesianZ
        {
            get
            {
                if (localCartesianPosition == null) return double.NaN;
                var pos = localCartesianPosition.Value;
                if (pos == null) return double.NaN;
                return pos.Z;
            }
        }

        /// <summary>
        /// Code info, taken from the note of the point info
        /// </summary>
        public string CodeInfo
        {
            get
            {
                // Read once into a local so the later null checks and member reads all use the
                // same instance.
                ITechnicalPoint technicalPoint = TechnicalPoint;
                if (technicalPoint == null) return string.Empty;

                // This returns the TechnicalPoint.Info.Note
                IPointInfo pointInfo = technicalPoint.Info;
                if (pointInfo == null) return string.Empty;
                return pointInfo.Note ?? string.Empty;
            }
        }

        /// <summary>
        /// Condensed annotations
        /// </summary>
        public string CondensedAnnotations
        {
            get
            {
                // Computed on first read and then reused.
                if (condensedAnnotations == null)
                {
                    condensedAnnotations = TechnicalPoint?.CondensedAnnotations();
                }

                return condensedAnnotations;
            }
        }

        /// <summary>
        /// Easting Value
        /// </summary>
        public double Easting
        {
            get
            {
                // Grid positions hold the northing in X and the easting in Y, which is why Easting
                // returns Y and Northing returns X.
                IPosition pos = LocalGridPosition;
                if (pos == null) return double.NaN;
                return pos.Y;
            }
        }

        /// <summary>
        /// EllipsodialHeightValue
        /// </summary>
        public double EllipsoidalHeight
        {
            get
            {
                // The grid position wins when it carries a known height type. An orthometric Z of
                // 100 with an undulation of 47.5 gives 147.5, while an ellipsoidal Z is returned
                // as is. Otherwise the value comes from ExtendedPosition, or NaN when that is
                // unavailable.
                if (LocalGridPosition != null)
                {
                    if (LocalGridPosition.IsHeightOrthometric() && !double.IsNaN(LocalGridPosition.Undulation))
                    {
                        return LocalGridPosition.Z + LocalGridPosition.Undulation;
                    }
                    if (LocalGridPosition.IsHeightEllipsoidal())
                    {
                        return LocalGridPosition.Z;
                    }
                }
                if (extendedPosition != null)
                {
                    ExtendedPosition pos = extendedPosition.Value;
                    if (pos != null) return pos.EllipsoidalHeight;
                }
                return double.NaN;
            }
        }

        /// <summary>
        /// First value
        /// </summary>
        public double FirstValue
        {
            get
            {
                // With NorthingEasting this returns Northing. Any order other than the two handled
                // yields NaN.
                CoordinateOrder order = CoordinateOrder;
                if (order == CoordinateOrder.EastingNorthing) return Easting;
                if (order == CoordinateOrder.NorthingEasting) return Northing;
                return double.NaN;
            }
        }

        /// <summary>
        /// Geoid separation
        /// </summary>
        public double GeoidSeparation
        {
            get
            {
                // Prefers the undulation stored on the point's own position and falls back to
                // ExtendedPosition only when that undulation is NaN or the position is missing.
                if (TechnicalPoint?.Position != null && !double.IsNaN(TechnicalPoint.Position.Undulation))
                {
                    return TechnicalPoint.Position.Undulation;
                }

                ExtendedPosition pos = extendedPosition?.Value;
                if (pos != null) return pos.GeoidSeparation;
                return double.NaN;
            }
        }

        /// <summary>
        /// Determines if the point can be used in the process calculation
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return isEnabled;
            }
            set
            {
                // Raises a notification only when the value actually changes.
                if (Equals(isEnabled, value)) return;
                isEnabled = value;
                NotifyOfPropertyChange("IsEnabled");
            }
        }

        /// <summary>
        /// Local ellipsoidal converted position
        /// </summary>
        public IPosition LocalEllipsoidalPosition
        {
            get
            {
                var lazyPosition = localEllipsoidalPosition;
                if (lazyPosition == null) return null;
                return lazyPosition.Value;
            }
        }

        /// <summary>
        /// Grid position
        /// </summary>
        public IPosition LocalGridPosition
        {
            get
            {
                var lazyPosition = localGridPosition;
                if (lazyPosition == null) return null;
                return lazyPosition.Value;
            }
        }

        /// <summary>
        /// Northing value
        /// </summary>
        public double Northing
        {
            get
            {
                IPosition pos = LocalGridPosition;
                if (pos == null) return double.NaN;
                return pos.X;
            }
        }

        /// <summary>
        /// OrthometricHeight Value
        /// </summary>
        public double OrthometricHeight
        {
            get
            {
                // Mirrors EllipsoidalHeight. An ellipsoidal Z of 147.5 with an undulation of 47.5
                // gives 100, and an orthometric Z is returned directly.
                if (LocalGridPosition != null)
                {
                    if (LocalGridPosition.IsHeightOrthometric())
                        return LocalGridPosition.Z;
                    if (LocalGridPosition.IsHeightEllipsoidal() && !double.IsNaN(LocalGridPosition.Undulation))
                        return LocalGridPosition.Z - LocalGridPosition.Undulation;
                }
                if (extendedPosition != null)
                {
                    ExtendedPosition pos = extendedPosition.Value;
                    if (pos != null) return pos.OrthometricHeight;
                }
                return double.NaN;
            }
        }

        /// <summary>
        /// PointId
        /// </summary>
        public string PointId
        {
            get
            {
                return pointId;
            }
            private set
            {
                pointId = value;
            }
        }

        /// <summary>
        /// PointRole e.g. 'terrain'
        /// </summary>
        public string PointRole
        {
            get
            {
                return pointRole;
            }
            private set
            {
                pointRole = value;
            }
        }

        /// <summary>
        ///     A key by which to sort the point role.
        /// </summary>
        public IComparable PointRoleSorting
        {
            // The first read runs CreateSorting with ComparePointRoleTo.
            get { return pointRoleSorting.Value; }
        }

        /// <summary>
        /// Second value
        /// </summary>
        public double SecondValue
        {
            get
            {
                // Swaps the roles of FirstValue, so the two columns always show both grid
                // coordinates in the configured order.
                CoordinateOrder order = CoordinateOrder;
                if (order == CoordinateOrder.EastingNorthing) return Northing;
                if (order == CoordinateOrder.NorthingEasting) return Easting;
                return double.NaN;
            }
        }

        /// <summary>
        /// Source
        /// </summary>
        public string Source
        {
            get
            {
                return source;
            }
            set
            {
                // Skips the assignment and the notification when the value is unchanged.
                if (Equals(source, value)) return;
                source = value;
                NotifyOfPropertyChange("Source");
            }
        }

        /// <summary>
        /// ITechnicalPoint object
        /// </summary>
        public ITechnicalPoint TechnicalPoint
        {
            get
            {
                return technicalPoint;
            }
            private set
            {
                technicalPoint = value;
            }
        }

        /// <summary>
        /// WGS84 X Value
        /// </summary>
        public double WGS84CartesianX
        {
            get
            {
                // NaN when there is no position or no WGS84 cartesian form can be obtained.
                if (wgs84CartesianPosition == null) return double.NaN;
                var pos = wgs84CartesianPosition.Value;
                if (pos == null) return double.NaN;
                return pos.X;
            }
        }

        /// <summary>
        /// WGS84CartesianY Value
        /// </summary>
        public double WGS84CartesianY
        {
            get
            {
                if (wgs84CartesianPosition == null) return double.NaN;
                var pos = wgs84CartesianPosition.Value;
                if (pos == null) return double.NaN;
                return pos.Y;
            }
        }

        /// <summary>
        /// WGS84CartesianZ Value
        /// </summary>
        public double WGS84CartesianZ
        {
            get
            {
                if (wgs84CartesianPosition == null) return double.NaN;
                var pos = wgs84CartesianPosition.Value;
                if (pos == null) return double.NaN;
                return pos.Z;
            }
        }

        /// <summary>
        /// WGS84 Ellipsoidal Height
        /// </summary>
        public double WGS84EllipsoidalHeight
        {
            get
            {
                // All three WGS84 ellipsoidal getters share one lazy: X holds latitude, Y
                // longitude and Z the ellipsoidal height.
                if (wgs84EllipsoidalPosition == null) return double.NaN;
                var pos = wgs84EllipsoidalPosition.Value;
                if (pos == null) return double.NaN;
                return pos.Z;
            }
        }

        /// <summary>
        /// Latitude Wgs84 value
        /// </summary>
        public double WGS84Latitude
        {
            get
            {
                if (wgs84EllipsoidalPosition == null) return double.NaN;
                var pos = wgs84EllipsoidalPosition.Value;
                if (pos == null) return double.NaN;
                return pos.X;
            }
        }

        /// <summary>
        /// Longitude Wgs84 value
        /// </summary>
        public double WGS84Longitude
        {
            get
            {
                if (wgs84EllipsoidalPosition == null) return double.NaN;
                var pos = wgs84EllipsoidalPosition.Value;
                if (pos == null) return double.NaN;
                return pos.Y;
            }
        }

        /// <summary>
        /// Global coordinate order
        /// </summary>
        protected internal CoordinateOrder CoordinateOrder
        {
            get
            {
                return coordinateOrder;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Compares by role alone, using the shared role comparer.
        /// </summary>
        private int ComparePointRoleTo(ExtendedTechnicalPointGridViewModel other)
        {
            return TechnicalPointByRoleComparer.Instance.Compare(TechnicalPoint, other.TechnicalPoint);
        }

        private int CompareTo(ExtendedTechnicalPointGridViewModel other)
        {
            // Point ids are compared first, and the role comparer only breaks ties between equal
            // ids.
            var result = StringUtils.CompareNatural(TechnicalPoint.PointId(), other.TechnicalPoint.PointId());
            if (result != 0) return result;

            return TechnicalPointByRoleComparer.Instance.Compare(TechnicalPoint, other.TechnicalPoint);
        }

        private void Reset()
        {
            // Clears the cached conversions so values from a previously set point cannot appear.
            extendedPosition = null;
            localGridPosition = null;
            localCartesianPosition = null;

            wgs84CartesianPosition = null;
            wgs84EllipsoidalPosition = null;
            PointRole = string.Empty;

            // Goes through the property, so a row that was disabled raises a change notification
            // when re-enabled.
            IsEnabled = true;
            PointId = string.Empty;
        }

        private void SetPoint(ITechnicalPoint newTechnicalPoint)
        {
            // Hands the point to the base before the local state is reset and rebuilt.
            SetData((Alrinor.Sprout.Model.IDomainObject)newTechnicalPoint);

            Reset();

            TechnicalPoint = newTechnicalPoint;

            // A null point leaves every field in its reset state, so the getters give NaN, null or
            // empty strings.
            if (TechnicalPoint == null) return;
            // CodeInstances are copied only when the point has an abstract point; otherwise they
            // keep their previous value.
            FeatureCodeKind = CodeKind.UnknownCode;
            if (newTechnicalPoint.AbstractPoint != null)
            {
                CodeInstances = newTechnicalPoint.AbstractPoint.CodeInstances;
            }
            // The role is stored as its translated text, which is the text shown in the grid.
            PointRole = TechnicalPoint.PointRole.GetTranslation();
            PointId = TechnicalPoint.PointId();

            // The lazies are created only for points with a position, so points without one report
            // NaN for every coordinate.
            if (TechnicalPoint.Position != null)
            {
                // Yields null without a perspective, so every fallback below also yields null.
                extendedPosition = new Lazy<ExtendedPosition>(() =>
                {
                    if (perspective == null) return null;
                    return new ExtendedPosition(TechnicalPoint, perspective);
                });

                // Returns the point's own position when it is already a local grid position;
                // otherwise it takes the converted one.
                localGridPosition = new Lazy<IPosition>(() =>
                {
                    if (TechnicalPoint.Position.IsLocalGrid()) return TechnicalPoint.Position;
                    if (extendedPosition == null) return null;
                    ExtendedPosition pos = extendedPosition.Value;
                    if (pos == null) return null;
                    return pos.LocalGridPosition;
                });

                localCartesianPosition = new Lazy<IPosition>(() =>
                {
                    // Same pattern with the test inverted: the conversion is used only when the
                    // native position is not local cartesian.
                    if (!TechnicalPoint.Position.IsLocalCartesian())
                    {
                        if (extendedPosition == null) return null;
                        ExtendedPosition pos = extendedPosition.Value;
                        if (pos == null) return null;
                        return pos.LocalCartesianPosition;
                    }
                    return TechnicalPoint.Position;
                });

                // Same pattern for the local ellipsoidal frame.
                localEllipsoidalPosition = new Lazy<IPosition>(() =>
                {
                    if (TechnicalPoint.Position.IsLocalEllipsoidal()) return TechnicalPoint.Position;
                    if (extendedPosition == null) return null;
                    ExtendedPosition pos = extendedPosition.Value;
                    if (pos == null) return null;
                    return pos.LocalEllipsoidalPosition;
                });

                // Same pattern for WGS84 cartesian, feeding the three WGS84 cartesian getters.
                wgs84CartesianPosition = new Lazy<IPosition>(() =>
                {
                    if (TechnicalPoint.Position.IsWGS84Cartesian()) return TechnicalPoint.Position;
                    if (extendedPosition == null) return null;
                    ExtendedPosition pos = extendedPosition.Value;
                    if (pos == null) return null;
                    return pos.WGS84CartesianPosition;
                });

                // Same pattern for WGS84 ellipsoidal, feeding the latitude, longitude and WGS84
                // height getters.
                wgs84EllipsoidalPosition = new Lazy<IPosition>(() =>
                {
                    if (TechnicalPoint.Position.IsWGS84Ellipsoidal()) return TechnicalPoint.Position;
                    if (extendedPosition == null) return null;
                    ExtendedPosition pos = extendedPosition.Value;
                    if (pos == null) return null;
                    return pos.WGS84EllipsoidalPosition;
                });
            }
        }
        #endregion
    }
}

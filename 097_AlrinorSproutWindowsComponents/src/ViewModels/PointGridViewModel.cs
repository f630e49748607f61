using Caliburn.Micro;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Misc;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;

using NLog;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// Point item view model for point grids.
    /// </summary>
    /// <remarks>
    /// This view model must be used for any code item in a code info grid.
    /// </remarks>
    public class PointGridViewModel : CodeInfoGridViewModel
    {
        private readonly FastLazy<IComparable> pointRoleSorting;
        private string condensedAnnotations;
        private FastLazy<ExtendedTechnicalPoint> extendedTechnicalPoint;
        private string imageToolTip;
        private bool isComputedQuality;
        private bool isFixedHeight;
        private bool isFixedPosition;
        private string pointRole;
        private double quality1D;
        private double quality2D;
        private double quality3D;
        private ITechnicalPoint technicalPoint;
        private string dataSourceName;

        public PointGridViewModel(DomainItemViewModelContext context, ITechnicalPoint technicalPoint)
            : base(context, (IDomainObject)technicalPoint)
        {
            this.SetPoint(technicalPoint);
            // Rows sort by point id by default; PointRoleSorting sorts by role alone.
            this.SetSorting<PointGridViewModel>(this.CompareTo);
            this.pointRoleSorting = new FastLazy<IComparable>(this.CreatePointRoleSorting);
        }

        /// <summary>
        /// Gets the average combined factor.
        /// </summary>
        public double AverageCombinedFactor
        {
            get { return ExtendedPosition.AverageCombinedScaleFactor; }
        }

        /// <summary>
        /// Gets the cartesian x coordinate.
        /// </summary>
        public double CartesianX
        {
            get { return ExtendedPosition.CartesianX; }
        }

        /// <summary>
        /// Gets the cartesian y coordinate.
        /// </summary>
        public double CartesianY
        {
            get { return ExtendedPosition.CartesianY; }
        }

        /// <summary>
        /// Gets the cartesian z coordinate.
        /// </summary>
        public double CartesianZ
        {
            get { return ExtendedPosition.CartesianZ; }
        }

        /// <summary>
        /// Gets the reference to the code.
        /// </summary>
        public string CodeInfo
        {
            // Returns an empty string when the point or its info is null, so filtering and display
            // never see null.
            get { return this.technicalPoint?.Info?.Note ?? string.Empty; }
        }

        /// <summary>
        /// Gets the condensed annotations.
        /// </summary>
        public string CondensedAnnotations
        {
            // The annotations are built once and cached; a null result is not cached and is
            // rebuilt on each read.
            get { return this.condensedAnnotations ?? (this.condensedAnnotations = this.technicalPoint.CondensedAnnotations()); }
        }

        /// <summary>
        /// Gets the convergence angle.
        /// </summary>
        public double ConvergenceAngle
        {
            get { return ExtendedPosition.ConvergenceAngle; }
        }

        public string DataSourceName
        {
            get { return this.dataSourceName; }
            private set { this.dataSourceName = value; }
        }

        /// <summary>
        /// Gets the point timestamp.
        /// </summary>
        public override DateTime DateTime
        {
            get { return this.technicalPoint.DateTime; }
        }

        /// <summary>
        /// Gets the elevation scale factor.
        /// </summary>
        public double ElevationScaleFactor
        {
            get { return ExtendedPosition.ElevationScaleFactor; }
        }

        /// <summary>
        /// Gets the projection ellipsoidal height.
        /// </summary>
        public double EllipsoidalHeight
        {
            get { return ExtendedPosition.EllipsoidalHeight; }
        }

        /// <summary>
        /// Gets the extended position representation of the technical point, which replace the position with interpreted position.
        /// </summary>
        public ExtendedTechnicalPoint ExtendedTechnicalPoint
        {
            get { return this.extendedTechnicalPoint.Value; }
        }

        public override string FilterName
        {
            // The filter text joins the fields without separators, so a filter match can span the
            // end of one field and the start of the next.
            get { return base.FilterName + this.Code + this.CodeGroup + this.CodeDescription + this.CodeInfo + this.Attributes + this.CondensedAnnotations; }
        }

        /// <summary>
        /// Gets the first ordinate value.
        /// </summary>
        public double FirstOrdinate
        {
            get { return ExtendedPosition.FirstValue; }
        }

        /// <summary>
        /// Gets the geoid separation.
        /// </summary>
        public double GeoidSeparation
        {
            get { return ExtendedPosition.GeoidSeparation; }
        }

        /// <summary>
        /// Gets a value indicating whether the point has a height component.
        /// </summary>
        public bool HasHeight
        {
            get { return this.technicalPoint.Position.HasZ(); }
        }

        /// <summary>
        /// Gets a value indicating whether the point has position on the ellipsoid.
        /// </summary>
        public bool HasPosition
        {
            get { return this.technicalPoint.Position.HasXY(); }
        }

        /// <summary>
        /// Gets the image tool tip.
        /// </summary>
        public string ImageToolTip
        {
            get
            {
                if (this.imageToolTip != null)
                {
                    return this.imageToolTip;
                }

                // The translated role text is cached until SetPoint clears it.
                return this.imageToolTip = EnumTranslationProvider.GetTranslation(this.technicalPoint.PointRole);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the map panel is able to change the coordinate state of the point from plain point to something else.
        /// </summary>
        public bool IsFixedHeight
        {
            get { return this.isFixedHeight; }
            set
            {
                if (this.isFixedHeight == value)
                {
                    return;
                }

                // Points whose domain view model is not a TechnicalPointViewModel cannot be
                // changed here, so the setter returns without touching the role, the history or
                // the cached flag.
                TechnicalPointViewModel position = this.DomainViewModel as TechnicalPointViewModel;
                if (position == null)
                {
                    return;
                }

                // The new role combines the requested height flag with the current position flag:
                // height and position give FullyFixed, height alone FixedHeight, position alone
                // FixedPosition, neither Plain.
                if (value)
                {
                    if (this.isFixedPosition)
                    {
                        position.PointRole = Dom.PointRole.FullyFixed;
                    }
                    else
                    {
                        position.PointRole = Dom.PointRole.FixedHeight;
                    }
                }
                else
                {
                    if (this.isFixedPosition)
                    {
                        position.PointRole = Dom.PointRole.FixedPosition;
                    }
                    else
                    {
                        position.PointRole = Dom.PointRole.Plain;
                    }
                }

                // The role is committed to the domain object before the operation is built,
                // because the operation is created from the committed point.
                position.Commit();

                List<ITechnicalPoint> points = new List<ITechnicalPoint>() { (ITechnicalPoint)position.BoxedObject };
                // Recording a ChangePointRoleOperation puts the role change into the project's
                // undo history and notifies listeners; failures go to the operation's failure log.
                this.Context.DocumentContext.Catalog.History.Do(Operations.Operation.Factory.NewSingleOrCompositeOperation(new Operations.Operation[] { new ChangePointRoleOperation(points) }), Operations.Operation.LogFailedOperation, OperationNotificationOptions.Always);

                // The cached flag is updated only after the role is committed and recorded, so the
                // other setter keeps reading the previous state until then.
                this.isFixedHeight = value;

                // Refresh raises change notifications for every bound property, so PointRole,
                // ImageToolTip and the other columns are read again.
                this.Refresh();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the map panel is able to change the coordinate state of the point from plain point to something else.
        /// </summary>
        public bool IsFixedPosition
        {
            get { return this.isFixedPosition; }
            set
            {
                if (this.isFixedPosition == value)
                {
                    return;
                }

                TechnicalPointViewModel position = this.DomainViewModel as TechnicalPointViewModel;
                if (position == null)
                {
                    return;
                }

                // Mirrors IsFixedHeight: the requested position flag is combined with the current
                // height flag to choose the role.
                if (value)
                {
                    if (this.isFixedHeight)
                    {
                        position.PointRole = Dom.PointRole.FullyFixed;
                    }
                    else
                    {
                        position.PointRole = Dom.PointRole.FixedPosition;
                    }
                }
                else
                {
                    if (this.isFixedHeight)
                    {
                        position.PointRole = Dom.PointRole.FixedHeight;
                    }
                    else
                    {
                        position.PointRole = Dom.PointRole.Plain;
                    }
                }

                // The role is committed to the domain object before the operation is built,
                // because the operation is created from the committed point.
                position.Commit();

                List<ITechnicalPoint> points = new List<ITechnicalPoint>() { (ITechnicalPoint)position.BoxedObject };
                this.Context.DocumentContext.Catalog.History.Do(Operations.Operation.Factory.NewSingleOrCompositeOperation(new Operations.Operation[] { new ChangePointRoleOperation(points) }), Operations.Operation.LogFailedOperation, OperationNotificationOptions.Always);

                // The cached flag changes only after the commit and the history entry, keeping it
                // in step with IsFixedHeight's reading of it.
                this.isFixedPosition = value;

                this.Refresh();
            }
        }

        /// <summary>
        /// Gets the projection latitude.
        /// </summary>
        public double Latitude
        {
            get { return ExtendedPosition.Latitude; }
        }

        /// <summary>
        /// Gets the projection longitude.
        /// </summary>
        public double Longitude
        {
            get { return ExtendedPosition.Longitude; }
        }

        /// <summary>
        /// Gets the pointid colloquial name for the point.
        /// </summary>
        public string PointId
        {
            get { return this.technicalPoint.PointId(); }
        }

        /// <summary>
        /// Gets the points role.
        /// </summary>
        public string PointRole
        {
            get
            {
                if (this.pointRole != null)
                {
                    return this.pointRole;
                }

                // The translated role text is cached until SetPoint clears it or Refresh follows a
                // role change through SetPoint.
                return this.pointRole = EnumTranslationProvider.GetTranslation(this.technicalPoint.PointRole);
            }
        }

        /// <summary>
        /// Gets the point role sorting.
        /// </summary>
        /// <value>
        /// The point role sorting.
        /// </value>
        public IComparable PointRoleSorting
        {
            get
            {
                return this.pointRoleSorting.Value;
            }
        }

        /// <summary>
        /// Gets the projection real world first ordinate.
        /// </summary>
        public double ProjectFirstOrdinate
        {
            get { return ExtendedPosition.ProjectFirstValue; }
        }

        /// <summary>
        /// Gets the projection scale factor.
        /// </summary>
        public double ProjectionScaleFactor
        {
            get { return ExtendedPosition.ProjectionScaleFactor; }
        }

        /// <summary>
        /// Gets the projection real world second ordinate.
        /// </summary>
        public double ProjectSecondOrdinate
        {
            get { return ExtendedPosition.ProjectSecondValue; }
        }

        /// <summary>
        /// Gets the 1D quality.
        /// </summary>
        /// <value>
        /// The 1D quality.
        /// </value>
        public double Quality1D
        {
            get
            {
                // Quality values are computed lazily on first read of any of the three properties
                // and shared by all of them.
                if (!this.isComputedQuality)
                {
                    this.ComputeCoordinateQuality();
                }

                return this.quality1D;
            }
        }

        /// <summary>
        /// Gets the 2D quality.
        /// </summary>
        /// <value>
        /// The 2D quality.
        /// </value>
        public double Quality2D
        {
            get
            {
                if (!this.isComputedQuality)
                {
                    this.ComputeCoordinateQuality();
                }

                return this.quality2D;
            }
        }

        /// <summary>
        /// Gets the 3D quality.
        /// </summary>
        /// <value>
        /// The 3D quality.
        /// </value>
        public double Quality3D
        {
            get
            {
                if (!this.isComputedQuality)
                {
                    this.ComputeCoordinateQuality();
                }

                return this.quality3D;
            }
        }

        /// <summary>
        /// Gets the second ordinate value.
        /// </summary>
        public double SecondOrdinate
        {
            get { return ExtendedPosition.SecondValue; }
        }

        /// <summary>
        /// Gets the standard deviation first ordinate.
        /// </summary>
        public double StandardDeviationFirstOrdinate
        {
            get { return ExtendedPosition.StandardDeviationFirstValue; }
        }

        /// <summary>
        /// Gets the standard deviation second ordinate.
        /// </summary>
        public double StandardDeviationSecondOrdinate
        {
            get { return ExtendedPosition.StandardDeviationSecondValue; }
        }

        /// <summary>
        /// Gets the standard deviation third ordinate.
        /// </summary>
        public double StandardDeviationThirdOrdinate
        {
            get { return ExtendedPosition.StandardDeviationThirdValue; }
        }

        /// <summary>
        /// Gets the third ordinate value.
        /// </summary>
        public double ThirdOrdinate
        {
            get { return ExtendedPosition.ThirdValue; }
        }

        /// <summary>
        /// Gets the wgs84 cartesian x coordinate.
        /// </summary>
        public double WGS84CartesianX
        {
            get { return ExtendedPosition.WGS84CartesianX; }
        }

        /// <summary>
        /// Gets the wgs84 cartesian y coordinate.
        /// </summary>
        public double WGS84CartesianY
        {
            get { return ExtendedPosition.WGS84CartesianY; }
        }

        /// <summary>
        /// Gets the wgs84 cartesian z coordinate.
        /// </summary>
        public double WGS84CartesianZ
        {
            get { return ExtendedPosition.WGS84CartesianZ; }
        }

        /// <summary>
        /// Gets the wgs84 ellipsoidal height.
        /// </summary>
        public double WGS84EllipsoidalHeight
        {
            get { return ExtendedPosition.WGS84EllipsoidalHeight; }
        }

        /// <summary>
        /// Gets the wgs84 latitude.
        /// </summary>
        public double WGS84Latitude
        {
            get { return ExtendedPosition.WGS84Latitude; }
        }

        /// <summary>
        /// Gets the wgs84 longitude.
        /// </summary>
        public double WGS84Longitude
        {
            get { return ExtendedPosition.WGS84Longitude; }
        }

        public string TiltStatus
        {
            get
            {
                // Tilt compensation takes precedence; only an uncompensated point is checked for
                // an unknown tilt, which is represented as NaN.
                if (this.technicalPoint.IsTiltCompensated())
                {
                    return EnumTranslationProvider.GetTranslation(Misc.TiltStatus.Applied);
                }

                if (double.IsNaN(this.ExtendedTechnicalPoint.Tilt))
                {
                    return EnumTranslationProvider.GetTranslation(Misc.TiltStatus.Unknown);
                }

                return EnumTranslationProvider.GetTranslation(Misc.TiltStatus.NotApplied);
            }
        }

        private ExtendedPosition ExtendedPosition
        {
            // Valid only after SetPoint has created the lazy extended point; reading any
            // coordinate property before that fails.
            get { return this.extendedTechnicalPoint.Value.Position; }
        }

        public void UpdateTechnicalPoint(TechnicalPoint modifiedPoint)
        {
            // Replacing the domain object goes through OnReplaceDomainObject, which resets the
            // point and all cached values.
            this.ReplaceDomainObject(modifiedPoint, modifiedPoint.Representation());
        }

        /// <summary>Called when [replace object].</summary>
        /// <param name="oldObject">The old object.</param>
        /// <param name="newObject">The new object.</param>
        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            // The point and its caches are replaced before the base handling runs, so anything the
            // base triggers reads the new point.
            this.SetPoint((ITechnicalPoint)newObject);

            base.OnReplaceDomainObject(oldObject, newObject);
        }

        /// <summary>Sets the data.</summary>
        /// <param name="domainObject">The domain object.</param>
        protected override void SetData(IDomainObject domainObject)
        {
            base.SetData(domainObject);

            ITechnicalPoint point = domainObject as ITechnicalPoint;

            if (point != null)
            {
                // Every point row uses planar feature codes; code instances come from the abstract
                // point only when it exists.
                this.FeatureCodeKind = Dom.Coding.CodeKind.Planar;

                if (point.AbstractPoint != null)
                {
                    this.CodeInstances = point.AbstractPoint.CodeInstances;
                }
            }
        }

        protected virtual void SetPoint(ITechnicalPoint newTechnicalPoint)
        {
            // SetData runs before the null check, so the base data and code settings are applied
            // first.
            this.SetData((IDomainObject)newTechnicalPoint);

            if (newTechnicalPoint == null)
            {
                throw new ArgumentNullException(nameof(newTechnicalPoint));
            }

            this.technicalPoint = newTechnicalPoint;

            // A new extended point is built for every replacement, bound to the document's current
            // perspective; all ExtendedPosition-based properties read through it.
            this.extendedTechnicalPoint = new FastLazy<ExtendedTechnicalPoint>(new ExtendedTechnicalPoint(this.technicalPoint, this.Context.DocumentContext.Perspective));
            // Cached texts and the quality values are reset so they are recomputed for the new
            // point on next access.
            this.pointRole = null;
            // The position flag is set for FixedPosition and FullyFixed roles, the height flag for
            // FixedHeight and FullyFixed, matching the roles the setters produce.
            this.isFixedPosition = newTechnicalPoint.PointRole == Dom.PointRole.FixedPosition || newTechnicalPoint.PointRole == Dom.PointRole.FullyFixed;
            this.isFixedHeight = newTechnicalPoint.PointRole == Dom.PointRole.FixedHeight || newTechnicalPoint.PointRole == Dom.PointRole.FullyFixed;
            this.imageToolTip = null;
            this.condensedAnnotations = null;

            this.isComputedQuality = false;

            this.DataSourceName = newTechnicalPoint.DataSource?.Name;
        }

        private int ComparePointRoleTo(PointGridViewModel other)
        {
            return TechnicalPointByRoleComparer.Instance.Compare(this.technicalPoint, other.technicalPoint);
        }

        private int CompareTo(PointGridViewModel other)
        {
            // Rows order by point identifier in natural order, so "P2" sorts before "P10"; equal
            // identifiers fall back to the role order.
            int sorting = StringUtils.CompareNatural(this.technicalPoint.PointId(), other.technicalPoint.PointId());

            if (sorting != 0)
            {
                return sorting;
            }

            return TechnicalPointByRoleComparer.Instance.Compare(this.technicalPoint, other.technicalPoint);
        }

        private void ComputeCoordinateQuality()
        {
            // When the position has no quality object, the three quality fields return to their
            // initial values, and the computed flag is still set so no further attempt is made.
            object quality = this.technicalPoint.Position?.Quality;

            if (quality != null)
            {
                if (PositionExtensions.ComputeCoordinateQuality(this.ExtendedPosition.LocalGridPosition, out double quality2D, out double quality1D, out double quality3D))
                {
                    this.quality1D = quality1D;
                    this.quality2D = quality2D;
                    this.quality3D = quality3D;
                }
                else
                {
                    // A failed computation yields NaN for all three values rather than leaving
                    // earlier numbers in place.
                    this.quality1D = this.quality2D = this.quality3D = double.NaN;
                }
            }
            else
            {
                this.quality1D = this.quality2D = this.quality3D = 0;
            }

            // The flag is set on every path, so the computation runs at most once per point until
            // SetPoint clears it.
            this.isComputedQuality = true;
        }

        /// <summary>Creates the sorting comparer.</summary>
        private IComparable CreatePointRoleSorting()
        {
            // Sorting by role uses only the role comparer, without the identifier.
            return base.CreateSorting<PointGridViewModel>(this.ComparePointRoleTo);
        }
    }
}

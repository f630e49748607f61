using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Windows.Properties;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;


namespace Alrinor.Sprout.Dom.Windows.Features
{
    [MetadataType(typeof(SiteMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class SiteViewModel : FeatureEntityViewModel, ISite, IFeature, IGroupable, IMetadataProvider, IEquatable<IGroupable>, IStyleable, IEquatable<IFeature>, IEquatable<ISite>
    {
        private CoordinateDisplayManager.WGS84PositionDisplayKind activeWGS84PositionDisplayKind;

        /// <summary>
        /// Gets or sets the active WGS84 position display kind.
        /// </summary>
        public CoordinateDisplayManager.WGS84PositionDisplayKind ActiveWGS84PositionDisplayKind
        {
            get
            {
                return activeWGS84PositionDisplayKind;
            }

            set
            {
                if (Equals(activeWGS84PositionDisplayKind, value))
                {
                    return;
                }

                UpdatePosition();

                activeWGS84PositionDisplayKind = value;

                NotifyOfPropertyChange(nameof(ActiveWGS84PositionDisplayKind));
                NotifyOfPropertyChange(nameof(IsWGS84CartesianPositionVisible));
            }
        }

        /// <summary>
        /// Gets a value indicating whether WGS84 Cartesian position should be visible.
        /// </summary>
        public bool IsWGS84CartesianPositionVisible
        {
            get
            {
                return ActiveWGS84PositionDisplayKind == 
                    CoordinateDisplayManager.WGS84PositionDisplayKind.Cartesian;
            }
        }

        private PositionViewModel positionViewModel;

        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        public PositionViewModel PositionViewModel
        {
            get
            {
                return positionViewModel;
            }

            set
            {
                positionViewModel = value;
                wgs84CartesianPositionViewModel = (PositionViewModel)GetWGS84CartesianPosition(positionViewModel);
                wgs84EllipsoidalPositionViewModel = (PositionViewModel)GetWGS84EllipsoidalPosition(positionViewModel);
                Refresh();
            }
        }

        private PositionViewModel wgs84CartesianPositionViewModel;

        /// <summary>
        /// Gets the WGS84 Cartesian position.
        /// </summary>
        public PositionViewModel WGS84CartesianPosition
        {
            get
            {
                return wgs84CartesianPositionViewModel ?? (wgs84CartesianPositionViewModel = 
                    (PositionViewModel)GetWGS84CartesianPosition(positionViewModel ?? Shape as PositionViewModel));
            }
        }

        /// <summary>
        /// Gets or sets the WGS84 Cartesian X-coordinate.
        /// </summary>
        public double WGS84CartesianX
        {
            get
            {
                return WGS84CartesianPosition?.X ?? double.NaN;
            }

            set
            {
                if (WGS84CartesianPosition == null || MathPrecision.AlmostEqualNaNAware(WGS84CartesianPosition.X, value))
                {
                    return;
                }

                WGS84CartesianPosition.X = value;

                NotifyOfPropertyChange(nameof(WGS84CartesianX));

                NotifyOfErrorChange(nameof(WGS84CartesianX));
            }
        }

        /// <summary>
        /// Gets or sets the WGS84 Cartesian Y-coordinate.
        /// </summary>
        public double WGS84CartesianY
        {
            get
            {
                return WGS84CartesianPosition?.Y ?? double.NaN;
            }

            set
            {
                if (WGS84CartesianPosition == null || MathPrecision.AlmostEqualNaNAware(WGS84CartesianPosition.Y, value))
                {
                    return;
                }

                wgs84CartesianPositionViewModel.Y = value;

                NotifyOfPropertyChange(nameof(WGS84CartesianY));

                NotifyOfErrorChange(nameof(WGS84CartesianY));
            }
        }

        /// <summary>
        /// Gets or sets the WGS84 Cartesian Z-coordinate.
        /// </summary>
        public double WGS84CartesianZ
        {
            get
            {
                return WGS84CartesianPosition?.Z ?? double.NaN;
            }

            set
            {
                if (WGS84CartesianPosition == null || MathPrecision.AlmostEqualNaNAware(WGS84CartesianPosition.Z, value))
                {
                    return;
                }

                wgs84CartesianPositionViewModel.Z = value;

                NotifyOfPropertyChange(nameof(WGS84CartesianZ));

                NotifyOfErrorChange(nameof(WGS84CartesianZ));
            }
        }

        /// <summary>
        /// Gets or sets the WGS84 ellipsoidal height.
        /// </summary>
        public double WGS84EllipsoidalHeight
        {
            get
            {
                return this.WGS84EllipsoidalPosition?.Z ?? double.NaN;
            }
            set
            {
                if (WGS84EllipsoidalPosition == null || MathPrecision.AlmostEqualNaNAware(WGS84EllipsoidalPosition.Z, value))
                {
                    return;
                }
                this.WGS84EllipsoidalPosition.Z = value;
                NotifyOfPropertyChange(nameof(this.WGS84EllipsoidalHeight));
                NotifyOfErrorChange(nameof(this.WGS84EllipsoidalHeight));
            }
        }

        private PositionViewModel wgs84EllipsoidalPositionViewModel;

        /// <summary>
        /// Gets the WGS84 ellipsoidal position.
        /// </summary>
        public PositionViewModel WGS84EllipsoidalPosition
        {
            get
            {
                return wgs84EllipsoidalPositionViewModel ?? (wgs84EllipsoidalPositionViewModel = 
                    (PositionViewModel)GetWGS84EllipsoidalPosition(positionViewModel ?? Shape as PositionViewModel));
            }
        }

        /// <summary>
        /// Gets or sets the WGS84 latitude.
        /// </summary>
        public double WGS84Latitude
        {
            get
            {
                return WGS84EllipsoidalPosition?.X ?? double.NaN;
            }

            set
            {
                if (WGS84EllipsoidalPosition != null && !MathPrecision.AlmostEqualNaNAware(WGS84EllipsoidalPosition.X, value))
                {
                    wgs84EllipsoidalPositionViewModel.X = value;

                    NotifyOfPropertyChange(nameof(WGS84Latitude));

                    NotifyOfErrorChange(nameof(WGS84Latitude));
                }
            }
        }

        /// <summary>
        /// Gets or sets the WGS84 longitude.
        /// </summary>
        public double WGS84Longitude
        {
            get
            {
                return WGS84EllipsoidalPosition?.Y ?? double.NaN;
            }

            set
            {
                if (WGS84EllipsoidalPosition == null || MathPrecision.AlmostEqualNaNAware(WGS84EllipsoidalPosition.Y, value))
                {
                    return;
                }

                wgs84EllipsoidalPositionViewModel.Y = value;

                NotifyOfPropertyChange(nameof(WGS84Longitude));

                NotifyOfErrorChange(nameof(WGS84Longitude));
            }
        }

        /// <summary>
        /// Gets the WGS84 position display kind view model.
        /// </summary>
        public EnumViewModel WGS84PositionDisplayKindViewModel
        {
            get
            {
                return wgs84PositionDisplayKindViewModel;
            }
        }

        private readonly EnumViewModel wgs84PositionDisplayKindViewModel = new EnumViewModel(typeof(CoordinateDisplayManager.WGS84PositionDisplayKind),
            CoordinateDisplayManager.WGS84PositionDisplayKind.Geodetic);

        /// <summary>
        /// Gets the validation rules.
        /// </summary>
        /// <returns>Enumerable collection of rules.</returns>
        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            yield return ValidationRuleContainer.Simple<double>(
                this, () => WGS84CartesianX, () => this.ValidateWGS84CartesianX());
            yield return ValidationRuleContainer.Simple<double>(
                this, () => WGS84CartesianY, () => this.ValidateWGS84CartesianY());
            yield return ValidationRuleContainer.Simple<double>(
                this, () => WGS84CartesianZ, () => this.ValidateWGS84CartesianZ());
            yield return ValidationRuleContainer.Simple<double>(
                this, () => WGS84Latitude, () => this.ValidateWGS84Latitude());
            yield return ValidationRuleContainer.Simple<double>(
                this, () => WGS84Longitude, () => this.ValidateWGS84Longitude());
            yield return ValidationRuleContainer.Simple<double>(
                this, () => WGS84EllipsoidalHeight, () => this.ValidateWGS84EllipsoidalHeight());
        }

        /// <summary>
        /// Update position.
        /// </summary>
        public void UpdatePosition()
        {
            switch (activeWGS84PositionDisplayKind)
            {
                case CoordinateDisplayManager.WGS84PositionDisplayKind.Geodetic:
                    PositionViewModel = (PositionViewModel)GetWGS84EllipsoidalPosition(WGS84EllipsoidalPosition);
                    break;
                case CoordinateDisplayManager.WGS84PositionDisplayKind.Cartesian:
                    PositionViewModel = (PositionViewModel)GetWGS84CartesianPosition(WGS84CartesianPosition);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private static PositionViewModel GetWGS84CartesianPosition(object position)
        {
            if (position == null)
            {
                return null;
            }

            if (((PositionViewModel)position).IsWGS84Cartesian())
            {
                return (PositionViewModel)position;
            }

            if (((PositionViewModel)position).IsWGS84Ellipsoidal())
            {
                var wgs84Position = new Position((IPosition)position);

                return wgs84Position.ConvertWGS84EllipsoidalToCartesian() ? 
                    ((PositionViewModel)position).TryBoxAdditional<PositionViewModel>(wgs84Position) : 
                    ((PositionViewModel)position).TryBoxAdditional<PositionViewModel>(new Position(
                        CoordinateReferenceSystem.WGS84Cartesian, double.NaN, double.NaN, double.NaN, DimensionKind.XYZ));
            }

            return null;
        }

        private static PositionViewModel GetWGS84EllipsoidalPosition(object position)
        {
            if (position == null)
            {
                return null;
            }

            if (((PositionViewModel)position).IsWGS84Ellipsoidal())
            {
                return (PositionViewModel)position;
            }

            if (((PositionViewModel)position).IsWGS84Cartesian())
            {
                var wgs84Position = new Position((IPosition)position);

                return wgs84Position.ConvertWGS84CartesianToEllipsoidal() ? 
                    ((PositionViewModel)position).TryBoxAdditional<PositionViewModel>(wgs84Position) : 
                    ((PositionViewModel)position).TryBoxAdditional<PositionViewModel>(new Position(
                        CoordinateReferenceSystem.WGS84, double.NaN, double.NaN, double.NaN, DimensionKind.XYZ));
            }

            return null;
        }

        private string ValidateOrdinate(double value, 
            CoordinateDisplayManager.WGS84PositionDisplayKind wgs84PositionDisplayKind)
        {
            if (positionViewModel == null)
            {
                return string.Empty;
            }

            if (activeWGS84PositionDisplayKind != wgs84PositionDisplayKind)
            {
                return string.Empty;
            }

            return double.IsNaN(value) ? Resources.ToolTip_InvalidPosition : string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SiteViewModel"/> class from a strongly typed domain object.
        /// </summary>
        /// <param name="boxedObject">The strongly typed domain object.</param>
        public SiteViewModel(Site boxedObject): this() => this.BoxedObject = boxedObject ?? throw new ArgumentNullException(nameof(boxedObject));
        /// <summary>
        /// Initializes a new instance of the <see cref="SiteViewModel"/> class.
        /// </summary>
        protected SiteViewModel() {
        }

        private string purpose;

        /// <summary>
        /// Gets or sets the purpose of the site.
        /// </summary>
        public string Purpose
        {
            get => this.purpose;
            set {
                if (Equals(value, this.purpose)) {
                    return;
                }

                this.purpose = value;
                this.RaisePropertyChangedEvent(nameof(this.Purpose));
            }
        }

        private List<IGNSSObstruction> obstructions;

        /// <summary>
        /// Gets or sets the obstructions.
        /// </summary>
        public List<IGNSSObstruction> Obstructions
        {
            get => this.obstructions;
            set
            {
                if (!Equals(value, this.obstructions))
                {
                    this.obstructions = value;
                    this.RaisePropertyChangedEvent(nameof(this.Obstructions));
                }
            }
        }

        /// <summary>
        /// Indicates whether this instance and a specified <see cref="Site"/> are equal.
        /// </summary>
        /// <param name="other">The <see cref="Site"/> used to compare with this instance.</param>
        /// <returns><c>true</c> if the value of the parameter <paramref name="other"/> is equal to the value of this instance; otherwise, <c>false</c>.</returns>
        public bool Equals(ISite other) => SiteMetadata.AreEqual(this, other);

        private string ValidateWGS84CartesianX()
        {
            return ValidateOrdinate(WGS84CartesianX, CoordinateDisplayManager.WGS84PositionDisplayKind.Cartesian);
        }

        private string ValidateWGS84CartesianY()
        {
            return ValidateOrdinate(WGS84CartesianY, CoordinateDisplayManager.WGS84PositionDisplayKind.Cartesian);
        }

        private string ValidateWGS84CartesianZ()
        {
            return ValidateOrdinate(WGS84CartesianZ, CoordinateDisplayManager.WGS84PositionDisplayKind.Cartesian);
        }

        private string ValidateWGS84Latitude()
        {
            return ValidateOrdinate(WGS84Latitude, CoordinateDisplayManager.WGS84PositionDisplayKind.Geodetic);
        }

        private string ValidateWGS84Longitude()
        {
            return ValidateOrdinate(WGS84Longitude, CoordinateDisplayManager.WGS84PositionDisplayKind.Geodetic);
        }

        private string ValidateWGS84EllipsoidalHeight()
        {
            return ValidateOrdinate(WGS84EllipsoidalHeight, CoordinateDisplayManager.WGS84PositionDisplayKind.Geodetic);
        }
    }
}

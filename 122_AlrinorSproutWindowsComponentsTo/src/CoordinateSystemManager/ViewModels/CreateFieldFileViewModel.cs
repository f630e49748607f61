using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Events;
// (unused here; its part is not built yet) using Alrinor.Sprout.Windows.Components.Gnss.ViewModels;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using IWeakEventListener = Alrinor.Sprout.Utility.Events.IWeakEventListener;
using WeakEventAggregator = Alrinor.Sprout.Utility.Events.WeakEventAggregator;

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels
{
    /// <summary>
    /// This is the Base class CreateFieldFileViewModel
    /// </summary>
    public class CreateFieldFileViewModel : Conductor<Screen>.Collection.AllActive, IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>, IDataValidator
    {
        #region Constants

        protected const double MaxGrid = 1000000D;
        protected const double MaxLatitude = System.Math.PI / 2D;
        protected const double MaxLongitude = System.Math.PI;
        protected const double MaxSpacing = 100000D;
        protected const double MinGrid = -1000000D;
        protected const double MinLatitude = -System.Math.PI / 2D;
        protected const double MinLongitude = -System.Math.PI;
        protected const double MinSpacing = 200D;

        #endregion Constants

        #region Fields

        private double centrePointX;
        private double centrePointY;
        private CoordinateSystemKind coordinateSystemKind;
        private FieldFileExtentsSelectionKind fieldFileExtentsSelectionMethod;
        private bool isValidating;
        private double maxCornerX;
        private double maxCornerY;
        private double maxRadius;
        private double maxSpacingEastWest;
        private double maxSpacingNorthSouth;
        private double minCornerX;
        private double minCornerY;
        private double minRadius;
        private double minSpacingEastWest;
        private double minSpacingNorthSouth;
        private double northEastCornerX;
        private double northEastCornerY;
        private double radius;
        private string sourceFileName;
        private double southWestCornerX;
        private double southWestCornerY;
        private double spacingEastWest;
        private double spacingNorthSouth;
        private string targetFileName;

        /// <summary>
        /// Starts with an empty delegate so the handler can be invoked without a null check.
        /// </summary>
        private System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> propertyChangedEventHandler = delegate { };
        private EnumViewModel fileExtentsSelectionMethods;
        private EnumViewModel systemKinds;
        private readonly ValidationContext validationContext;
        private readonly CoordinateSystemManagerContext coordinateSystemManagerContext;
        private bool createStarted;
        private IEllipsoid ellipsoid;
        private bool hasFieldfileInfo;
        private readonly object syncRoot = new object();

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateFieldFileViewModel"/> class.
        /// </summary>
        protected CreateFieldFileViewModel()
        {
            validationContext = new ValidationContext();
        }

        internal CreateFieldFileViewModel(CoordinateSystemManagerContext coordinateSystemManagerContext)
            : this()
        {
            this.coordinateSystemManagerContext = coordinateSystemManagerContext;
        }

        #endregion Constructors

        #region Events

        /// <summary>
        /// Occurs when the validation errors have changed for a property or for the entire object.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> ErrorsChanged
        {
            add { propertyChangedEventHandler += value; }
            remove { propertyChangedEventHandler -= value; }
        }

        #endregion Events

        #region Properties

        /// <summary>
        /// Gets a value indicating whether this instance can display the centre and radius template.
        /// </summary>
        /// <value><see langword="true"/> if this instance can display the centre and radius template; otherwise, <see langword="false"/>.</value>
        public bool CanDisplayCentreAndRadiusTemplate
        {
            get { return fieldFileExtentsSelectionMethod == FieldFileExtentsSelectionKind.CenterAndRadius; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can display the extents template.
        /// </summary>
        /// <value><see langword="true"/> if this instance can display the extents template; otherwise, <see langword="false"/>.</value>
        public bool CanDisplayExtentsTemplate
        {
            get { return fieldFileExtentsSelectionMethod == FieldFileExtentsSelectionKind.Bounds; }
        }

        /// <summary>
        /// Gets or sets the centre point X.
        /// </summary>
        /// <value>The centre point X.</value>
        public double CentrePointX
        {
            get { return centrePointX; }
            set
            {
                // object.Equals treats NaN as equal to NaN, so setting NaN again does not raise a
                // notification, which a plain == comparison would.
                if (object.Equals(centrePointX, value))
                {
                    return;
                }

                centrePointX = value;
                // Extents are recomputed only in centre-and-radius mode and only while
                // notifications are on; this lets bulk loading set centre and radius without
                // overwriting the corners.
                if (fieldFileExtentsSelectionMethod == FieldFileExtentsSelectionKind.CenterAndRadius && IsNotifying)
                {
                    UpdateExtendsByCenterAndRadius();
                }

                NotifyOfPropertyAndErrorErrorChange("CentrePointX");
            }
        }

        /// <summary>
        /// Gets or sets the centre point Y.
        /// </summary>
        /// <value>The centre point Y.</value>
        public double CentrePointY
        {
            get { return centrePointY; }
            set
            {
                if (object.Equals(centrePointY, value))
                {
                    return;
                }

                centrePointY = value;
                if (fieldFileExtentsSelectionMethod == FieldFileExtentsSelectionKind.CenterAndRadius && IsNotifying)
                {
                    UpdateExtendsByCenterAndRadius();
                }

                NotifyOfPropertyAndErrorErrorChange("CentrePointY");
            }
        }

        /// <summary>
        /// Gets or sets the field file extents selection method.
        /// </summary>
        /// <value>The field file extents selection method.</value>
        public FieldFileExtentsSelectionKind FieldFileExtentsSelectionMethod
        {
            get { return fieldFileExtentsSelectionMethod; }
            set
            {
                // Selection changes are not compared with the old value; Refresh re-notifies every
                // binding, which also updates the derived template visibility flags.
                fieldFileExtentsSelectionMethod = value;
                Refresh();
            }
        }

        /// <summary>
        /// Gets the file extents selection methods.
        /// </summary>
        /// <value>The file extents selection methods.</value>
        public EnumViewModel FileExtentsSelectionMethods
        {
            get { return fileExtentsSelectionMethods; }
            protected set
            {
                fileExtentsSelectionMethods = value;
            }
        }

        /// <summary>
        /// Returns true if the <see cref="ValidationContext"/> has validation errors. Indicates whether at least one error is still available.
        /// </summary>
        public bool HasErrors
        {
            // Errors are reported only after validation has been switched on, so an untouched form
            // shows no errors.
            get { return isValidating ? ValidationContext.HasValidationErrors(this) : false; }
        }

        /// <summary>
        /// Gets the initial position of this instance.
        /// </summary>
        /// <value>The initial position.</value>
        public DockPosition InitialPosition
        {
            get { return DockPosition.Left; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is grid template.
        /// </summary>
        /// <value><see langword="true"/> if this instance is grid template; otherwise, <see langword="false"/>.</value>
        public virtual bool IsGridTemplate
        {
            get { return true; }
        }

        /// <summary>
        /// Gets or sets the value of the maximum Corner x.
        /// </summary>
        /// <value>The maximum x.</value>
        public double MaxCornerX
        {
            // The limit properties raise no change notification, so a view bound to them does not
            // refresh when they change.
            get { return maxCornerX; }
            set
            {
                if (object.Equals(maxCornerX, value))
                {
                    return;
                }

                maxCornerX = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the maximum Corner y.
        /// </summary>
        /// <value>The maximum y.</value>
        public double MaxCornerY
        {
            get { return maxCornerY; }
            set
            {
                if (object.Equals(maxCornerY, value))
                {
                    return;
                }

                maxCornerY = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the maximum radius.
        /// </summary>
        /// <value>The maximum radius.</value>
        public double MaxRadius
        {
            get { return maxRadius; }
            set
            {
                if (object.Equals(maxRadius, value))
                {
                    return;
                }
                maxRadius = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the maximum spacing east west.
        /// </summary>
        /// <value>The maximum east west spacing.</value>
        public double MaxSpacingEastWest
        {
            get { return maxSpacingEastWest; }
            set
            {
                if (object.Equals(maxSpacingEastWest, value))
                {
                    return;
                }

                maxSpacingEastWest = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the maximum spacing north south.
        /// </summary>
        /// <value>The maximum north south spacing.</value>
        public double MaxSpacingNorthSouth
        {
            get { return maxSpacingNorthSouth; }
            set
            {
                if (object.Equals(maxSpacingNorthSouth, value))
                {
                    return;
                }

                maxSpacingNorthSouth = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the minimum x.
        /// </summary>
        /// <value>The minimum x.</value>
        public double MinCornerX
        {
            get { return minCornerX; }
            set
            {
                if (object.Equals(minCornerX, value))
                {
                    return;
                }

                minCornerX = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the minimum y.
        /// </summary>
        /// <value>The minimum y.</value>
        public double MinCornerY
        {
            get { return minCornerY; }
            set
            {
                if (object.Equals(minCornerY, value))
                {
                    return;
                }

                minCornerY = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the minimum radius.
        /// </summary>
        /// <value>The minimum radius.</value>
        public double MinRadius
        {
            get { return minRadius; }
            set
            {
                if (object.Equals(minRadius, value))
                {
                    return;
                }
                minRadius = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the minimum spacing east west.
        /// </summary>
        /// <value>The minimum east west spacing.</value>
        public double MinSpacingEastWest
        {
            get { return minSpacingEastWest; }
            set
            {
                if (object.Equals(minSpacingEastWest, value))
                {
                    return;
                }
                minSpacingEastWest = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the minimum spacing north south.
        /// </summary>
        /// <value>The minimum north south spacing.</value>
        public double MinSpacingNorthSouth
        {
            get { return minSpacingNorthSouth; }
            set
            {
                if (object.Equals(minSpacingNorthSouth, value))
                {
                    return;
                }

                minSpacingNorthSouth = value;
            }
        }

        /// <summary>
        /// Gets or sets the north east corner X.
        /// </summary>
        /// <value>The north east corner X.</value>
        public double NorthEastCornerX
        {
            get { return northEastCornerX; }
            set
            {
                if (object.Equals(northEastCornerX, value))
                {
                    return;
                }

                northEastCornerX = value;
                NotifyOfPropertyAndErrorErrorChange("NorthEastCornerX");
            }
        }

        /// <summary>
        /// Gets or sets the north east corner Y.
        /// </summary>
        /// <value>The north east corner Y.</value>
        public double NorthEastCornerY
        {
            get { return northEastCornerY; }
            set
            {
                if (object.Equals(northEastCornerY, value))
                {
                    return;
                }

                northEastCornerY = value;
                NotifyOfPropertyAndErrorErrorChange("NorthEastCornerY");
            }
        }

        /// <summary>
        /// Gets or sets the radius.
        /// </summary>
        /// <value>The radius.</value>
        public double Radius
        {
            get { return radius; }
            set
            {
                if (object.Equals(radius, value))
                {
                    return;
                }

                radius = value;
                if (fieldFileExtentsSelectionMethod == FieldFileExtentsSelectionKind.CenterAndRadius && IsNotifying)
                {
                    UpdateExtendsByCenterAndRadius();
                }

                NotifyOfPropertyAndErrorErrorChange("Radius");
            }
        }

        /// <summary>
        /// Gets a value indicating whether [show extents template].
        /// </summary>
        /// <value><see langword="true"/> if [show extents template]; otherwise, <see langword="false"/>.</value>
        public bool ShowExtentsTemplate
        {
            get { return CanDisplayExtentsTemplate && IsGridTemplate; }
        }

        /// <summary>
        /// Gets a value indicating whether [show geo extents template].
        /// </summary>
        /// <value><see langword="true"/> if [show geo extents template]; otherwise, <see langword="false"/>.</value>
        public bool ShowGeoExtentsTemplate
        {
            get { return CanDisplayExtentsTemplate && !IsGridTemplate; }
        }

        /// <summary>
        /// Gets or sets the name of the source file.
        /// </summary>
        /// <value>The name of the source file.</value>
        public string SourceFileName
        {
            get { return sourceFileName; }
            set
            {
                if (sourceFileName == value)
                {
                    return;
                }

                sourceFileName = value;
                NotifyOfPropertyAndErrorErrorChange("SourceFileName");
            }
        }

        /// <summary>
        /// Gets or sets the south west corner X.
        /// </summary>
        /// <value>The south west corner X.</value>
        public double SouthWestCornerX
        {
            get { return southWestCornerX; }
            set
            {
                if (object.Equals(southWestCornerX, value))
                {
                    return;
                }

                southWestCornerX = value;
                NotifyOfPropertyAndErrorErrorChange("SouthWestCornerX");
            }
        }

        /// <summary>
        /// Gets or sets the south west corner Y.
        /// </summary>
        /// <value>The south west corner Y.</value>
        public double SouthWestCornerY
        {
            get { return southWestCornerY; }
            set
            {
                if (object.Equals(southWestCornerY, value))
                {
                    return;
                }

                southWestCornerY = value;
                NotifyOfPropertyAndErrorErrorChange("SouthWestCornerY");
            }
        }

        /// <summary>
        /// Gets or sets the spacing east west.
        /// </summary>
        /// <value>The east west spacing.</value>
        public double SpacingEastWest
        {
            get { return spacingEastWest; }
            set
            {
                if (object.Equals(spacingEastWest, value))
                {
                    return;
                }

                spacingEastWest = value;
                // This notification uses the property name SpacingEastWest, so
                // bindings and validation keyed on SpacingEastWest are refreshed by it.
                NotifyOfPropertyAndErrorErrorChange("SpacingEastWest");
            }
        }

        /// <summary>
        /// Gets or sets the spacing north south.
        /// </summary>
        /// <value>The north south spacing.</value>
        public double SpacingNorthSouth
        {
            get { return spacingNorthSouth; }
            set
            {
                if (object.Equals(spacingNorthSouth, value))
                {
                    return;
                }

                spacingNorthSouth = value;
                // Likewise, the notification uses the property name SpacingNorthSouth.
                NotifyOfPropertyAndErrorErrorChange("SpacingNorthSouth");
            }
        }

        /// <summary>
        /// Gets or sets the system kind.
        /// </summary>
        /// <value>The system kind.</value>
        public CoordinateSystemKind SystemKind
        {
            get { return coordinateSystemKind; }
            set
            {
                coordinateSystemKind = value;
                NotifyOfPropertyAndErrorErrorChange("SystemKind");
                // Changing the system kind also refreshes the kinds list and a MinimumValue
                // binding; no property by that name is declared here.
                NotifyOfPropertyChange(() => SystemKinds);
                NotifyOfPropertyChange("MinimumValue");
            }
        }

        /// <summary>
        /// Gets the system kinds.
        /// </summary>
        /// <value>The system kinds.</value>
        public EnumViewModel SystemKinds
        {
            get { return systemKinds; }
            protected set
            {
                systemKinds = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the target file.
        /// </summary>
        /// <value>The name of the target file.</value>
        public string TargetFileName
        {
            get { return targetFileName; }
            set
            {
                if (string.Equals(targetFileName, value))
                {
                    return;
                }

                targetFileName = value;
                NotifyOfPropertyAndErrorErrorChange("TargetFileName");
            }
        }

        /// <summary>
        /// Gets the unit settings.
        /// </summary>
        /// <value>The unit settings.</value>
        public IUnitSettings UnitSettings
        {
            get
            {
                if (CoordinateSystemManagerContext == null)
                {
                    // Without a context, a new default settings object is returned on every read,
                    // so values written to it are not kept.
                    return new UnitSettings();
                }
                return CoordinateSystemManagerContext.UnitSettings;
            }
        }

        #region IDataValidator Implementation

        public ValidationContext ValidationContext
        {
            get { return validationContext; }
        }

        bool IDataValidator.IsValidating
        {
            get { return isValidating; }
            // Switching validation on or off raises ErrorsChanged for every validated property, so
            // the view adds or removes every error indicator at once.
            set
            {
                if (isValidating == value)
                {
                    return;
                }

                isValidating = value;

                foreach (string propertyName in ValidationContext.GetValidatedProperties(this))
                {
                    propertyChangedEventHandler(this, new System.ComponentModel.DataErrorsChangedEventArgs(propertyName));
                }
            }
        }

        #endregion

        /// <summary>
        /// Gets the coordinate system manager context.
        /// </summary>
        /// <value>The coordinate system manager context.</value>
        internal CoordinateSystemManagerContext CoordinateSystemManagerContext
        {
            get { return coordinateSystemManagerContext; }
        }

        /// <summary>
        /// Gets a value indicating whether [creating started].
        /// </summary>
        /// <value><see langword="true"/> if [creating started]; otherwise, <see langword="false"/>.</value>
        protected bool CreatingStarted
        {
            get { return createStarted; }
            set
            {
                createStarted = value;
            }
        }

        /// <summary>
        /// Gets or sets the ellipsoid.
        /// </summary>
        /// <value>The ellipsoid.</value>
        protected IEllipsoid Ellipsoid
        {
            get { return ellipsoid; }
            set
            {
                ellipsoid = value;
            }
        }

        /// <summary>
        /// Gets the empty ellipsoid.
        /// </summary>
        protected IEllipsoid EmptyEllipsoid
        {
            // Every read builds a new ellipsoid with the WGS84 axis and flattening and a "none"
            // name, so callers cannot share an instance by reference.
            get
            {
                var empty = new Ellipsoid();
                empty.Name = Properties.Resources.DefaultValue_None;
                empty.SemiMajorAxis = Alrinor.Sprout.Dom.CoordinateSystems.Ellipsoid.WGS84Ellipsoid.SemiMajorAxis;
                empty.Flattening = Alrinor.Sprout.Dom.CoordinateSystems.Ellipsoid.WGS84Ellipsoid.Flattening;
                return empty;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has fieldfile info.
        /// </summary>
        /// <value><see langword="true"/> if this instance has fieldfile info; otherwise, <see langword="false"/>.</value>
        protected bool HasFieldfileInfo
        {
            get { return hasFieldfileInfo; }
            set
            {
                hasFieldfileInfo = value;
            }
        }

        /// <summary>
        /// Gets the lock object.
        /// </summary>
        /// <value>The sync root.</value>
        protected object SyncRoot
        {
            get { return syncRoot; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Can the create field file.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> if file can be created; otherwise, <see langword="false"/>.
        /// </returns>
        public bool CanCreateFieldFile()
        {
            // Calling this turns validation on as a side effect, so the first create attempt
            // reveals every field error.
            ValidationContext.EnableValidation();

            return !ValidationContext.HasAnyErrors;
        }

        /// <summary>
        /// Creates the validation rules against the specified view.
        /// </summary>
        /// <returns>
        /// A collection of validation entries.
        /// </returns>
        public virtual IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            yield return ValidationRuleContainer.Simple(this, () => NorthEastCornerX, () => GetInvalidRangeXOrdinate(NorthEastCornerX));
            yield return ValidationRuleContainer.Simple(this, () => NorthEastCornerY, () => GetInvalidRangeYOrdinate(NorthEastCornerY));
            yield return ValidationRuleContainer.Simple(this, () => SouthWestCornerX, () => GetInvalidRangeXOrdinate(SouthWestCornerX));
            yield return ValidationRuleContainer.Simple(this, () => SouthWestCornerY, () => GetInvalidRangeYOrdinate(SouthWestCornerY));
            yield return ValidationRuleContainer.Simple(this, () => SpacingEastWest,
                () =>
                {
                    // NaN fails every comparison, so it is tested first to make an empty input
                    // report the range error.
                    if (double.IsNaN(spacingEastWest))
                    {
                        return GetInvalidRangeErrorMessage(MinSpacingEastWest, MaxSpacingEastWest, typeof(double));
                    }

                    // Spacing bounds come from the Min and Max spacing properties, not from the
                    // MinSpacing and MaxSpacing constants.
                    if (spacingEastWest > MaxSpacingEastWest)
                    {
                        return GetInvalidRangeErrorMessage(MinSpacingEastWest, MaxSpacingEastWest, typeof(double));
                    }

                    if (spacingEastWest < MinSpacingEastWest)
                    {
                        return GetInvalidRangeErrorMessage(MinSpacingEastWest, MaxSpacingEastWest, typeof(double));
                    }
                    return string.Empty;
                });

            yield return ValidationRuleContainer.Simple(this, () => SpacingNorthSouth,
                () =>
                {
                    if (double.IsNaN(spacingNorthSouth))
                    {
                        return GetInvalidRangeErrorMessage(MinSpacingNorthSouth, MaxSpacingNorthSouth, typeof(double));
                    }

                    if (spacingNorthSouth > MaxSpacingNorthSouth)
                    {
                        return GetInvalidRangeErrorMessage(MinSpacingNorthSouth, MaxSpacingNorthSouth, typeof(double));
                    }

                    if (spacingNorthSouth < MinSpacingNorthSouth)
                    {
                        return GetInvalidRangeErrorMessage(MinSpacingNorthSouth, MaxSpacingNorthSouth, typeof(double));
                    }
                    return string.Empty;
                });

            Expression<Func<double>> southWestCornerXValue = () => SouthWestCornerX;
            yield return ValidationRuleContainer.Simple(
                this,
                southWestCornerXValue,
                () =>
                {
                    // The south-west corner must differ from the north-east corner on each axis,
                    // otherwise the area has no width. Only equality is tested, not whether
                    // south-west is the smaller value.
                    if (MathPrecision.AlmostEqualNaNAware(SouthWestCornerX, NorthEastCornerX))
                    {
                        return GetMaxValuXOrdinate(NorthEastCornerX);
                    }

                    return string.Empty;
                });

            Expression<Func<double>> southWestCornerYValue = () => SouthWestCornerY;
            yield return ValidationRuleContainer.Simple(
                this,
                southWestCornerYValue,
                () =>
                {
                    if (!MathPrecision.AlmostEqualNaNAware(SouthWestCornerY, NorthEastCornerY))
                    {
                        return string.Empty;
                    }

                    return GetMaxValueYOrdinate(NorthEastCornerY);
                });

            Expression<Func<double>> centrePointXResult = () => CentrePointX;
            yield return ValidationRuleContainer.Simple(
                this,
                centrePointXResult,
                () =>
                {
                    return GetInvalidRangeXOrdinate(CentrePointX);
                });

            Expression<Func<double>> centrePointYResult = () => CentrePointY;
            yield return ValidationRuleContainer.Simple(
                this,
                centrePointYResult,
                () =>
                {
                    return GetInvalidRangeYOrdinate(CentrePointY);
                });

            Expression<Func<double>> radiusResult = () => Radius;
            yield return ValidationRuleContainer.Simple(
                this,
                radiusResult,
                () =>
                {
                    if (double.IsNaN(Radius))
                    {
                        return GetInvalidRangeErrorMessage(MinRadius, MaxRadius, typeof(double));
                    }

                    if (Radius > MaxRadius)
                    {
                        return GetInvalidRangeErrorMessage(MinRadius, MaxRadius, typeof(double));
                    }

                    if (Radius < MinRadius)
                    {
                        return GetInvalidRangeErrorMessage(MinRadius, MaxRadius, typeof(double));
                    }
                    return string.Empty;
                });
        }
        /// <summary>
        /// Listens the specified sender.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="message">The message.</param>
        public void Listen(object sender, ISettingsChangedEventArgs<UnitSettings> message)
        {
            // Only setting changes that carry settings re-notify the unit-dependent bindings.
            if (message.Settings != null)
            {
                NotifyOfPropertyChange(() => UnitSettings);
            }
        }

        /// <summary>
        /// Notifies of error change.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public void NotifyOfErrorChange(string propertyName)
        {
            propertyChangedEventHandler(this, new System.ComponentModel.DataErrorsChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Notify of property and error error change.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public void NotifyOfPropertyAndErrorErrorChange(string propertyName)
        {
            NotifyOfPropertyChange(propertyName);
            NotifyOfErrorChange(propertyName);
        }

        #region INotifyDataErrorInfo Implementation

        System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
        {
            // An empty name would ask for errors on the whole object; here that returns nothing,
            // as does the state with validation off.
            if (string.IsNullOrEmpty(propertyName) || !isValidating)
            {
                return System.Linq.Enumerable.Empty<string>();
            }

            return ValidationContext.GetValidationErrors(this, propertyName);
        }

        #endregion

        /// <summary>
        /// Filters the type of the coordinates system.
        /// </summary>
        /// <param name="o">The o.</param>
        /// <returns><see langword="true"/> if coordinate system type is valid; otherwise, <see langword="false"/>.</returns>
        protected static bool FilterCoordinatesSystemKind(object o)
        {
            // Unboxes the filter item, so only CoordinateSystemKind values may be passed; anything
            // else throws.
            var typedObject = (CoordinateSystemKind)o;
            switch (typedObject)
            {
                case CoordinateSystemKind.Grid:
                case CoordinateSystemKind.Geographic:
                    return true;

                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// Gets the invalid range error message.
        /// </summary>
        /// <param name="minValue">The minimum value.</param>
        /// <param name="maxValue">The maximum value.</param>
        /// <param name="type">The type.</param>
        /// <returns>The error message as string.</returns>
        protected string GetInvalidRangeErrorMessage(double minValue, double maxValue, System.Type type)
        {
            // The Type argument only selects how the bounds are formatted. Any type other than
            // double, Latitude or Longitude gives an empty message, which counts as no error.
            if (type == typeof(double))
            {
                return string.Format(Alrinor.Sprout.Windows.Controls.Properties.Resources.ValidRangeIsMinMax, minValue.ToDistanceString(UnitSettings.DistanceUnit, UnitSettings.DistanceUnitPrecision), maxValue.ToDistanceString(UnitSettings.DistanceUnit, UnitSettings.DistanceUnitPrecision));
            }

            if (type == typeof(Latitude))
            {
#if OTHER_DOMAIN_VERSION
                return string.Format(Alrinor.Sprout.Windows.Controls.Properties.Resources.ValidRangeIsMinMax, minValue.ToLatitudeString(UnitSettings.LatLongUnit, UnitSettings.LatLongUnitPrecision), maxValue.ToLatitudeString(UnitSettings.LatLongUnit, UnitSettings.LatLongUnitPrecision));
#endif
            }

            if (type == typeof(Longitude))
            {
#if OTHER_DOMAIN_VERSION
                return string.Format(Alrinor.Sprout.Windows.Controls.Properties.Resources.ValidRangeIsMinMax, minValue.ToLongitudeString(UnitSettings.LatLongUnit, UnitSettings.LatLongUnitPrecision), maxValue.ToLongitudeString(UnitSettings.LatLongUnit, UnitSettings.LatLongUnitPrecision));
#endif
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the invalid range x ordinate.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The error message as string.</returns>
        protected string GetInvalidRangeXOrdinate(double value)
        {
            // If either limit is NaN there is no range to check against, so the value is accepted.
            if (double.IsNaN(MinCornerX))
            {
                return string.Empty;
            }

            if (double.IsNaN(MaxCornerX))
            {
                return string.Empty;
            }

            // Grid ordinates are checked as plain intervals, while geographic ones use
            // AngularRange so that wrapped angle ranges are handled.
            var isInRange = SystemKind == CoordinateSystemKind.Grid ? Range<double>.Contains(value, MinCornerX, MaxCornerX) : AngularRange.Contains(value, MinCornerX, MaxCornerX);

            if (double.IsNaN(value) || !isInRange)
            {
                // In a geographic system the X ordinate is latitude and the Y ordinate is
                // longitude, so the message is formatted in the matching angle unit.
                return GetInvalidRangeErrorMessage(MinCornerX, MaxCornerX, SystemKind == CoordinateSystemKind.Grid ? typeof(double) : typeof(Latitude));
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the invalid range y ordinate.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The error message as string.</returns>
        protected string GetInvalidRangeYOrdinate(double value)
        {
            if (double.IsNaN(MinCornerY))
            {
                return string.Empty;
            }

            if (double.IsNaN(MaxCornerY))
            {
                return string.Empty;
            }

            var isInRange = SystemKind == CoordinateSystemKind.Grid ? Range<double>.Contains(value, MinCornerY, MaxCornerY) : AngularRange.Contains(value, MinCornerY, MaxCornerY);

            if (double.IsNaN(value) || !isInRange)
            {
                // The Y ordinate is shown as a longitude when the system is not a grid.
                return GetInvalidRangeErrorMessage(MinCornerY, MaxCornerY, SystemKind == CoordinateSystemKind.Grid ? typeof(double) : typeof(Longitude));
            }
            return string.Empty;
        }

        /// <summary>
        /// Gets the maximum value error message.
        /// </summary>
        /// <param name="maxValue">The maximum value.</param>
        /// <param name="type">The type.</param>
        /// <returns>The error message as string.</returns>
        protected string GetMaxValueErrorMessage(double maxValue, System.Type type)
        {
            if (type == typeof(double))
            {
                return string.Format(Alrinor.Sprout.Windows.Controls.Properties.Resources.MaxRangeIsMax, maxValue.ToDistanceString(UnitSettings.DistanceUnit, UnitSettings.DistanceUnitPrecision));
            }

            if (type == typeof(Latitude))
            {
#if OTHER_DOMAIN_VERSION
                return string.Format(Alrinor.Sprout.Windows.Controls.Properties.Resources.MaxRangeIsMax, maxValue.ToLatitudeString(UnitSettings.LatLongUnit, UnitSettings.LatLongUnitPrecision));
#endif
            }

            if (type == typeof(Longitude))
            {
#if OTHER_DOMAIN_VERSION
                return string.Format(Alrinor.Sprout.Windows.Controls.Properties.Resources.MaxRangeIsMax, maxValue.ToLongitudeString(UnitSettings.LatLongUnit, UnitSettings.LatLongUnitPrecision));
#endif
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the maximum value y ordinate.
        /// </summary>
        /// <param name="maxValue">The maximum value.</param>
        /// <returns>The error message as string.</returns>
        protected string GetMaxValueYOrdinate(double maxValue)
        {
            return GetMaxValueErrorMessage(maxValue, SystemKind == CoordinateSystemKind.Grid ? typeof(double) : typeof(Longitude));
        }

        /// <summary>
        /// Gets the maximum value x ordinate.
        /// </summary>
        /// <param name="maxValue">The maximum value.</param>
        /// <returns>The error message as string.</returns>
        protected string GetMaxValuXOrdinate(double maxValue)
        {
            return GetMaxValueErrorMessage(maxValue, SystemKind == CoordinateSystemKind.Grid ? typeof(double) : typeof(Latitude));
        }

        /// <summary>
        /// Gets the east west ellipsoid spacing.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The value in unit.</returns>
        protected double GetSpacingEastWestValueInUnit(double value)
        {
            double semiMajorAxis;
            // For geographic systems with no ellipsoid set, the WGS84 semi-major axis is used.
            if (SystemKind != CoordinateSystemKind.Grid)
            {
                semiMajorAxis = Ellipsoid != null ? Ellipsoid.SemiMajorAxis : Alrinor.Sprout.Dom.CoordinateSystems.Ellipsoid.WGS84Ellipsoid.SemiMajorAxis;
            }
            else
            {
                return value;
            }

            // If no centre latitude is set, it is derived as the midpoint between the two corner
            // latitudes. Assigning it through the property can also recalculate the extents in
            // centre-and-radius mode and raises change notifications.
            if (double.IsNaN(centrePointX))
            {
                CentrePointX = Latitude.Add(SouthWestCornerX, Latitude.RelativeDifference(NorthEastCornerX, SouthWestCornerX) / 2);
            }

            // The east-west spacing is scaled by 1 / |cos(centre latitude)|, which matches the
            // longitude widening in UpdateExtendsByCenterAndRadius; for example 1000 / 6378137 /
            // 0.5 is about 0.000314 at 60 degrees.
            return ((value / semiMajorAxis) / System.Math.Abs(System.Math.Cos(centrePointX)));
        }

        /// <summary>
        /// Gets the north south ellipsoid spacing.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The value in unit.</returns>
        protected double GetSpacingNorthSouthValueInUnit(double value)
        {
            double semiMajorAxis = 0d;

            // Grid spacing is already a distance, so it is returned unchanged.
            if (SystemKind == CoordinateSystemKind.Grid)
            {
                return value;
            }

            semiMajorAxis = Ellipsoid != null ? Ellipsoid.SemiMajorAxis : Alrinor.Sprout.Dom.CoordinateSystems.Ellipsoid.WGS84Ellipsoid.SemiMajorAxis;
            // The north-south spacing is converted to an angle without a latitude factor, because
            // the length of a degree of latitude is taken as roughly constant.
            return value / semiMajorAxis;
        }

        /// <summary>
        /// Raised by Caliburn.Micro when this instance gets activated - also raised when
        /// this instance gets re-activated and it was not closed in between.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            FileExtentsSelectionMethods = new EnumViewModel(typeof(FieldFileExtentsSelectionKind), FieldFileExtentsSelectionMethod);
            // Subscriptions made here must be matched in OnDeactivate; both use the context, so it
            // must be set before activation.
            this.CoordinateSystemManagerContext.EventAggregator.Subscribe(this);
            this.CoordinateSystemManagerContext.DocumentContext.UnitSettings.EventAggregator.Subscribe(this);
        }

        /// <summary>
        /// Raised by Caliburn.Micro when this instance gets deactivated - can both be
        /// immediate or in case of "delayed close" after the outro.
        /// </summary>
        /// <param name="close">Indicates whether this instance will be closed.</param>
        protected override void OnDeactivate(bool close)
        {
            ((CoordinateSystemManagerContext.DocumentContext).UnitSettings.EventAggregator).Unsubscribe(this);
            this.CoordinateSystemManagerContext.EventAggregator.Unsubscribe(this);
            base.OnDeactivate(close);
        }

        /// <summary>
        /// Called when selection has changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Alrinor.Sprout.Windows.Components.Contracts.SelectionChangedEventArgs"/> instance containing the event data.</param>
        protected virtual void OnSelectionChanged(object sender, Alrinor.Sprout.Windows.Components.Contracts.SelectionChangedEventArgs e)
        { }

        /// <summary>
        /// Updates the extends by center and radius.
        /// </summary>
        protected void UpdateExtendsByCenterAndRadius()
        {
            // A missing radius or centre clears all four corners to NaN so that no stale extents
            // remain from an earlier input.
            if (double.IsNaN(radius))
            {
                SouthWestCornerX = double.NaN;
                SouthWestCornerY = double.NaN;
                NorthEastCornerX = double.NaN;
                NorthEastCornerY = double.NaN;
                return;
            }

            if (double.IsNaN(centrePointX) || double.IsNaN(centrePointY))
            {
                SouthWestCornerX = double.NaN;
                SouthWestCornerY = double.NaN;
                NorthEastCornerX = double.NaN;
                NorthEastCornerY = double.NaN;
                return;
            }
            double semiMajorAxis;
            switch (SystemKind)
            {
                // Local is treated like Grid here, but the filter only offers Grid and Geographic
                // for selection.
                case CoordinateSystemKind.Local:
                case CoordinateSystemKind.Grid:
                    // Without field file information the corners are centre plus or minus radius;
                    // with it, each corner is clamped to the allowed extents, so the box can be
                    // smaller than the requested circle.
                    SouthWestCornerX = !HasFieldfileInfo ? (centrePointX - radius) : System.Math.Max(MinCornerX, centrePointX - radius);
                    SouthWestCornerY = !HasFieldfileInfo ? (centrePointY - radius) : System.Math.Max(MinCornerY, centrePointY - radius);
                    NorthEastCornerX = !HasFieldfileInfo ? (centrePointX + radius) : System.Math.Min(MaxCornerX, centrePointX + radius);
                    NorthEastCornerY = !HasFieldfileInfo ? (centrePointY + radius) : System.Math.Min(MaxCornerY, centrePointY + radius);
                    return;

                case CoordinateSystemKind.Geographic:
                    semiMajorAxis = Ellipsoid != null ? Ellipsoid.SemiMajorAxis : Alrinor.Sprout.Dom.CoordinateSystems.Ellipsoid.WGS84Ellipsoid.SemiMajorAxis;
                    break;

                // Any other system kind leaves the corners unchanged.
                default:
                    return;
            }
            // Converts the radius from a distance into an angle by dividing by the semi-major
            // axis; for example a 10000 radius on an axis of 6378137 gives about 0.001568, which
            // is then used as the latitude half-height.
            double spacingInUnit = radius / semiMajorAxis;
            // The longitude half-width is widened by 1 / |cos(latitude)| because meridians
            // converge; at a centre latitude of 60 degrees the cosine is 0.5, so 0.001568 becomes
            // about 0.003136. The value grows without limit as the centre latitude nears a pole.
            double nsSpacingInUnit = spacingInUnit / System.Math.Abs(System.Math.Cos(centrePointX));

            SouthWestCornerX = !HasFieldfileInfo ? (centrePointX - spacingInUnit).ToLatitude(AngularUnit.Degree) : System.Math.Max(MinCornerX, (centrePointX - spacingInUnit).ToLatitude(AngularUnit.Degree));

            // With field file information, a longitude corner that falls outside the allowed range
            // snaps to the range boundary instead of being clamped with Max or Min, because an
            // angular range can wrap across the antimeridian.
            var longitude = new Longitude(centrePointY - nsSpacingInUnit);
            // The conditional is the reverse of the other corners: the field file branch comes
            // first, and the plain conversion to degrees is the else branch.
            SouthWestCornerY = HasFieldfileInfo ? ((AngularRange.Contains(longitude.Value, MinCornerY, MaxCornerY)) ? longitude.Value : MinCornerY) : (centrePointY - nsSpacingInUnit).ToLongitude(AngularUnit.Degree);

            NorthEastCornerX = !HasFieldfileInfo ? (centrePointX + spacingInUnit).ToLatitude(AngularUnit.Degree) : System.Math.Min(MaxCornerX, (centrePointX + spacingInUnit).ToLatitude(AngularUnit.Degree));

            longitude = new Longitude(centrePointY + nsSpacingInUnit);
            NorthEastCornerY = !HasFieldfileInfo ? (centrePointY + nsSpacingInUnit).ToLongitude(AngularUnit.Degree) : (AngularRange.Contains(longitude.Value, MinCornerY, MaxCornerY) ? longitude.Value : MaxCornerY);
        }

        #endregion Methods
    }
}

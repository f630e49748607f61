namespace Alrinor.Sprout.Windows.Components.Meshing.ViewModels
{
    using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;
    #region Using Directives

    using Alrinor.Sprout.Branding;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Extended.Features;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Operations.Pcl;
    using Alrinor.Sprout.Pcl.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.Contracts;
    using Alrinor.Sprout.ComponentModel.Validation;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
    using Alrinor.Sprout.Windows.Controls;
    using Alrinor.Sprout.Windows.Components.Meshing.Properties;
    using Alrinor.Sprout.Licensing;
    using Alrinor.Sprout.Math;
    using NLog;
    using Caliburn.Micro;
    using Color = Alrinor.Sprout.Media.Color;
    using LicenseManager = Alrinor.Sprout.Licensing.LicenseManager;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Windows;
    using Alrinor.Sprout.Workspace.Project;
    using DockPosition = Alrinor.Sprout.ComponentModel.DockPosition;
    using IDockableProvider = Alrinor.Sprout.ComponentModel.IDockableProvider;

    #endregion Using Directives

    /// <summary>
    /// View model for /the contour window (tool pane).
    /// </summary>
    public class ContourWindowViewModel
        : Screen,
          IDockableProvider,
          IValidationRuleProvider,
          IDataValidator,
          INotifyDataErrorInfoEx,
          IValidationAggregator,
          IHandle<ProjectPostActivatedEventArgs>,
          IHandle<ProjectDeactivatingEventArgs>,
          IHandle<ModelChangedEventArgs>,
          IDataErrorInfo
    {
        /// <summary>
        /// The create contour command.
        /// </summary>
        private readonly DelegateCommand createContourCommand;

        /// <summary>
        /// The documentContextManager instance
        /// </summary>
        private readonly IDocumentContextManager documentContextManager;

        /// <summary>
        /// The apply min edge length value
        /// </summary>
        private bool applyMinEdgeLength;

        /// <summary>
        /// /The contour settings.
        /// </summary>
        private ContourSettings contourSettings;

        /// <summary>
        /// The contour settings mediator.
        /// </summary>
        private ActiveProjectSettingMediator<ContourSettings> contourSettingsMediator;

        /// <summary>
        /// The document context.
        /// </summary>
        private IDocumentContext documentContext;

        /// <summary>
        /// The is open.
        /// </summary>
        private bool isOpen;

        /// <summary>
        /// The is surface fly out open
        /// </summary>
        private bool isSurfaceFlyoutOpen;

        /// <summary>
        /// The is validating value.
        /// </summary>
        private bool isValidating;

        /// <summary>
        /// The value, which represents out of the layout major byLayer LineStyle.
        /// </summary>
        private int majorByLayerLineStyle;

        /// <summary>
        /// The value, which represents out of the layout major byLayer Thickness.
        /// </summary>
        private int majorByLayerThickness;

        /// <summary>
        /// The major color value source.
        /// </summary>
        private SelectorValueSource majorColorValueSource = SelectorValueSource.ByLayer;

        /// <summary>
        /// The major frequency value.
        /// </summary>
        private int majorFrequency;

        /// <summary>
        /// The major LineStyle value source.
        /// </summary>
        private SelectorValueSource majorLineStyleValueSource = SelectorValueSource.ByLayer;

        /// <summary>
        /// The major selected color value.
        /// </summary>
        private Color majorSelectedColor;

        /// <summary>
        /// The value, which represents the major selected LineStyle.
        /// </summary>
        private int majorSelectedLineStyle;

        /// <summary>
        /// The selected Thickness(strokeThickness) of the major lines,if it is set manual.
        /// </summary>
        private int majorSelectedThickness;

        /// <summary>
        /// The major thickness value source.
        /// </summary>
        private SelectorValueSource majorThicknessValueSource = SelectorValueSource.ByLayer;

        /// <summary>
        /// The max edge length value.
        /// </summary>
        private double maxEdgeLength;

        /// <summary>
        /// The min edge length value.
        /// </summary>
        private double minEdgeLength;

        /// <summary>
        /// The min number of points value.
        /// </summary>
        private int minNumberOfPoints;

        /// <summary>
        /// The value, which represents out of the layout minor byLayer LineStyle.
        /// </summary>
        private int minorByLayerLineStyle;

        /// <summary>
        /// The value, which represents out of the layout minor byLayer Thickness.
        /// </summary>
        private int minorByLayerThickness;

        /// <summary>
        /// The minor color value source.
        /// </summary>
        private SelectorValueSource minorColorValueSource = SelectorValueSource.ByLayer;

        /// <summary>
        /// The minor interval value.
        /// </summary>
        private double minorInterval;

        /// <summary>
        /// The minor LineStyle value source.
        /// </summary>
        private SelectorValueSource minorLineStyleValueSource = SelectorValueSource.ByLayer;

        /// <summary>
        /// The minor selected color value.
        /// </summary>
        private Color minorSelectedColor;

        /// <summary>
        /// The value, which represents the minor selected LineStyle.
        /// </summary>
        private int minorSelectedLineStyle;

        /// <summary>
        /// The selected Thickness(strokeThickness) of the minor lines,if it is set manual.
        /// </summary>
        private int minorSelectedThickness;

        /// <summary>
        /// The minor thickness value source.
        /// </summary>
        private SelectorValueSource minorThicknessValueSource = SelectorValueSource.ByLayer;

        /// <summary>
        /// The smoothing intensity value.
        /// </summary>
        private int smoothingIntensity;

        /// <summary>
        /// The smoothing intensity kind.
        /// </summary>
        private ContourSmoothingIntensityKind smoothingIntensityKind;

        /// <summary>
        /// The smoothing kind.
        /// </summary>
        private ContourSmoothingKind smoothingKind;

        /// <summary>
        /// /The surface.
        /// </summary>
        private ISurface surface;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContourWindowViewModel"/> class.
        /// </summary>
        public ContourWindowViewModel()
        {
            // The command is registered with a can-execute preparation that checks for any
            // surfaces in the query cache, and a readiness check that requires the surface
            // collection to be created.
            createContourCommand = ProjectCommandEnforcer.CreateAndRegister(
                "CreateContour",
                CreateContour,
                CanCreateContour,
                (o, c) => AsyncCommandParametersHelper.PrepareCanExecute(
                    o,
                    c,
                    new Func<IQueryCache, bool>[] { q => q.Surfaces.Any() }),
                o => AsyncCommandParametersHelper.IsCanExecutePrepared(
                    o,
                    new Func<IQueryCache, bool>[] { q => q.Surfaces.IsCreated }));

            // Generate is gated only by the license. Validation and the presence of a surface are
            // checked inside GenerateContours.
            GenerateContoursCommand = new DelegateCommand(GenerateContours, CanGenerateContours);

            documentContextManager = ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;
            // Subscribing here routes the project-activation, project-deactivation and
            // model-change messages to the handlers below.
            ServiceProvider.Current.GetExport<IEventAggregator>().Value.Subscribe(this);

            // The flyout lists only surfaces without native contours, the same filter
            // CanCreateContour uses.
            SelectSurfaceFlyout = new SelectSurfaceFlyoutViewModel(s => !s.HasNativeContours());
            AcceptFlyoutCommand = new DelegateCommand(OnAcceptFlyout);
            CancelFlyoutCommand = new DelegateCommand(OnCancelFlyout);

            DockPaneManagerProvider.Instance.PaneStateChanged += InstanceOnPaneStateChanged;

            // Settings are loaded before the validation rules are registered, and the pane is
            // hidden last so it starts closed with isOpen false.
            LoadSettings();
            ValidationContext.TryAddValidationRule(this);
            Hide();

            DisplayName = Resources.ContourWindow_Header;
            DisplayImageKey = "Contour";

            // The enum view models are built from the values present at construction time.
            // ResetView has not yet run, so these are the field defaults.
            SmoothingKindViewModel = new EnumViewModel(typeof(ContourSmoothingKind), SmoothingKind);
            SmoothingIntensityKindViewModel = new EnumViewModel(typeof(ContourSmoothingIntensityKind), SmoothingIntensityKind);
        }

        /// <summary>
        /// Event raised when any of its validation state changes.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = (sender, e) => { };

        /// <summary>
        /// Gets the AcceptFlyoutCommand property
        /// </summary>
        public ICommand AcceptFlyoutCommand { get; }

        /// <summary>
        /// Gets or sets the apply min edge length
        /// </summary>
        public bool ApplyMinEdgeLength
        {
            get
            {
                return applyMinEdgeLength;
            }
            set
            {
                if (applyMinEdgeLength != value)
                {
                    applyMinEdgeLength = value;
                    NotifyOfPropertyChange("ApplyMinEdgeLength");
                }
            }
        }

        /// <summary>
        /// Gets the CancelFlyoutCommand property
        /// </summary>
        public ICommand CancelFlyoutCommand { get; }

        /// <summary>
        /// Gets the CreateContourCommand property
        /// </summary>
        public ICommand CreateContourCommand => createContourCommand;

        /// <summary>
        /// Gets Error.
        /// </summary>
        public string Error
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets ExtendedSurface.
        /// </summary>
        public ExtendedSurface ExtendedSurface { get; private set; }

        /// <summary>
        /// Gets the GenerateContoursCommand property
        /// </summary>
        public ICommand GenerateContoursCommand { get; }

        /// <summary>
        /// Gets a value indicating whether has errors.
        /// </summary>
        public bool HasErrors => ValidationContext.HasValidationErrors(this);

        /// <summary>
        /// Gets the initial position of the dock window.
        /// </summary>
        public DockPosition InitialPosition => DockPosition.Right;

        /// <summary>
        /// Gets the image key of the pane (the DisplayImageKey set in the constructor).
        /// </summary>
        public string ImageKey => DisplayImageKey;

        /// <summary>
        /// Gets or sets a value indicating whether is surfaceFlyout open.
        /// </summary>
        public bool IsSurfaceFlyoutOpen
        {
            get
            {
                return isSurfaceFlyoutOpen;
            }
            set
            {
                if (isSurfaceFlyoutOpen != value)
                {
                    isSurfaceFlyoutOpen = value;

                    if (value && SelectSurfaceFlyout.IsActive)
                    {
                        ((IDeactivate)SelectSurfaceFlyout).Deactivate(false);
                    }

                    if (value)
                    {
                        ((IActivate)SelectSurfaceFlyout).Activate();
                    }
                    else
                    {
                        ((IDeactivate)SelectSurfaceFlyout).Deactivate(false);
                    }

                    NotifyOfPropertyChange("IsSurfaceFlyoutOpen");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is validating.
        /// </summary>
        public bool IsValidating
        {
            get
            {
                return isValidating;
            }
            set
            {
                if (isValidating != value)
                {
                    isValidating = value;

                    using (IEnumerator<string> enumerator = ValidationContext.GetValidatedProperties(this).GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            string propName = enumerator.Current;

                            ErrorsChanged(this, new DataErrorsChangedEventArgs(propName));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the MajorByLayerColor property
        /// </summary>
        public Color MajorByLayerColor { get; private set; }

        /// <summary>
        /// Gets or sets the major byLayer Linestyle value which is set out of the layout
        /// </summary>
        public int MajorByLayerLineStyle
        {
            get
            {
                return majorByLayerLineStyle;
            }
            set
            {
                if (majorByLayerLineStyle.Equals(value))
                {
                    return;
                }

                majorByLayerLineStyle = value;
                NotifyOfPropertyChange("MajorByLayerLineStyle");
            }
        }

        /// <summary>
        /// Gets or sets the major byLayer Thickness value which is set out of the layout
        /// </summary>
        public int MajorByLayerThickness
        {
            get
            {
                return majorByLayerThickness;
            }
            set
            {
                if (majorByLayerThickness.Equals(value))
                {
                    return;
                }

                majorByLayerThickness = value;
                NotifyOfPropertyChange("MajorByLayerThickness");
            }
        }

        /// <summary>
        /// Gets or sets the major color value source.
        /// </summary>
        public object MajorColorValueSource
        {
            get
            {
                return majorColorValueSource;
            }
            set
            {
                // The incoming value is cast before comparing, so a value of another type, or
                // null, throws here.
                if (majorColorValueSource == (SelectorValueSource)value)
                {
                    return;
                }

                majorColorValueSource = (SelectorValueSource)value;

                NotifyOfPropertyChange("MajorColorValueSource");
            }
        }

        /// <summary>
        /// Gets or sets the major contour frequency value.
        /// </summary>
        public int MajorFrequency
        {
            get
            {
                return majorFrequency;
            }
            set
            {
                if (majorFrequency == value)
                {
                    return;
                }

                majorFrequency = value;
                NotifyOfPropertyChange("MajorFrequency");
            }
        }

        /// <summary>
        /// Gets or sets the major Linestyle value source.
        /// </summary>
        public object MajorLineStyleValueSource
        {
            get
            {
                return majorLineStyleValueSource;
            }
            set
            {
                if (majorLineStyleValueSource == (SelectorValueSource)value)
                {
                    return;
                }

                majorLineStyleValueSource = (SelectorValueSource)value;

                NotifyOfPropertyChange("MajorLineStyleValueSource");
            }
        }

        /// <summary>
        /// Gets or sets the MajorSelectedColor property
        /// </summary>
        public Color MajorSelectedColor
        {
            get
            {
                return majorSelectedColor;
            }
            set
            {
                if (value.Equals(majorSelectedColor))
                {
                    return;
                }

                majorSelectedColor = value;
                NotifyOfPropertyChange("MajorSelectedColor");
            }
        }

        /// <summary>
        /// Gets or sets the major selected Linestyle
        /// </summary>
        public int MajorSelectedLineStyle
        {
            get
            {
                return majorSelectedLineStyle;
            }
            set
            {
                if (majorSelectedLineStyle.Equals(value))
                {
                    return;
                }

                majorSelectedLineStyle = value;
                NotifyOfPropertyChange("MajorSelectedLineStyle");
            }
        }

        /// <summary>
        /// Gets or sets the major selected Thickness (strokeThickness)
        /// </summary>
        public int MajorSelectedThickness
        {
            get
            {
                return majorSelectedThickness;
            }
            set
            {
                if (majorSelectedThickness.Equals(value))
                {
                    return;
                }

                majorSelectedThickness = value;
                NotifyOfPropertyChange("MajorSelectedThickness");
            }
        }

        /// <summary>
        /// Gets or sets the Thickness(strokeThickness) value source.
        /// </summary>
        public object MajorThicknessValueSource
        {
            get
            {
                return majorThicknessValueSource;
            }
            set
            {
                if (majorThicknessValueSource == (SelectorValueSource)value)
                {
                    return;
                }

                majorThicknessValueSource = (SelectorValueSource)value;

                NotifyOfPropertyChange("MajorThicknessValueSource");
            }
        }

        /// <summary>
        /// Gets or sets the max edge length value.
        /// </summary>
        public double MaxEdgeLength
        {
            get
            {
                return maxEdgeLength;
            }
            set
            {
                // AlmostEqual suppresses notifications for tiny floating-point differences. Such a
                // value is not stored either.
                if (MathPrecision.AlmostEqual(maxEdgeLength, value))
                {
                    return;
                }

                maxEdgeLength = value;
                NotifyOfPropertyChange("MaxEdgeLength");
            }
        }

        /// <summary>
        /// Gets the max elevation value.
        /// </summary>
        /// <value>
        /// The max elevation value.
        /// </value>
        public double MaxElevation
        {
            get
            {
                if (ExtendedSurface == null)
                {
                    return double.NaN;
                }

                return ExtendedSurface.MaxElev;
            }
        }

        /// <summary>
        /// Gets or sets the min edge length.
        /// </summary>
        public double MinEdgeLength
        {
            get
            {
                return minEdgeLength;
            }
            set
            {
                if (!MathPrecision.AlmostEqual(minEdgeLength, value))
                {
                    minEdgeLength = value;
                    NotifyOfPropertyChange("MinEdgeLength");
                }
            }
        }

        /// <summary>
        /// Gets the min elevation value.
        /// </summary>
        /// <value>
        /// The min elevation value.
        /// </value>
        public double MinElevation
        {
            get
            {
                if (ExtendedSurface == null)
                {
                    return double.NaN;
                }

                return ExtendedSurface.MinElev;
            }
        }

        /// <summary>
        /// Gets or sets the min number of points value.
        /// </summary>
        public int MinNumberOfPoints
        {
            get
            {
                return minNumberOfPoints;
            }
            set
            {
                if (minNumberOfPoints == value)
                {
                    return;
                }

                minNumberOfPoints = value;
                NotifyOfPropertyChange("MinNumberOfPoints");
            }
        }

        /// <summary>
        /// Gets the minor byLayerColor property
        /// </summary>
        public Color MinorByLayerColor { get; private set; }

        /// <summary>
        /// Gets or sets the minor byLayer Linestyle value which is set out of the layout
        /// </summary>
        public int MinorByLayerLineStyle
        {
            get
            {
                return minorByLayerLineStyle;
            }
            set
            {
                if (minorByLayerLineStyle.Equals(value))
                {
                    return;
                }

                minorByLayerLineStyle = value;
                NotifyOfPropertyChange("MinorByLayerLineStyle");
            }
        }

        /// <summary>
        /// Gets or sets the minor byLayer Thickness value which is set out of the layout
        /// </summary>
        public int MinorByLayerThickness
        {
            get
            {
                return minorByLayerThickness;
            }
            set
            {
                if (minorByLayerThickness.Equals(value))
                {
                    return;
                }

                minorByLayerThickness = value;
                NotifyOfPropertyChange("MinorByLayerThickness");
            }
        }

        /// <summary>
        /// Gets or sets the minor color value source.
        /// </summary>
        public object MinorColorValueSource
        {
            get
            {
                return minorColorValueSource;
            }
            set
            {
                if (minorColorValueSource == (SelectorValueSource)value)
                {
                    return;
                }

                minorColorValueSource = (SelectorValueSource)value;

                NotifyOfPropertyChange("MinorColorValueSource");
            }
        }

        /// <summary>
        /// Gets or sets the minor contour interval.
        /// </summary>
        public double MinorInterval
        {
            get
            {
                return minorInterval;
            }
            set
            {
                if (MathPrecision.AlmostEqual(minorInterval, value))
                {
                    return;
                }

                minorInterval = value;
                NotifyOfPropertyChange("MinorInterval");
            }
        }

        /// <summary>
        /// Gets or sets the minor Linestyle value source.
        /// </summary>
        public object MinorLineStyleValueSource
        {
            get
            {
                return minorLineStyleValueSource;
            }
            set
            {
                if (minorLineStyleValueSource == (SelectorValueSource)value)
                {
                    return;
                }

                minorLineStyleValueSource = (SelectorValueSource)value;

                NotifyOfPropertyChange("MinorLineStyleValueSource");
            }
        }

        /// <summary>
        /// Gets or sets the MinorSelectedColor property
        /// </summary>
        public Color MinorSelectedColor
        {
            get
            {
                return minorSelectedColor;
            }
            set
            {
                if (value.Equals(minorSelectedColor))
                {
                    return;
                }

                minorSelectedColor = value;
                NotifyOfPropertyChange("MinorSelectedColor");
            }
        }

        /// <summary>
        /// Gets or sets the minor selected Linestyle
        /// </summary>
        public int MinorSelectedLineStyle
        {
            get
            {
                return minorSelectedLineStyle;
            }
            set
            {
                if (minorSelectedLineStyle.Equals(value))
                {
                    return;
                }

                minorSelectedLineStyle = value;
                NotifyOfPropertyChange("MinorSelectedLineStyle");
            }
        }

        /// <summary>
        /// Gets or sets the minor selected Thickness (strokeThickness)
        /// </summary>
        public int MinorSelectedThickness
        {
            get
            {
                return minorSelectedThickness;
            }
            set
            {
                if (minorSelectedThickness.Equals(value))
                {
                    return;
                }

                minorSelectedThickness = value;
                NotifyOfPropertyChange("MinorSelectedThickness");
            }
        }

        /// <summary>
        /// Gets or sets the Thickness(strokeThickness) value source.
        /// </summary>
        public object MinorThicknessValueSource
        {
            get
            {
                return minorThicknessValueSource;
            }
            set
            {
                if (minorThicknessValueSource == (SelectorValueSource)value)
                {
                    return;
                }

                minorThicknessValueSource = (SelectorValueSource)value;

                NotifyOfPropertyChange("MinorThicknessValueSource");
            }
        }

        /// <summary>
        /// Gets the project settings.
        /// </summary>
        /// <value>
        /// The project settings.
        /// </value>
        public ProjectSettings ProjectSettings { get; private set; }

        /// <summary>
        /// Gets SelectSurfaceFlyout.
        /// </summary>
        public SelectSurfaceFlyoutViewModel SelectSurfaceFlyout { get; }

        /// <summary>
        /// Gets or sets the smoothing intensity value.
        /// </summary>
        public int SmoothingIntensity
        {
            get
            {
                return smoothingIntensity;
            }
            set
            {
                if (smoothingIntensity == value)
                {
                    return;
                }

                smoothingIntensity = value;
                NotifyOfPropertyChange("SmoothingIntensity");
            }
        }

        /// <summary>
        /// Gets or sets the smoothing intensity kind.
        /// </summary>
        public ContourSmoothingIntensityKind SmoothingIntensityKind
        {
            get
            {
                return smoothingIntensityKind;
            }
            set
            {
                if (smoothingIntensityKind != value)
                {
                    smoothingIntensityKind = value;
                    UpdateContourSmoothingIntensity(value);

                    NotifyOfPropertyChange("SmoothingIntensityKind");
                }
            }
        }

        /// <summary>
        /// Gets the smoothing intensity kind view model.
        /// </summary>
        public EnumViewModel SmoothingIntensityKindViewModel { get; }

        /// <summary>
        /// Gets or sets the smoothing kind.
        /// </summary>
        public ContourSmoothingKind SmoothingKind
        {
            get
            {
                return smoothingKind;
            }
            set
            {
                if (smoothingKind == value)
                {
                    return;
                }

                smoothingKind = value;
                NotifyOfPropertyChange("SmoothingKind");
            }
        }

        /// <summary>
        /// Gets the smoothing kind view model.
        /// </summary>
        public EnumViewModel SmoothingKindViewModel { get; }

        /// <summary>
        /// Gets Surface.
        /// </summary>
        public ISurface Surface
        {
            get
            {
                return surface;
            }
            private set
            {
                surface = value;
                // ExtendedSurface is rebuilt every time Surface is assigned, using
                // documentContext.Perspective. A non-null surface must therefore only be assigned
                // while documentContext is set. MinElevation and MaxElevation read from
                // ExtendedSurface and return NaN while it is null.
                ExtendedSurface = surface != null
                    ? new ExtendedSurface(surface, documentContext.Perspective)
                    : null;
            }
        }

        /// <summary>
        /// Gets the surfaceId.
        /// </summary>
        /// <value>
        /// The surfaceId.
        /// </value>
        public string SurfaceId
        {
            get
            {
                // The field is read once into a local so the null check and the FeatureId read use
                // the same instance.
                ISurface localSurface = surface;
                if (localSurface is null)
                {
                    return null;
                }

                return localSurface.FeatureId;
            }
        }

        /// <summary>
        /// Gets ValidationContext.
        /// </summary>
        public ValidationContext ValidationContext { get; } = new ValidationContext();

        /// <summary>
        /// Gets a string at the given column name.
        /// </summary>
        /// <param name="columnName">
        /// Name of the property.
        /// </param>
        public string this[string columnName]
        {
            get
            {
                // Returns the fixed resource text for these two property names when their current
                // value is invalid, and an empty string otherwise.
                if (columnName == nameof(MinorInterval) && ValidateMinorContourInterval() != null)
                {
                    return Resources.ContourWindow_MinorIntervalError;
                }

                if (columnName == nameof(MajorFrequency) && ValidateMajorContourFrequency() != null)
                {
                    return Resources.ContourWindow_MajorFrequencyError;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// The cancel.
        /// </summary>
        public void Cancel()
        {
            Hide();
        }

        /// <summary>
        /// Gets the errors for the input property name.
        /// </summary>
        /// <param name="propertyName">
        /// Name of the dependency property.
        /// </param>
        /// <returns>
        /// The <see cref="IEnumerable"/> that contains error strings.
        /// </returns>
        public IEnumerable GetErrors(string propertyName)
        {
            // Errors stay hidden until validation is displayed, so an untouched form shows no
            // markers.
            if (!IsValidating)
            {
                return Enumerable.Empty<string>();
            }

            return ValidationContext.GetValidationErrors(this, propertyName);
        }

        /// <summary>
        /// Gets all validation rules belonging to this object.
        /// </summary>
        /// <returns>
        /// The <see cref="IEnumerable{T}"/> of object <see cref="ValidationRuleContainer"/>.
        /// </returns>
        public IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            // MinorInterval must be set and greater than zero. For example, 0.5 passes while 0 and
            // -1 fail.
            yield return ValidationRuleContainer.Simple(this, () => MinorInterval, ValidateMinorContourInterval);
            // MajorFrequency must not be negative; 0 is accepted.
            yield return ValidationRuleContainer.Simple(this, () => MajorFrequency, ValidateMajorContourFrequency);
            // SurfaceId is null whenever no surface is chosen, so this rule blocks generation
            // until one is.
            yield return ValidationRuleContainer.NotNull(this, () => SurfaceId);
        }

        /// <summary>
        /// Notifies errors has changed.
        /// </summary>
        /// <param name="propertyName">
        /// The property name.
        /// </param>
        public void NotifyOfErrorChange(string propertyName)
        {
            // ErrorsChanged is initialised with an empty handler, so it is not null unless
            // reassigned. The null-conditional call only adds a guard.
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Tries to close the document.
        /// </summary>
        public override void TryClose()
        {
            // The pane is hidden and isOpen cleared before the screen closes.
            Hide();

            base.TryClose();
        }

        /// <summary>
        /// Handles model changed messages by refreshing the main view model if associated with the active document.
        /// </summary>
        /// <param name="message">
        /// The messages.
        /// </param>
        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            // Messages arriving while no project is active are ignored entirely, including the
            // command re-evaluation below.
            if (documentContext is null)
            {
                return;
            }

            if (isOpen)
            {
                // A layer change refreshes only the by-layer style values, leaving the user's
                // custom choices untouched. Because of the else, settings are reloaded only when
                // the same message carries no layer change.
                if (message.AnyChangesOfType<Layer>())
                {
                    RefreshStylesByLayer();
                    Refresh();
                }
                else if (message.AnyChangesOfType<GenericSettings>())
                {
                    LoadSettings();
                    Refresh();
                }

                // Entities are matched by metadata Id, not by reference. The surface is then
                // looked up again in the query cache, so the pane holds the current instance. If
                // Find returns null, Surface becomes null.
                if (surface != null
                    && message.ModifiedEntities != null
                    && message.ModifiedEntities.Any(s => ((IMetadataProvider)s).Id().Equals(((IMetadataProvider)surface).Id())))
                {
                    Surface = documentContext.QueryCache.Surfaces.Find(((IMetadataProvider)surface).Id());
                    Refresh();
                }
            }

            // The create command is re-evaluated on every model change, open or not, because
            // CanCreateContour depends on the set of surfaces. It is queued at idle priority on
            // the UI thread, since this handler may run elsewhere.
            Execute.BeginOnUIThread(createContourCommand.RaiseCanExecuteChanged, DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// Handles project deactivating event by updating the active surface.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        void IHandle<ProjectDeactivatingEventArgs>.Handle(ProjectDeactivatingEventArgs message)
        {
            // Clearing the context makes CanCreateContour return false and makes the model-change
            // handler ignore messages until the next project activation.
            Surface = null;
            Hide();
            documentContext = null;
            Execute.BeginOnUIThread(createContourCommand.RaiseCanExecuteChanged, DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// Handles project post activated event by updating the document context.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        void IHandle<ProjectPostActivatedEventArgs>.Handle(ProjectPostActivatedEventArgs message)
        {
            // The context is taken for the newly activated project. Surface lookups, layers and
            // history all go through it from here on.
            documentContext = documentContextManager.GetProjectDocumentContext(message.Project);

            Execute.BeginOnUIThread(createContourCommand.RaiseCanExecuteChanged, DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// The contour smoothing intensity kind display predicate.
        /// </summary>
        /// <param name="arg">
        /// The arg.
        /// </param>
        /// <param name="calculationOptions">
        /// The calculation options.
        /// </param>
        /// <returns>
        /// A <see cref="bool"/> indicating success/failure.
        /// </returns>
        private static bool ContourSmoothingIntensityKindDisplayPredicate(object arg, CutFillMapCalculationOptions calculationOptions)
        {
            var colorMode = (ColorMode)arg;
            return colorMode == ColorMode.Fixed || colorMode == ColorMode.Relative &&
                ((int)calculationOptions & (int)CutFillMapCalculationOptions.Cut) > 0;
        }

        /// <summary>
        /// Determines whether the specified parameter can execute.
        /// </summary>
        /// <param name="arg">
        /// The parameter to use.
        /// </param>
        /// <returns>
        /// A value indicating whether the specified parameter can execute.
        /// </returns>
        private bool CanCreateContour(object arg)
        {
            // The command is available only with an active project, a checked-out license, at
            // least one surface without native contours, and the pane closed. The surface
            // predicate matches the filter given to the surface flyout.
            return documentContext != null
                && LicenseMonitor.Instance.TryCheckOut(Product.Features.SurfaceVolumes) &&
                documentContext.QueryCache.Surfaces.Any(s => !s.HasNativeContours()) &&
                !isOpen;
        }

        /// <summary>
        /// Creates a new object from the create contour command.
        /// </summary>
        /// <param name="obj">
        /// The object to create.
        /// </param>
        private void CreateContour(object obj)
        {
            // The license is checked again at execution time, since it may have been lost after
            // CanExecute last ran.
            if (!LicenseManager.Instance.TryCheckOut(Product.Features.SurfaceVolumes))
            {
                return;
            }
            // A parameter that is not a string becomes null. Show then falls back to the current
            // selection to find a surface.
            string surfaceId = obj as string;
            Show(surfaceId);
        }

        /// <summary>
        /// Finds the selected surface.
        /// </summary>
        /// <param name="surfaceId">
        /// The surfaceid.
        /// </param>
        private void FindSelectedSurface(string surfaceId)
        {
            if (!string.IsNullOrEmpty(surfaceId))
            {
                // An explicit id takes precedence over the selection. Find may return null, which
                // leaves the pane without a surface.
                UpdateSurface(documentContext.QueryCache.Surfaces.Find(surfaceId));
                return;
            }

            // SelectionManager may be null, giving null here. Only the first selected item whose
            // root type is Surface is used; other selected items are skipped.
            SelectedItem surfaceSelectedItem = documentContext.SelectionManager?.SelectedItems
                .FirstOrDefault(item => item.ObjectReference != null && item.ObjectReference.RootType == typeof(Surface));
            // With no usable selection the surface stays null, as cleared by ResetView, and the
            // user must pick one through the flyout.
            if (surfaceSelectedItem is null)
            {
                return;
            }

            UpdateSurface(documentContext.QueryCache.Surfaces.Find(surfaceSelectedItem.ObjectReference.RootId));
        }

        /// <summary>
        /// Generates the contours.
        /// </summary>
        /// <param name="obj">
        /// The object.
        /// </param>
        private void GenerateContours(object obj)
        {
            if (!LicenseManager.Instance.TryCheckOut(Product.Features.SurfaceVolumes))
            {
                return;
            }

            // Validation is switched on before the check so errors become visible in the view. It
            // is switched off again only when the input passes, so on failure the error markers
            // stay shown for the user to correct.
            ValidationContext.EnableValidation();

            if (ValidationContext.HasValidationErrors())
            {
                return;
            }

            ValidationContext.DisableValidation();

            // The SurfaceId not-null rule already fails when there is no surface. This check
            // additionally guards the operation constructor against a null Surface.
            if (Surface is null)
            {
                return;
            }

            // The operation receives the numeric value of SmoothingIntensityKind as its intensity,
            // not the SmoothingIntensity property.
            var contouringParameters = new ContouringParameters
                                           {
                                               MajorFrequency = MajorFrequency,
                                               MinorInterval = MinorInterval,
                                               SmoothingKind = SmoothingKind,
                                               MaxEdgeLength = MaxEdgeLength,
                                               MinNumberOfPoints = MinNumberOfPoints,
                                               ApplyMinEdgeLength = ApplyMinEdgeLength,
                                               MinEdgeLength = MinEdgeLength,
                                               SmoothingIntensity = (int)SmoothingIntensityKind
                                           };

            // For each style value, Layout yields null and Custom yields the user's choice. Custom
            // thickness is converted with ToStrokeThickness7200Dpi, matching the 7200 dpi units in
            // which the by-layer thickness is read in RefreshStylesByLayer.
            var contouringStyleParameters = new ContouringStyleParameters()
            {
                MajorColor = majorColorValueSource == SelectorValueSource.Custom
                                         ? (Color?)MajorSelectedColor
                                         : null,
                MajorThickness = majorThicknessValueSource == SelectorValueSource.Custom
                                         ? (int?)FeatureStyle.ToStrokeThickness7200Dpi(MajorSelectedThickness)
                                         : null,
                MajorStrokePattern = majorLineStyleValueSource == SelectorValueSource.Custom
                                         ? (int?)MajorSelectedLineStyle
                                         : null,
                MinorColor = minorColorValueSource == SelectorValueSource.Custom
                                        ? (Color?)MinorSelectedColor
                                        : null,
                MinorThickness = minorThicknessValueSource == SelectorValueSource.Custom ? (int?)FeatureStyle.ToStrokeThickness7200Dpi(MinorSelectedThickness) : null,
                MinorStrokePattern = minorLineStyleValueSource == SelectorValueSource.Custom ? (int?)MinorSelectedLineStyle : null
            };

            // The operation captures the surface, parameters and styles built above. Later edits
            // in the pane do not affect an operation already created.
            var operation = new CreateContourOperation(Surface, contouringParameters, contouringStyleParameters);
            // The operation goes through the document history with OnOperationExecuted as its
            // callback and synchronized notification. The pane is hidden only after Do returns.
            documentContext.Catalog.History.Do(operation, OnOperationExecuted, OperationNotificationOptions.Synchronized);
            Hide();
        }

        private void Hide()
        {
            isOpen = false;
            // The pane key "contourWindow" must be the same here, in Show and in
            // InstanceOnPaneStateChanged. isOpen is cleared before the visibility call so the
            // pane-state handler sees no difference.
            DockPaneManagerProvider.Instance.SetPaneVisibility("contourWindow", false, true);
        }

        /// <summary>
        /// Called when the visibility of a dock pane changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="eventArgs">
        /// The event arguments.
        /// </param>
        private void InstanceOnPaneStateChanged(object sender, EventArgs eventArgs)
        {
            bool? isVisible = DockPaneManagerProvider.Instance.IsVisible("contourWindow");
            // A null visibility means the pane state is unknown and is ignored. Only a real
            // difference is synced, so closing the pane from its own chrome updates isOpen and
            // re-enables the create command.
            if (!isVisible.HasValue || isOpen == isVisible.Value)
            {
                return;
            }

            isOpen = isVisible.Value;
            Execute.BeginOnUIThread(() => createContourCommand.RaiseCanExecuteChanged(), DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// Loads the settings.
        /// </summary>
        private void LoadSettings()
        {
            // The mediator is recreated on every load, so it follows whichever project is active
            // at the time.
            contourSettingsMediator = ActiveProjectSettingMediator.Create(p => p.ContourSettings);
            // When the project has no stored contour settings, a writable clone of the defaults is
            // used, so edits never reach the default instance.
            contourSettings = contourSettingsMediator.Settings is null
                ? contourSettingsMediator.DefaultSettings.CreateWritableClone()
                : contourSettingsMediator.Settings.GetWritableSettings();

            ActiveProjectSettingMediator<ProjectSettings> projectSettingsMediator =
                ActiveProjectSettingMediator.Create(p => p.ProjectSettings);

            // Project settings are read-only here. The current settings are used, with the
            // defaults when the project has none.
            ProjectSettings = projectSettingsMediator.Settings is null
                ? projectSettingsMediator.DefaultSettings
                : projectSettingsMediator.Settings.Current;
        }

        /// <summary>
        /// Called when [accept flyout].
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        private void OnAcceptFlyout(object sender)
        {
            // The flyout is closed before the surface is applied. A null SelectedSurface clears
            // the current surface.
            IsSurfaceFlyoutOpen = false;
            UpdateSurface(SelectSurfaceFlyout.SelectedSurface);
        }

        /// <summary>
        /// Called when [cancel flyout].
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        private void OnCancelFlyout(object sender)
        {
            IsSurfaceFlyoutOpen = false;
        }

        /// <summary>
        /// Called when operation exucuted.
        /// </summary>
        /// <param name="obj">
        /// The object.
        /// </param>
        private void OnOperationExecuted(IOperation obj)
        {
            // The context is fetched fresh from the manager rather than from the field, and the
            // method does nothing when no project document context exists.
            IDocumentContext context =
                ServiceProvider.Current.GetExport<IDocumentContextManager>().Value
                                   .GetProjectDocumentContext();

            if (context is null)
            {
                return;
            }

            IViewModelSelectionManager selectionManager = context.SelectionManager;

            // This cast requires the ISurface held here to be the concrete Surface type; any other
            // implementation throws InvalidCastException. Surface must still be set when the
            // callback runs.
            var surface = (Surface)Surface;
            // The new selection points at the first contour of the surface. Index 0 must exist
            // once the operation has executed.
            var reference = ObjectReference.Create<Surface, IContour>(surface, x => x.Contours[0]);

            selectionManager.Select(this, new SelectedItem(reference));
        }

        /// <summary>
        /// Refreshes the styles by layer.
        /// </summary>
        private void RefreshStylesByLayer()
        {
            // The perspective must be a ProjectPerspective, or the cast throws. This requires
            // documentContext to be set.
            PredefinedLayers layers =
                ((ProjectPerspective)documentContext.Perspective).PredefinedLayers;

            MinorByLayerColor = layers.MinorSurfaceContour.Style.StrokeColor;

            MajorByLayerColor = layers.MajorSurfaceContour.Style.StrokeColor;

            MinorByLayerThickness = layers.MinorSurfaceContour.Style.GetStrokeThickness7200Dpi();

            MinorByLayerLineStyle = layers.MinorSurfaceContour.Style.StrokePattern;

            MajorByLayerThickness = layers.MajorSurfaceContour.Style.GetStrokeThickness7200Dpi();

            MajorByLayerLineStyle = layers.MajorSurfaceContour.Style.StrokePattern;
        }

        /// <summary>
        /// Resets the styles.
        /// </summary>
        private void ResetStyles()
        {
            // Selected styles are first copied from the layers and all sources are reset to
            // Layout, so switching any source to Custom starts from the layer's current look.
            RefreshStylesByLayer();

            MajorSelectedColor = MajorByLayerColor;
            MinorSelectedColor = MinorByLayerColor;

            MajorSelectedThickness = MajorByLayerThickness;
            MinorSelectedThickness = MinorByLayerThickness;

            MajorSelectedLineStyle = MajorByLayerLineStyle;
            MinorSelectedLineStyle = MinorByLayerLineStyle;

            // The value-source properties are typed as object, and their setters cast the value to
            // SelectorValueSource. Assigning any other type throws InvalidCastException.
            MinorColorValueSource = SelectorValueSource.ByLayer;
            MajorColorValueSource = SelectorValueSource.ByLayer;

            MinorThicknessValueSource = SelectorValueSource.ByLayer;
            MajorThicknessValueSource = SelectorValueSource.ByLayer;

            MinorLineStyleValueSource = SelectorValueSource.ByLayer;
            MajorLineStyleValueSource = SelectorValueSource.ByLayer;
        }

        /// <summary>
        /// return true if generate contours command can execute
        /// </summary>
        /// <returns>
        /// A <see cref="bool"/> indicating success/failure.
        /// </returns>
        private bool CanGenerateContours(object _)
        {
            // This check runs on every CanExecute query, independent of any input or surface
            // state.
            return LicenseMonitor.Instance.TryCheckOut(Product.Features.SurfaceVolumes);
        }

        /// <summary>
        /// Resets the view.
        /// </summary>
        /// <param name="surfaceId">
        /// The surfaceId.
        /// </param>
        private void ResetView(string surfaceId)
        {
            LoadSettings();

            // The backing field is cleared directly rather than through Surface. This means no
            // ExtendedSurface is built and no change notification is raised here. The Refresh at
            // the end of this method publishes the cleared state together with everything else.
            surface = null;
            ExtendedSurface = null;

            MinorInterval = contourSettings.MinorInterval;

            MajorFrequency = contourSettings.MajorFrequency;

            SmoothingKind = contourSettings.SmoothingKind;

            MinNumberOfPoints = contourSettings.MinNumberOfPoints;

            MaxEdgeLength = contourSettings.MaxEdgeLength;

            SmoothingIntensity = contourSettings.SmoothingIntensity;
            // Order matters here. The SmoothingIntensityKind setter overwrites SmoothingIntensity
            // with the kind's numeric value whenever the kind actually changes, so the stored
            // intensity assigned just above survives only when the kind is the same as before.
            SmoothingIntensityKind = contourSettings.SmoothingIntensityKind;

            ApplyMinEdgeLength = contourSettings.ApplyMinEdgeLength;

            MinEdgeLength = contourSettings.MinEdgeLength;

            FindSelectedSurface(surfaceId);

            ResetStyles();

            Refresh();
        }

        /// <summary>
        /// Shows the contour window.
        /// </summary>
        /// <param name="surfaceId">
        /// The surface identifier.
        /// </param>
        private void Show(string surfaceId = null)
        {
            // ResetView runs before the pane becomes visible, so the user never sees values left
            // from a previous session.
            ResetView(surfaceId);

            // isOpen is set before the pane is shown, so the resulting PaneStateChanged sees no
            // difference and does nothing.
            isOpen = true;
            DockPaneManagerProvider.Instance.SetPaneVisibility("contourWindow", true, true);
        }

        /// <summary>
        /// Updates the contour smoothing intensity.
        /// </summary>
        /// <param name="newContourSmoothingIntensityKind">
        /// The new contour smoothing intensity kind.
        /// </param>
        private void UpdateContourSmoothingIntensity(ContourSmoothingIntensityKind newContourSmoothingIntensityKind)
        {
            // The numeric value of the kind is used directly as the intensity.
            SmoothingIntensity = (int)newContourSmoothingIntensityKind;
        }

        /// <summary>
        /// Updates the surface.
        /// </summary>
        /// <param name="selectedSurface">
        /// The selected surface.
        /// </param>
        private void UpdateSurface(ISurface selectedSurface)
        {
            Surface = selectedSurface;
            Refresh();
        }

        /// <summary>
        /// Validates the contour frequency property.
        /// </summary>
        private string ValidateMajorContourFrequency()
        {
            if (double.IsNaN(MajorFrequency))
            {
                return Alrinor.Sprout.ComponentModel.Properties.Resources.ValidationRule_Must_Be_Set;
            }

            // Only values below zero fail here; 0 returns no error.
            if (MajorFrequency < 0)
            {
                return Resources.ValidationRule_Not_Negative;
            }

            return null;
        }

        /// <summary>
        /// Validates the contour interval property.
        /// </summary>
        private string ValidateMinorContourInterval()
        {
            if (double.IsNaN(MinorInterval))
            {
                return Alrinor.Sprout.ComponentModel.Properties.Resources.ValidationRule_Must_Be_Set;
            }

            // Zero fails as well as negative values, because an interval of 0 is not positive.
            if (MinorInterval <= 0)
            {
                return Resources.ValidationRule_Positive;
            }

            return null;
        }

    }
}

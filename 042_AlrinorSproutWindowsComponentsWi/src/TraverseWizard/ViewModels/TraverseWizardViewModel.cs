/*
 * Drives a five-page wizard that either creates a new TPS traverse application or edits a clone of
 * an existing one, then saves the result through the project's operation history. The constructor
 * builds every page up front and passes this instance to each one. Activation runs
 * InitTraverseApplication, which scans the perspective's query cache for existing traverse ids,
 * traverse setups, and instrument setups with their raw measurements grouped by target point; the
 * public lookup methods read from these collections. Finish calls SaveTraverse, which writes
 * adjusted station points, orientations and scale into a fresh clone, picks a create or modify
 * operation, and can open a report once that operation has run.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows.Input;
  using ComponentModel.ViewModels;
  using Caliburn.Micro;
  using Components.Contracts;
  using Geomatics.Contracts.CoordinateSystems;
  using Geomatics.Tps;
  using Model;
  using Dom;
  using Dom.Adjustment;
  using Dom.Extended;
  using Dom.Persistence;
  using Dom.Persistence.Settings;
  using Dom.Tps;
  using Dom.Tps.Applications;
  using Math;
  using Math.Units;
  using Operations;
  using Operations.Contracts;
  using Persistence.Contracts;
  using Properties;
  using Reporting;
  using Utility;
  using Utility.Collections;
  using Windows;
  using Utility.Comparer;
  using Workspace.Project;
  using Alrinor.Sprout.Windows.UserControls.Wizard;

  /// <summary>
  ///   The view model created when a traverse application is edited or created.
  ///   It manages all the pages created with the GetPage method if this class.
  /// </summary>
  public sealed class TraverseWizardViewModel : WizardViewModelBase
  {
    #region Fields

    /// <summary>
    /// Wraps the perspective's transformation set provider in a Lazy, so it is fetched on first
    /// Value access rather than in the constructor. It is handed to each Traverse built by
    /// CreateTraverse.
    /// </summary>
    private readonly Lazy<ITransformationSetProvider> transformationSetProvider;
    /// <summary>
    /// The application passed in for editing, or null for a new traverse, which is exactly what
    /// IsNewTraverse tests. Edits go to the TraverseApplication clone, and SaveTraverse passes this
    /// original to the modify operation.
    /// </summary>
    private readonly TPSTraverseApplication traverseApplicationOriginal;
    private AdjustmentSettings adjustmentSettings;
    private TPSTraverseAdjustmentMethod currentAdjustmentMethod;
    private HashSet<string> existingTraverseNames;
    /// <summary>
    /// Tri-state cache that stays null until HasReducedMeasurementApplications first computes it.
    /// </summary>
    private bool? hasReducedMeasurementApplications;
    private bool isReducedMeasurementApplicationUsed;
    /// <summary>
    /// Point ids of each instrument setup key added to projectInstrumentSetups, so
    /// ContainsProjectInstrumentSetupId can answer with a set lookup.
    /// </summary>
    private HashSet<string> projectInstrumentSetupIds;
    /// <summary>
    /// Filled in InitTraverseApplication. Each instrument setup maps to its non-reduced TPS
    /// measurements, grouped by target abstract point, and keys compare by entity id. It stays null
    /// until Activate has run.
    /// </summary>
    private Dictionary<ISetup, IEnumerable<IGrouping<IAbstractPoint, IMeasurement>>> projectInstrumentSetups;
    private ProjectSettings projectSettings;
    private TPSSettings projectTPSSettings;
    private List<ReportDescription> reportDescriptions;
    private Traverse traverse;
    private IList<TPSTraverseSetup> projectTraverseSetups;
    private string traverseTechnique;
    private CalculateTraverseViewModel calculateTraversePage;
    private string currentUnitAbbreviation;
    private readonly IDocumentContext documentContext;
    private ExtractTraverseViewModel extractTraversePage;
    private ObservationReviewViewModel observationReviewPage;
    private readonly ProjectPerspective perspective;
    private ProcessingParameterViewModel processingParameterPage;
    private ReportDescription reportDescription;
    /// <summary>
    /// Optional override for the station positions that SaveTraverse writes. When null,
    /// Traverse.ResultPoints is used instead.
    /// </summary>
    private IList<IPosition> resultPoints = null;
    private bool showReport;
    private TPSTraverseApplication traverseApplication;
    private TraverseResultViewModel traverseResultPage;
    private readonly DomainItemViewModelContext viewModelContext;

    #endregion Fields

    #region Constructors and Destructors

    /// <summary>
    ///   Initializes a new instance of the <see cref="TraverseWizardViewModel"/> class.
    /// </summary>
    public TraverseWizardViewModel(IDocumentContext documentContext, TPSTraverseApplication tpsTraverseApplication)
    {
      // In the designer no project exists, so all setup is skipped and every field keeps its
      // default value.
      if (Execute.InDesignMode)
      {
        return;
      }

      if (documentContext == null)
      {
        throw new ArgumentNullException(nameof(documentContext));
      }

      this.documentContext = documentContext;
      // The as-cast yields null for any other perspective type, and that case is rejected just
      // below.
      this.perspective = documentContext.Perspective as ProjectPerspective;

      if (this.Perspective == null)
      {
        throw new ActiveProjectRequiredException();
      }

      if (tpsTraverseApplication != null)
      {
        traverseApplicationOriginal = tpsTraverseApplication;

        // All wizard edits go to this clone, which leaves the original free to serve as the
        // "before" state of the modify operation.
        TraverseApplication = traverseApplicationOriginal.Clone();

        this.DisplayName = Resources.Wizard_Traverse_Title_Edit;
      }
      else
      {
        this.DisplayName = Resources.Wizard_Traverse_Title_New;
      }

      this.InformationArea = new WizardInformationAreaViewModel();

      // The pages are built here, before the unit abbreviation, view model context and
      // transformation provider are assigned. Any page constructor that reads those members from
      // this instance sees their defaults.
      this.InitializeEmptyPages();

      this.CurrentUnitAbbreviation = (string)Abbreviation.Get(this.Perspective.ProjectSettings.Current.UnitSettings.DistanceUnit);

      this.viewModelContext = (DomainItemViewModelContext)documentContext.ToViewModelContext();

      // The lambda captures the documentContext parameter and reads its perspective only when the
      // Lazy is first used.
      transformationSetProvider = new Lazy<ITransformationSetProvider>(() => documentContext.Perspective.TransformationSetProvider);
    }

    #endregion Constructors and Destructors

    #region Properties

    /// <summary>
    ///   Gets or sets AdjustmentSettings.
    /// </summary>
    public AdjustmentSettings AdjustmentSettings
    {
      get
      {
        // Creates a writable clone of the current project adjustment settings on first read. Later
        // reads return the same clone, so edits here never reach the project's current settings
        // object.
        return this.adjustmentSettings ?? (this.adjustmentSettings = Perspective.AdjustmentSettings.Current.CreateWritableClone());
      }

      // Private: used by InitTraverseApplication to load the parameters of a stored adjustment
      // result, and it notifies the view of the new object.
      private set
      {
        this.adjustmentSettings = value;
        this.NotifyOfPropertyChange(nameof(this.AdjustmentSettings));
      }
    }

    /// <summary>
    ///   Gets or sets the initial adjustment method
    /// </summary>
    public TPSTraverseAdjustmentMethod CurrentAdjustmentMethod
    {
      get
      {
        return this.currentAdjustmentMethod;
      }

      set
      {
        // An equal value returns early, so the traverse and the page visibility are not touched
        // again.
        if (this.currentAdjustmentMethod == value)
        {
          return;
        }
        this.currentAdjustmentMethod = value;
        // Precondition: Traverse must already be assigned, because this dereferences it for any
        // new value.
        this.traverse.AdjustmentMethod = this.currentAdjustmentMethod;
        // The calculation page is hidden only for an open traverse and shown for every other
        // adjustment method.
        this.CalculateTraversePage.IsPageVisible = this.traverse.AdjustmentMethod != TPSTraverseAdjustmentMethod.OpenTraverse;
      }
    }

    /// <summary>
    ///  Default adjustment settings
    /// </summary>
    public AdjustmentSettings DefaultAdjustmentSettings
    {
      get
      {
        // Unlike AdjustmentSettings, this returns the default object itself without creating a
        // writable clone.
        return Perspective.AdjustmentSettings.Default;
      }
    }

    /// <summary>
    ///   Gets a value indicating whether HasReducedMeasurementApplications.
    /// </summary>
    public bool HasReducedMeasurementApplications
    {
      get
      {
        if (!this.hasReducedMeasurementApplications.HasValue)
        {
          // Relies on InitTraverseApplication having filled projectInstrumentSetups. The as-cast
          // yields null for keys that are not TPS instrument setups, and OfType then drops those
          // keys.
          var instrumentSetups = from setup in this.projectInstrumentSetups
                                 select setup.Key as ITPSInstrumentSetup;
          // True if any setup has a sets-of-angles application or at least one measure-foresight
          // application. The value is cached and not reset when a later activation rebuilds the
          // setups.
          this.hasReducedMeasurementApplications = instrumentSetups.OfType<ITPSInstrumentSetup>().Any(instrumentSetup => instrumentSetup.SetsOfAnglesApplication != null || (instrumentSetup.MeasureForesightApplications != null && instrumentSetup.MeasureForesightApplications.Count > 0));
        }

        return this.hasReducedMeasurementApplications.Value;
      }
    }

    /// <summary>
    ///   Gets a value indicating whether  IsNewTraverse.
    /// </summary>
    public bool IsNewTraverse
    {
      get
      {
        // Decided only by whether the constructor received an application to edit.
        return this.traverseApplicationOriginal == null;
      }
    }

    /// <summary>
    ///   Gets or sets a value indicating whether IsReducedMeasurementApplicationUsed.
    /// </summary>
    public bool IsReducedMeasurementApplicationUsed
    {
      get
      {
        return this.isReducedMeasurementApplicationUsed;
      }

      set
      {
        this.isReducedMeasurementApplicationUsed = value;
        this.NotifyOfPropertyChange("IsReducedMeasurementApplicationUsed");
      }
    }

    /// <summary>
    ///   Gets ProjectInstrumentSetups.
    /// </summary>
    public Dictionary<ISetup, IEnumerable<IGrouping<IAbstractPoint, IMeasurement>>> ProjectInstrumentSetups
    {
      get
      {
        return this.projectInstrumentSetups;
      }
    }

    /// <summary>
    ///   Gets ProjectSettings.
    /// </summary>
    public ProjectSettings ProjectSettings
    {
      get
      {
        // A writable clone of the current project settings is created on first access, and later
        // reads return that same clone.
        return this.projectSettings ?? (this.projectSettings = Perspective.ProjectSettings.Current.CreateWritableClone());
      }
    }

    /// <summary>
    ///   Gets ProjectTPSSettings.
    /// </summary>
    public TPSSettings ProjectTPSSettings
    {
      get
      {
        // Unlike ProjectSettings, this caches the current TPS settings object itself rather than a
        // clone.
        return this.projectTPSSettings ?? (this.projectTPSSettings = Perspective.TPSSettings.Current);
      }
    }

    /// <summary>
    ///   Gets ProjectTraverseSetups.
    /// </summary>
    public IList<TPSTraverseSetup> ProjectTraverseSetups
    {
      get
      {
        return this.projectTraverseSetups;
      }

      private set
      {
        this.projectTraverseSetups = value;
      }
    }

    /// <summary>
    ///   Gets or sets TraverseTechnique.
    /// </summary>
    public string TraverseTechnique
    {
      get
      {
        return this.traverseTechnique;
      }

      set
      {
        if (value == this.traverseTechnique)
        {
          return;
        }

        this.traverseTechnique = value;
      }
    }

    /// <summary>
    ///   Gets or sets CalculateTraversePage.
    /// </summary>
    internal CalculateTraverseViewModel CalculateTraversePage
    {
      get
      {
        return this.calculateTraversePage;
      }

      private set
      {
        this.calculateTraversePage = value;
      }
    }

    /// <summary>
    ///   Gets or sets CurrentUnitAbbreviation.
    /// </summary>
    internal string CurrentUnitAbbreviation
    {
      get
      {
        return this.currentUnitAbbreviation;
      }

      private set
      {
        if (value == this.currentUnitAbbreviation)
        {
          return;
        }

        this.currentUnitAbbreviation = value;
      }
    }

    /// <summary>
    ///   Gets DocumentContext.
    /// </summary>
    internal IDocumentContext DocumentContext
    {
      get
      {
        return this.documentContext;
      }
    }

    /// <summary>
    ///   Gets or sets ExtractTraversePage.
    /// </summary>
    internal ExtractTraverseViewModel ExtractTraversePage
    {
      get
      {
        return this.extractTraversePage;
      }

      private set
      {
        this.extractTraversePage = value;
      }
    }

    /// <summary>
    ///   Gets or sets ObservationReviewPage.
    /// </summary>
    internal ObservationReviewViewModel ObservationReviewPage
    {
      get
      {
        return this.observationReviewPage;
      }

      private set
      {
        this.observationReviewPage = value;
      }
    }

    /// <summary>
    ///   Gets CurrentPerspective.
    /// </summary>
    internal ProjectPerspective Perspective
    {
      get
      {
        return this.perspective;
      }
    }

    /// <summary>
    ///   Gets or sets ProcessingParameterPage.
    /// </summary>
    internal ProcessingParameterViewModel ProcessingParameterPage
    {
      get
      {
        return this.processingParameterPage;
      }

      private set
      {
        this.processingParameterPage = value;
      }
    }

    /// <summary>
    ///   Gets or sets ReportDescription.
    /// </summary>
    internal ReportDescription ReportDescription
    {
      get
      {
        return this.reportDescription;
      }

      set
      {
        this.reportDescription = value;
      }
    }

    /// <summary>
    ///   Gets ReportDescriptions.
    /// </summary>
    internal List<ReportDescription> ReportDescriptions
    {
      get
      {
        return this.reportDescriptions;
      }
    }

    /// <summary>
    /// Gets or sets the result points.
    /// </summary>
    /// <value>
    /// The result points.
    /// </value>
    internal IList<IPosition> ResultPoints { get => this.resultPoints; set => this.resultPoints = value; }
    /// <summary>
    ///   Gets or sets ShowReport.
    /// </summary>
    internal bool ShowReport
    {
      get
      {
        return this.showReport;
      }

      set
      {
        this.showReport = value;
      }
    }

    /// <summary>
    ///   Gets or sets Traverse.
    /// </summary>
    internal Traverse Traverse
    {
      get
      {
        return this.traverse;
      }

      set
      {
        // Notifies the view, because pages assign a freshly built traverse here.
        this.traverse = value;
        this.NotifyOfPropertyChange(nameof(Traverse));
      }
    }

    /// <summary>
    ///   Gets or sets TraverseApplication.
    /// </summary>
    internal TPSTraverseApplication TraverseApplication
    {
      get
      {
        return this.traverseApplication;
      }

      private set
      {
        this.traverseApplication = value;
      }
    }

    /// <summary>
    ///   Gets or sets TraverseResultPage.
    /// </summary>
    internal TraverseResultViewModel TraverseResultPage
    {
      get
      {
        return this.traverseResultPage;
      }

      private set
      {
        this.traverseResultPage = value;
      }
    }

    /// <summary>
    /// Gets the view model context.
    /// </summary>
    internal DomainItemViewModelContext ViewModelContext
    {
      get
      {
        return this.viewModelContext;
      }
    }

    #endregion Properties

    #region Public Methods

    /// <summary>
    /// Initializes project specific stuff.
    /// </summary>
    public void Activate()
    {
      // init page defaults because we do not know when the pages are shown
      this.InitTraverseApplication();
    }

    /// <summary>
    ///   Contains the project instrument setup id.
    /// </summary>
    /// <param name="point">The point.</param>
    /// <returns> A value indicating whether ContainsProjectInstrumentSetupId.  &lt;c&gt;true&lt;/c&gt;, if...
    /// </returns>
    public bool ContainsProjectInstrumentSetupId(IAbstractPoint point)
    {
      // A null point is reported as not found rather than treated as an error.
      if (point == null)
      {
        return false;
      }

      // Requires Activate to have run, because the set is built there and is null before that.
      return this.projectInstrumentSetupIds.Contains(point.PointId);
    }

    /// <summary>
    /// Creates the reduced measurement by abstract point.
    /// </summary>
    /// <param name="instrumentSetup">The instrument setup.</param>
    /// <param name="abstractPoint">The abstract point.</param>
    /// <returns>ITPSReducedMeasurement.</returns>
    public ITPSReducedMeasurement CreateReducedMeasurementByAbstractPoint(ITPSInstrumentSetup instrumentSetup, IAbstractPoint abstractPoint)
    {
      if (abstractPoint == null)
      {
        throw new ArgumentNullException(nameof(abstractPoint));
      }

      // The lookup uses the dictionary's entity-id comparer, so a different object with the same
      // id as the setup also matches.
      if (this.projectInstrumentSetups.TryGetValue(instrumentSetup, out var group))
      {
        foreach (var item in group)
        {
          // Only the group whose target abstract point has the requested point id is reduced, and
          // the first matching group returns.
          if (!item.Key.PointId.Equals(abstractPoint.PointId))
          {
            continue;
          }

          // Each measurement is cloned when read-only so its Source can be reassigned to the given
          // setup. The whole list is then reduced into one measurement.
          return TPSReducedNumerics.ReduceMeasurements(item.Select(m =>
          {
            var temp = m.CloneIfReadOnly();
            temp.Source = instrumentSetup;
            return temp;
          }).ToList());
        }
      }

      // Null when the setup is unknown or has no measurements to that point.
      return null;
    }

    /// <summary>
    ///   Finish creating a traverse by save it.
    /// </summary>
    public override void Finish()
    {
      // The save runs before the base finish logic, so an exception from SaveTraverse prevents
      // base.Finish from running.
      SaveTraverse();
      base.Finish();
    }

    /// <summary>
    /// Gets the highest point.
    /// </summary>
    /// <param name="technicalPoint">The technical point.</param>
    /// <returns>ITechnicalPoint.</returns>
    /// <exception cref="ArgumentNullException">technicalPoint</exception>
    public ITechnicalPoint GetHighestPoint(ITechnicalPoint technicalPoint)
    {
      if (technicalPoint == null)
      {
        throw new ArgumentNullException(nameof(technicalPoint));
      }

      // Delegates to the abstract-point overload after the null check.
      return this.GetHighestPoint(technicalPoint.AbstractPoint);
    }

    /// <summary>
    /// Gets the highest point.
    /// </summary>
    /// <param name="abstractPoint">The abstract point.</param>
    /// <returns>ITechnicalPoint.</returns>
    /// <exception cref="ArgumentNullException">abstractPoint</exception>
    public ITechnicalPoint GetHighestPoint(IAbstractPoint abstractPoint)
    {
      if (abstractPoint == null)
      {
        throw new ArgumentNullException(nameof(abstractPoint));
      }

      // Looks up the library technical points cached for this abstract point and orders them by
      // PointRole, highest first. It returns the first point that passes IsValidHighestPoint, or
      // null if none does.
      return this.Perspective.QueryCache.AbstractPointToLibraryTechnicalPoints[abstractPoint].OrderByDescending(tp => tp.PointRole).FirstOrDefault(this.IsValidHighestPoint);
    }

    /// <summary>
    ///   Loads the information area.
    /// </summary>
    public void LoadInformationArea()
    {
      // Recreated when null so the cast below always has an instance to work on.
      if (this.InformationArea == null)
      {
        this.InformationArea = new WizardInformationAreaViewModel();
      }

      var informationArea = (WizardInformationAreaViewModel)this.InformationArea;

      // Existing entries are cleared so the area holds only the current details.
      if (informationArea.HasInformations == true)
      {
        informationArea.Clear();
      }

      var details = this.GetDetails();

      // ReSharper disable once InvertIf
      if (details != null)
      {
        // The details are copied into a dictionary, and ToDictionary throws if two keys are equal.
        informationArea.SetInformation(details.ToDictionary(keyValuePair => keyValuePair.Key, keyValuePair => keyValuePair.Value));
      }
    }

    /// <summary>
    ///   Saves the traverse.
    /// </summary>
    public void SaveTraverse()
    {
      // Station positions come from the ResultPoints override when set, otherwise from the
      // calculated Traverse. They are read by setup index, so the list needs an entry for every
      // traverse setup.
      var resultPoints = this.ResultPoints ?? this.Traverse.ResultPoints;

      // All changes below go onto a new clone of TraverseApplication, and that clone is what the
      // operation stores.
      var newTraverseApplication = this.TraverseApplication.Clone();

      if (this.IsNewTraverse)
      {
        // set creation date and time, if it's a new object
        newTraverseApplication.DateTime = DateTime.Now;
      }

      // NaN means "no scale factor", and every later use of this value checks IsNaN first.
      var scaleFactor = double.NaN;

      // For any adjustment method other than open traverse, the scale factor is taken from the
      // result stored in the application.
      if (newTraverseApplication.Parameter.AdjustmentMethod != TPSTraverseAdjustmentMethod.OpenTraverse)
      {
        scaleFactor = newTraverseApplication.Result.ScaleFactor;
      }
      else
      {
        // An open traverse takes its scale from the adjustment instead. Free usage gives the
        // adjusted correction, fixed usage gives the fixed correction converted with PPMToScale,
        // and any other usage leaves NaN. This path requires Traverse.AdjustmentResult to be set.
        var scaleFactorCorrectionUsage = this.Traverse.AdjustmentResult.Parameter.TerrestrialParameter.ScaleFactorCorrectionUsage;

        // use adjusted scale factor if it's a terrestrial adjustment with free scale factor option
        if (scaleFactorCorrectionUsage == ParameterUsage.Free)
        {
          // With a free scale parameter, the kernel's adjusted scale factor correction is used as
          // it stands.
          scaleFactor = this.Traverse.AdjustmentKernelResult.AdjustedScaleFactorCorrection;
        }
        else if (scaleFactorCorrectionUsage == ParameterUsage.Fixed)
        {
          scaleFactor = PPM.PPMToScale(this.Traverse.AdjustmentResult.Parameter.TerrestrialParameter.ScaleFactorCorrection);
        }

        // For an open traverse the apply-computed-scale flag is overwritten, and it is turned on
        // only when a scale factor was found above.
        newTraverseApplication.Parameter.ApplyComputedScale = !double.IsNaN(scaleFactor);
      }

      // use computed (adjusted) scale factors if "apply computed scale" is active
      if (newTraverseApplication.Parameter.ApplyComputedScale && !double.IsNaN(scaleFactor))
      {
        // The factor is multiplied into the existing applied scale rather than replacing it. For
        // example, 1.0002 already applied times a factor of 0.9999 gives about 1.0001.
        newTraverseApplication.AppliedHorizontalDistanceScale *= scaleFactor;
      }

      // Holders for the out parameters of ComputeAzimuthDistanceZenith; only the azimuth is used
      // afterwards.
      double distance = 0;
      double azimuth = 0;
      double zenith = 0;

      // Setups are walked in order, so index i matches resultPoints[i] and the previous station is
      // resultPoints[i - 1].
      for (int i = 0; i < newTraverseApplication.TraverseSetups.Count; i++)
      {
        var traverseSetup = newTraverseApplication.TraverseSetups[i];

        IAbstractPoint abstractPoint = traverseSetup.InstrumentSetup.AbstractPoint();

        var setupResult = traverseSetup.Result;
        // A setup without a result gets an empty one so that an adjusted point can be attached to
        // it.
        if (setupResult == null)
        {
          setupResult = new TPSTraverseSetupResult();
          traverseSetup.Result = setupResult;
        }

        // An existing adjusted point is reused and only its position is updated. Otherwise a new
        // point with role Adjusted is built from the station's abstract point and the data source
        // of the unsaved-clone application.
        ITechnicalPoint newStationTechnicalPoint = setupResult.AdjustedPoint;

        if (newStationTechnicalPoint == null)
        {
          newStationTechnicalPoint = new TechnicalPoint
          {
            Position = resultPoints[i],
            DataSource = this.TraverseApplication.DataSource(),
            PointRole = PointRole.Adjusted,
            AbstractPoint = abstractPoint
          };
        }
        else
        {
          newStationTechnicalPoint.Position = resultPoints[i];
        }

        // The timestamp is refreshed on every save, whether the point is new or reused.
        newStationTechnicalPoint.DateTime = DateTime.Now;
        setupResult.AdjustedPoint = newStationTechnicalPoint;

        // The station's current technical point is read before the setup is switched to the
        // adjusted point, so its data can still be recorded.
        var stationTechnicalPoint = traverseSetup.InstrumentSetup.TechnicalPoint;

        // This runs only when the station point does not already have the Adjusted role. That way
        // the recorded station position, source and orientation always come from a non-adjusted
        // point.
        if (stationTechnicalPoint != null && stationTechnicalPoint.PointRole != PointRole.Adjusted)
        {
          traverseSetup.StationPosition = stationTechnicalPoint.Position;
          traverseSetup.StationSource = stationTechnicalPoint;
          traverseSetup.StationOrientationAzimuthSource = ((ITPSInstrumentSetup)traverseSetup.InstrumentSetup).OrientationAzimuthSource;
          traverseSetup.StationOrientationAzimuth = traverseSetup.InstrumentSetup.OrientationAzimuth;
        }

        var tSetup = (ITPSInstrumentSetup)traverseSetup.InstrumentSetup;
        // From here on, the instrument setup references the adjusted station point.
        tSetup.TechnicalPoint = newStationTechnicalPoint;

        // Orientation is recomputed only when there is a backsight measurement carrying a
        // horizontal angle.
        if (traverseSetup.Backsight != null && ((ITPSMeasurement)traverseSetup.Backsight).HasHorizontalAngle())
        {
          var stationPosition = resultPoints[i];
          IPosition backsightPosition;

          // After the first setup, the backsight position is the previous adjusted station. For
          // the first setup it is the last result point when the loop is closed on its
          // constraints. Otherwise it is the start target's local grid position, or null when that
          // point has no XY.
          if (i != 0)
          {
            backsightPosition = resultPoints[i - 1];
          }
          else
          {
            IPosition startTargetPosition = null;
            var startTargetPoint = this.ExtractTraversePage.StartTargetPoint;

            if (startTargetPoint != null && startTargetPoint.HasXY())
            {
              startTargetPosition = TraverseValidation.GetLocalGridPosition(this.DocumentContext, startTargetPoint);
            }

            backsightPosition = this.traverse.IsClosedLoopOnConstrains ? resultPoints.Last() : startTargetPosition;
          }

          // Orientation is the azimuth from the station to the backsight minus the measured
          // horizontal angle; for example, an azimuth of 100 with a horizontal angle of 30 gives
          // 70. If either position is null or the computation returns false, the orientation is
          // left unchanged.
          if (backsightPosition != null
              && stationPosition != null
              && Geomatics.Math.Numerics.ComputeAzimuthDistanceZenith(stationPosition, backsightPosition, out distance, out azimuth, out zenith))
          {
            var horizontalAngle = ((ITPSMeasurement)traverseSetup.Backsight).HorizontalAngle;
            TPSInstrumentSetupExtensions.Update(tSetup, OrientationAzimuthSource.DirectlyFromTraverse, Angle.Subtract(azimuth, horizontalAngle));
          }
        }

        // The per-setup scale is multiplied only when creating a traverse. When editing, only the
        // application-level scale above changes.
        if (this.IsNewTraverse && newTraverseApplication.Parameter.ApplyComputedScale && !double.IsNaN(scaleFactor))
        {
          tSetup.AppliedHorizontalDistanceScale *= scaleFactor;
        }
      }

      Operation op;

      // Four outcomes: modify when editing and create when new. Each uses the adjustment-aware
      // operation only when both the adjustment result and the kernel result exist, and otherwise
      // uses the factory's generic operation.
      if (!this.IsNewTraverse)
      {
        if (this.Traverse.AdjustmentResult != null && this.Traverse.AdjustmentKernelResult != null)
        {
          op = new ModifyTPSTraverseApplicationAdjustmentOperation(
            traverseApplicationOriginal,
            newTraverseApplication,
            this.Traverse.AdjustmentResult,
            this.Traverse.AdjustmentKernelResult);
        }
        else
        {
          // The generic modify operation replaces the original application with the new clone.
          op = (Operation)Operation.Factory.NewModifyOperation(traverseApplicationOriginal, newTraverseApplication);
        }
      }
      else
      {
        if (this.Traverse.AdjustmentResult != null && this.Traverse.AdjustmentKernelResult != null)
        {
          op = new CreateTPSTraverseApplicationOperation(newTraverseApplication, this.Traverse.AdjustmentResult, this.Traverse.AdjustmentKernelResult);
        }
        else
        {
          op = (Operation)Operation.Factory.NewCreateOperation(newTraverseApplication);
        }
      }

      ((IOperationHistory)this.Perspective.Catalog.History).Do(
        op,
        executedOperation =>
        {
          // Runs after the operation executes. The report opens on the UI thread only when
          // ShowReport is set and a ReportDescription has been chosen, either in InitializeReport
          // or through the property.
          if (this.ShowReport && (this.ReportDescription != null))
          {
            Execute.OnUIThreadAsync(() => this.OpenReport(newTraverseApplication, this.ReportDescription));
          }
        },
        OperationNotificationOptions.Always);
    }

    /// <summary>
    ///   Sets the button visibility.
    /// </summary>
    /// <param name="isVisible">
    ///   The is visible.
    /// </param>
    public void SetCalculateTraversePageVisibility(bool isVisible)
    {
      // Requires the pages to exist; the constructor creates them.
      this.CalculateTraversePage.IsPageVisible = isVisible;
    }

    /// <summary>Determines whether [traverse identifier exists] [the specified identifier].</summary>
    /// <param name="id">The identifier.</param>
    /// <returns>
    ///   <c>true</c> if [traverse identifier exists] [the specified identifier]; otherwise, <c>false</c>.
    /// </returns>
    public bool TraverseIdExists(string id)
    {
      // Exact string match against the ids gathered by InitTraverseApplication, so Activate must
      // have run first.
      return this.existingTraverseNames.Contains(id);
    }

    #endregion Public Methods

    #region Methods

    /// <summary>
    ///   The create traverse.
    /// </summary>
    /// <returns>
    ///   The <see cref="Traverse" />.
    /// </returns>
    internal Traverse CreateTraverse()
    {
      // Set to true only when every condition in the check below holds.
      var isClosedOnBacksight = false;

      // A missing parameter is created from the project TPS settings before the traverse is built.
      if (this.TraverseApplication.Parameter == null)
      {
        this.TraverseApplication.Parameter = TPSSettings.CreateTraverseParameter(this.projectTPSSettings);
      }

      // At least two setups are required; a null list, zero setups or one setup throws
      // ArgumentException.
      if (this.TraverseApplication.TraverseSetups == null || this.TraverseApplication.TraverseSetups.Count <= 1)
      {
        throw new ArgumentException(Resources.Exception_Debug_TraverseWizardViewModel_CreateTraverse_NoPointSelected);
      }

      // Start, end and constraint positions come from the points chosen on the extract page,
      // converted to local grid positions.
      this.GetTraverseConstrains(this.TraverseApplication, out var startPosition, out var endPosition, out var startConstraintPosition, out var endConstraintPosition);

      // A traverse counts as closed on its backsight when it is closed, the end target is the
      // start point, and the start target is the end point. Both start and end must also be
      // control points or points picked by the user. For example, start A with target B and end B
      // with target A qualifies.
      if (TPSTraverseNumerics.IsTraverseClosed(this.TraverseApplication)
          && this.ExtractTraversePage.EndTargetAbstractPoint != null
          && this.ExtractTraversePage.StartPointId.Equals(this.ExtractTraversePage.EndTargetAbstractPoint.PointId)
          && this.ExtractTraversePage.StartTargetAbstractPoint != null
          && this.ExtractTraversePage.EndPointId.Equals(this.ExtractTraversePage.StartTargetAbstractPoint.PointId)
          && (this.ExtractTraversePage.StartPointRole.IsControl() || this.ExtractTraversePage.IsStartPointUserSelected)
          && (this.ExtractTraversePage.EndPointRole.IsControl() || this.ExtractTraversePage.IsEndPointUserSelected))
      {
        isClosedOnBacksight = true;
      }

      // The traverse is always built with both angle balancing and height balancing turned on.
      var traverse = new Traverse(this.transformationSetProvider, this.TraverseApplication, startPosition, endPosition, startConstraintPosition, endConstraintPosition)
      {
        UseAngleBalanceMethod = true,
        UseHeightBalanceMethod = true,
        IsClosedLoopOnConstrains = isClosedOnBacksight
      };
      return traverse;
    }

    /// <summary>
    ///   Gets the traverse constrains.
    /// </summary>
    /// <param name="tpsTraverseApplication">
    ///   The tps traverse application.
    /// </param>
    /// <param name="startPosition">
    ///   The start position.
    /// </param>
    /// <param name="endPosition">
    ///   The end position.
    /// </param>
    /// <param name="startConstraintPosition">
    ///   The start constraint position.
    /// </param>
    /// <param name="endConstraintPosition">
    ///   The end constraint position.
    /// </param>
    internal void GetTraverseConstrains(ITPSTraverseApplication tpsTraverseApplication, out IPosition startPosition, out IPosition endPosition, out IPosition startConstraintPosition, out IPosition endConstraintPosition)
    {
      // All outputs start as null, and a point that is missing or lacks XY leaves its position
      // null.
      startPosition = null;
      endPosition = null;
      startConstraintPosition = null;
      endConstraintPosition = null;

      var startPoint = this.ExtractTraversePage.StartPoint;
      if (startPoint != null && startPoint.HasXY())
      {
        // Each position is the local grid position returned by TraverseValidation, not the point's
        // stored coordinates.
        startPosition = (IPosition)TraverseValidation.GetLocalGridPosition(this.DocumentContext, startPoint);
      }

      var endPoint = this.ExtractTraversePage.EndPoint;
      if (endPoint != null && endPoint.HasXY())
      {
        endPosition = (IPosition)TraverseValidation.GetLocalGridPosition(this.DocumentContext, endPoint);
      }

      var startConstraintPoint = this.ExtractTraversePage.StartTargetPoint;
      if (startConstraintPoint != null && startConstraintPoint.HasXY())
      {
        startConstraintPosition = (IPosition)TraverseValidation.GetLocalGridPosition(this.DocumentContext, startConstraintPoint);
      }

      var endConstraintPoint = this.ExtractTraversePage.EndTargetPoint;
      if (endConstraintPoint != null && endConstraintPoint.HasXY())
      {
        endConstraintPosition = (IPosition)TraverseValidation.GetLocalGridPosition(this.DocumentContext, endConstraintPoint);
      }

      // With the scale-correction method applied to distance, a closing point set on the
      // processing parameter page replaces the end constraint from the extract page. That closing
      // point needs XYZ, while the other points need only XY.
      if ((tpsTraverseApplication.Parameter.CalculationMethod == TPSTraverseCalculationMethod.ScaleCorrectionCalculationMethodEnabledApplyToDistance)
          && this.ProcessingParameterPage.ClosingPoint != null
          && this.ProcessingParameterPage.ClosingPoint.HasXYZ())
      {
        endConstraintPosition = (IPosition)TraverseValidation.GetLocalGridPosition(this.DocumentContext, this.ProcessingParameterPage.ClosingPoint);
      }
    }

    /// <summary>
    /// Initializes the report.
    /// </summary>
    /// <param name="reportCategory">The report category.</param>
    /// <param name="showReport">if set to <c>true</c> [show report].</param>
    internal void InitializeReport(string reportCategory, bool showReport = true)
    {
      // Stored even when no descriptions exist for the category.
      this.ShowReport = showReport;

      // The out argument writes straight into the field behind ReportDescriptions. On failure the
      // method returns early and ReportDescription keeps its previous value.
      if (!ReportDirectory.Instance.TryGetReportDescriptions(reportCategory, out this.reportDescriptions))
      {
        return;
      }

      // Defaults to the first description, or null when the list is empty.
      ReportDescription = this.reportDescriptions.FirstOrDefault();
    }

    #endregion Methods

    #region Implemented Interfaces

    #region IEnumerable

    /// <summary>
    /// Gets the pages.
    /// </summary>
    /// <returns>IEnumerable.</returns>
    protected override IEnumerable<WizardPageViewModelBase> GetPages()
    {
      // Information: The order is essential
      yield return this.ExtractTraversePage;
      yield return this.ObservationReviewPage;
      yield return this.ProcessingParameterPage;
      // The calculation page stays in the sequence even for an open traverse;
      // CurrentAdjustmentMethod only toggles its IsPageVisible.
      yield return this.CalculateTraversePage;
      yield return this.TraverseResultPage;
    }
    #endregion IEnumerable

    /// <summary>
    ///   Called when the associated view is activated.
    /// </summary>
    protected override void OnActivate()
    {
      // Reloads project data on every activation before the base activation runs. For a new
      // traverse, this also replaces TraverseApplication with a fresh instance each time.
      this.Activate();
      base.OnActivate();
    }

    #endregion Implemented Interfaces

    #region Statics
    /// <summary>
    /// Gets the is reduced measurement application use state.
    /// </summary>
    /// <param name="traverse">The traverse.</param>
    /// <returns>System.Boolean.</returns>
    private static bool GetIsReducedMeasurementApplicationUseState(object traverse)
    {
      // The argument is typed object and cast here, so a non-null argument of another type throws
      // InvalidCastException.
      var traverseSetups = traverse != null ? ((ITPSTraverseApplication)traverse).TraverseSetups : null;

      // Without setups there is nothing that could come from a reduced application.
      if (traverseSetups == null || traverseSetups.Count <= 0)
      {
        return false;
      }

      foreach (var iTpsTraverseSetup in traverseSetups)
      {
        var setup = iTpsTraverseSetup;
        var instrumentSetup = (ITPSInstrumentSetup)setup.InstrumentSetup;
        var backsight = (ITPSMeasurement)setup.Backsight;
        var foresight = setup.Foresight;

        // Setups lacking an instrument setup, a backsight or a foresight are skipped.
        if (instrumentSetup == null || backsight == null || foresight == null)
        {
          continue;
        }

        // First check is the sets-of-angles application. A backsight or foresight counts when it
        // is identical to the reduced measurement of the active target with the same target point
        // id.
        var sets = instrumentSetup.SetsOfAnglesApplication;
        if (sets != null)
        {
          // SingleOrDefault throws if more than one active reduced target shares that point id.
          var backsightTarget = sets.Targets.SingleOrDefault(t => t.IsActive && t.Reduced != null && t.Reduced.TargetPointId().Equals(backsight.TargetPointId()));
          if (backsightTarget != null && backsight.IsIdentical(backsightTarget.Reduced))
          {
            return true;
          }

          var foresightTarget = sets.Targets.SingleOrDefault(t => t.IsActive && t.Reduced != null && t.Reduced.TargetPointId().Equals(foresight.TargetPointId()));
          if (foresightTarget != null && foresight.IsIdentical(foresightTarget.Reduced))
          {
            return true;
          }
        }

        // Second check is the measure-foresight applications, visited newest first by DateTime.
        if (instrumentSetup.MeasureForesightApplications == null)
        {
          continue;
        }

        foreach (var measureForesightApplication in instrumentSetup.MeasureForesightApplications.OrderByDescending(mfa => mfa.DateTime))
        {
          if (measureForesightApplication.Backsight.Reduced == null)
          {
            continue;
          }

          // Only applications whose reduced backsight targets the same point as the traverse
          // backsight are considered. Here only the foresight is compared for identity, not the
          // backsight.
          if (!string.Equals(backsight.TargetPointId(), measureForesightApplication.Backsight.Reduced.TargetPointId()))
          {
            continue;
          }

          var measuredForesightTarget = measureForesightApplication.Foresights.SingleOrDefault(t => t.IsActive && t.Reduced != null && t.Reduced.TargetPointId().Equals(foresight.TargetPointId()));

          if (measuredForesightTarget != null && foresight.IsIdentical(measuredForesightTarget.Reduced))
          {
            return true;
          }
        }
      }

      // Reached only when no setup matched a reduced measurement in either check.
      return false;
    }
    #endregion Statics

    #region Methods

    /// <summary>
    /// Gets the details.
    /// </summary>
    /// <returns>A collection of <see cref="KeyValuePair{TKey,TValue}"/></returns>
    private IEnumerable<KeyValuePair<string, object>> GetDetails()
    {
      // Three entries for the information area: the traverse id, the technique (which may be
      // null), and the Name of an EnumValue wrapping the current adjustment method.
      var result = new List<KeyValuePair<string, object>>
      {
        new KeyValuePair<string, object>(Resources.WizardInformationBase_Traverse_TraverseID, this.TraverseApplication.TraverseId),
        new KeyValuePair<string, object>(Resources.WizardInformationBase_Traverse_TraverseTechnique, this.TraverseTechnique),
        new KeyValuePair<string, object>(Resources.WizardInformationBase_Traverse_AdjustmentMethod, new EnumValue(this.currentAdjustmentMethod).Name)
      };
      return result;
    }

    /// <summary>
    /// Initializes the empty pages.
    /// </summary>
    private void InitializeEmptyPages()
    {
      // Each page constructor is given this wizard instance.
      this.ExtractTraversePage = new ExtractTraverseViewModel(this);
      this.ObservationReviewPage = new ObservationReviewViewModel(this);
      this.ProcessingParameterPage = new ProcessingParameterViewModel(this);
      this.CalculateTraversePage = new CalculateTraverseViewModel(this);
      this.TraverseResultPage = new TraverseResultViewModel(this);
    }

    /// <summary>
    /// Initializes the traverse application.
    /// </summary>
    private void InitTraverseApplication()
    {
      // For a new traverse, each call creates a fresh application with parameters from the project
      // TPS settings and an empty result, discarding any earlier one.
      if (this.IsNewTraverse)
      {
        this.TraverseApplication = new TPSTraverseApplication { Parameter = TPSSettings.CreateTraverseParameter(this.ProjectTPSSettings), Result = new TPSTraverseResult() };
      }

      var queryCache = this.Perspective.QueryCache;
      // Deferred query that is enumerated twice below, once for the ids and once for the setups.
      var traverses = from ta in queryCache.TPSTraverseApplications
                      orderby ta.DateTime descending
                      select ta;
      // Null entries are skipped when collecting the ids.
      this.existingTraverseNames = new HashSet<string>(from ta in traverses
                                                       where ta != null
                                                       select (string)ta.TraverseId);
      // Flattens the setups of all traverses. The typed range variable casts each element to
      // TPSTraverseSetup, and duplicates are removed with IdentityComparer.
      this.ProjectTraverseSetups = traverses.SelectMany(tpsTraverseApplication => from TPSTraverseSetup tpsTraverseSetup in
                                                                                    tpsTraverseApplication.TraverseSetups
                                                                                  select tpsTraverseSetup)
        .Distinct(new IdentityComparer<TPSTraverseSetup>()).ToList();

      // Rebuilt from scratch on every call, with keys compared by entity id.
      this.projectInstrumentSetups = new Dictionary<ISetup, IEnumerable<IGrouping<IAbstractPoint, IMeasurement>>>(EntityIdComparer<ISetup>.Instance);
      this.projectInstrumentSetupIds = new StringIdSet();

      // Filters and creates a dictionary of instrument setups, where all associated TPS measurements are grouped by abstract points.
      // GroupBy: instrument-setup-as-key; TPSMeasurements compose value but are grouped by abstract point.
      // !!! Pick TPS measurements only, due to references to hiddenPoints and therefore groupBy will not work for sets or reduced measurements.
      var instrumentSetups = queryCache.TPSMeasurements
          .Where(tpsMeasurement => tpsMeasurement.Source != null && (tpsMeasurement as TPSReducedMeasurement) == null)
          .OrderBy(tpsMeasurement => tpsMeasurement.Source?.TechnicalPoint?.AbstractPoint?.PointId)
          .GroupBy(tpsMeasurement => tpsMeasurement.Source, EntityIdComparer<ISetup>.Instance)
          .OrderBy(instrumentSetup => instrumentSetup.Key.DateTime);

      foreach (var instrumentSetup in instrumentSetups)
      {
        // The inner grouping by target abstract point uses entity-id comparison and is deferred,
        // so it is evaluated each time the dictionary value is enumerated. A key that is already
        // present is skipped, so its point id is not added a second time.
        if (!Alrinor.Sprout.Extensions.DictionaryExtensions.TryAdd(this.projectInstrumentSetups, instrumentSetup.Key, instrumentSetup.GroupBy(tpsm => ((ISetup)tpsm.Target).TechnicalPoint.AbstractPoint, EntityIdComparer<IAbstractPoint>.Instance)))
        {
          continue;
        }

        this.projectInstrumentSetupIds.Add(instrumentSetup.Key.PointId());
      }

      // A new traverse stops here, because the remaining steps load state from a saved
      // application.
      if (this.IsNewTraverse)
      {
        return;
      }

      this.IsReducedMeasurementApplicationUsed = GetIsReducedMeasurementApplicationUseState(TraverseApplication);

      if (this.TraverseApplication.AdjustedResult == null)
      {
        return;
      }

      // Finds the project adjustment result whose Id equals the application's
      // AdjustedResult.Result. SingleOrDefault throws if more than one result matches.
      var result = queryCache.AdjustmentResults.SingleOrDefault(this.IsTraverseAdjustmentResult);
      if (result == null)
      {
        return;
      }

      // The settings are rebuilt from the stored adjustment's parameters, replacing the writable
      // clone and notifying the view.
      this.AdjustmentSettings = new AdjustmentSettings(result.Parameter);

      // If Traverse has not been assigned yet, the stored result is not attached to it.
      if (this.Traverse == null)
      {
        return;
      }

      this.Traverse.AdjustmentResult = result;

      // The kernel result is read inside a read unit of work that is disposed right afterwards. If
      // it is not found, Traverse keeps its previous kernel result.
      using (var unitOfWork = ((ICatalogOperationUnitProvider)this.DocumentContext.Catalog).BeginRead())
      {
        if (result.TryGetResult<AdjustmentKernelResult>(unitOfWork, out var kernelResult))
        {
          this.Traverse.AdjustmentKernelResult = kernelResult;
        }
      }
    }

    /// <summary>
    /// Opens the report.
    /// </summary>
    /// <param name="application">The application.</param>
    /// <param name="reportDescription">The report description.</param>
    private void OpenReport(ITPSTraverseApplication application, ReportDescription reportDescription)
    {
      // Builds report command parameters for this single application with the chosen report's
      // name.
      var commandParameter = Alrinor.Sprout.Windows.Components.ContextMenu.CommandParametersFactory.NewApplicationsReportCommandParameter(this.DocumentContext, reportDescription.Name, new[] { application });

      // The command is looked up by name. A null command, or one that cannot execute with these
      // parameters, is silently skipped.
      var command = ApplicationCommand.Create("OpenTPSTraverseApplicationReport", true);

      if (command == null)
      {
        return;
      }

      if (!command.CanExecute(commandParameter))
      {
        return;
      }

      command.Execute(commandParameter);
    }

    /// <summary>
    /// Determines whether the specified point can be used as highest point.
    /// </summary>
    /// <param name="point">The point.</param>
    /// <returns>
    ///   <c>true</c> if the point has raw data, a position and a local grid position; otherwise, <c>false</c>.
    /// </returns>
    private bool IsValidHighestPoint(TechnicalPoint point)
    {
      // The point must still have its raw data, have XY, and have a local grid position in this
      // perspective.
      return !point.IsRawDataDeleted() && point.HasXY() && ExtendedTechnicalPoint.HasLocalGridPosition(point, this.Perspective);
    }

    /// <summary>
    /// Determines whether the specified adjustment result belongs to the traverse.
    /// </summary>
    /// <param name="ar">The adjustment result.</param>
    /// <returns>
    ///   <c>true</c> if the adjustment result belongs to the traverse; otherwise, <c>false</c>.
    /// </returns>
    private bool IsTraverseAdjustmentResult(AdjustmentResult ar)
    {
      // The ?. operator passes null as the argument when the application has no adjusted result.
      return ar.Id.Equals(this.TraverseApplication.AdjustedResult?.Result);
    }
    #endregion Methods
  }
}

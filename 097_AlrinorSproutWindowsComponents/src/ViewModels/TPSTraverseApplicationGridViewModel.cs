namespace Alrinor.Sprout.Windows.Components.ViewModels
{
  using System;
  using System.ComponentModel;
  using System.Globalization;

  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Adjustment;
  using Alrinor.Sprout.Dom.Tps.Applications;
  using Alrinor.Sprout.Math;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Windows.Components.Contracts;
  using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
  using Alrinor.Sprout.Windows.Components.Properties;
  using Alrinor.Sprout.Workspace;

  /// <summary>
  /// Grid row for one traverse application: all displayed values are snapshotted into fields by
  /// SetTraverseApplication, so they reflect the domain object only as of the last replacement, not
  /// later edits to it.
  /// </summary>
  public sealed class TPSTraverseApplicationGridViewModel : DomainItemViewModel, IWizardItem
  {
    private FastLazy<string> adjustmentMethodText;
    private FastLazy<string> angleBalanceMethodText;
    private double angularMisclosure;
    private double appliedHorizontalDistanceScale;
    private double crossError;
    private DateTime dateTime;
    private string description;
    private double directionOfError;
    private double eastError;
    private FastLazy<string> heightBalanceMethodText;
    private double heightError;
    private double lengthError;
    private double lengthOfError;
    private double northError;
    private string operatorText;
    private double scaleFactor;
    private double totalDistance;
    private TPSTraverseApplication tpsTraverseApplication;
    private int traverseSetupsCount;

    private FastLazy<string> dimension;
    private FastLazy<string> type;
    private FastLazy<string> levelOfConfidence1DDisplayName;
    private FastLazy<string> levelOfConfidence2DDisplayName;

    private bool canOpenWizard;

    public TPSTraverseApplicationGridViewModel(DomainItemViewModelContext context, TPSTraverseApplication tpsTraverseApplication)
      : base(context, tpsTraverseApplication)
    {
      this.SetTraverseApplication(tpsTraverseApplication);
    }

    /// <summary>
    /// Gets the accuracy of the traverse in 1D.
    /// </summary>
    public string Accuracy1D
    {
      get
      {
        // NaN or a near-zero accuracy shows a dash instead of a ratio, which also avoids dividing
        // by zero.
        if (this.tpsTraverseApplication?.Result == null
            || double.IsNaN(this.tpsTraverseApplication.Result.Accuracy1D)
            || this.tpsTraverseApplication.Result.Accuracy1D.AlmostZero())
        {
          return Resources.Dash;
        }

        // Shown as the reciprocal of the accuracy, rounded to a whole number. For example, an
        // accuracy of 0.0002 gives 5000 in the scale template.
        return string.Format(
            CultureInfo.CurrentUICulture,
            Resources.ScaleTemplate,
            Math.Round(1 / this.tpsTraverseApplication.Result.Accuracy1D));
      }
    }

    /// <summary>
    /// Gets the accuracy of the traverse in 2D.
    /// </summary>
    public string Accuracy2D
    {
      get
      {
        // Same rule as Accuracy1D: NaN or a near-zero value shows a dash.
        if (this.tpsTraverseApplication?.Result == null
            || double.IsNaN(this.tpsTraverseApplication.Result.Accuracy2D) ||
            this.tpsTraverseApplication.Result.Accuracy2D.AlmostZero())
        {
          return Resources.Dash;
        }

        // Reciprocal rounded to a whole number. For example, 0.00025 gives 4000.
        return string.Format(
            CultureInfo.CurrentUICulture,
            Resources.ScaleTemplate,
            Math.Round(1 / this.tpsTraverseApplication.Result.Accuracy2D));
      }
    }

    /// <summary>
    /// Gets the adjustment method of the traverse.
    /// </summary>
    public TPSTraverseAdjustmentMethod AdjustmentMethod =>
        this.tpsTraverseApplication?.Parameter?.AdjustmentMethod ?? default(TPSTraverseAdjustmentMethod);

    /// <summary>
    /// Gets the translated adjustment method of the traverse.
    /// </summary>
    public string AdjustmentMethodText => this.adjustmentMethodText.Value;

    /// <summary>
    /// Gets the angle balance method of the traverse.
    /// </summary>
    public TPSTraverseBalanceMethod AngleBalanceMethod =>
        this.tpsTraverseApplication?.Parameter?.AngleBalanceMethod ?? default(TPSTraverseBalanceMethod);

    /// <summary>
    /// Gets the translated angle balance method of the traverse.
    /// </summary>
    public string AngleBalanceMethodText => this.angleBalanceMethodText.Value;

    /// <summary>
    /// Gets the angular misclosure of the traverse.
    /// </summary>
    public double AngularMisclosure => this.angularMisclosure;

    /// <summary>
    /// Gets the applied horizontal distance scale of the traverse.
    /// </summary>
    public double AppliedHorizontalDistanceScale => this.appliedHorizontalDistanceScale;

    /// <summary>
    /// Gets a value indicating whether the traverse has a distance scale.
    /// </summary>
    public bool ApplyScale => this.tpsTraverseApplication?.Parameter?.ApplyComputedScale ?? false;

    /// <summary>
    /// Gets or sets a value indicating whether the traverse can open wizard (triggered by double click in the data grid).
    /// </summary>
    public bool CanOpenWizard
    {
      get { return this.canOpenWizard; }
      set { this.canOpenWizard = value; }
    }

    /// <summary>
    /// Gets the cross error of the traverse.
    /// </summary>
    public double CrossError => this.crossError;

    /// <summary>
    /// Gets the last result date of the traverse.
    /// </summary>
    public override DateTime DateTime => this.dateTime;

    /// <summary>
    /// Gets the description for the element.
    /// </summary>
    public string Description => this.description;

    /// <summary>
    /// Gets the direction of error of the traverse.
    /// </summary>
    public double DirectionOfError => this.directionOfError;

    /// <summary>
    /// Gets the east error of the traverse.
    /// </summary>
    public double EastError => this.eastError;

    /// <summary>
    /// Gets the height balance method of the traverse.
    /// </summary>
    public TPSTraverseBalanceMethod HeightBalanceMethod =>
        this.tpsTraverseApplication?.Parameter?.HeightBalanceMethod ?? default(TPSTraverseBalanceMethod);

    /// <summary>
    /// Gets the translated height balance method of the traverse.
    /// </summary>
    public string HeightBalanceMethodText => this.heightBalanceMethodText.Value;

    /// <summary>
    /// Gets the height error of the traverse.
    /// </summary>
    public double HeightError => this.heightError;

    /// <summary>
    /// Gets the length error of the traverse.
    /// </summary>
    public double LengthError => this.lengthError;

    /// <summary>
    /// Gets the length of error of the traverse.
    /// </summary>
    public double LengthOfError => this.lengthOfError;

    /// <summary>
    /// Gets the north error of the traverse.
    /// </summary>
    public double NorthError => this.northError;

    /// <summary>
    /// Gets the operator for the element.
    /// </summary>
    public string OperatorText => this.operatorText;

    /// <summary>
    /// Gets the scale factor of the traverse.
    /// </summary>
    public double ScaleFactor => this.scaleFactor;

    /// <summary>
    /// Gets the total distance of the traverse.
    /// </summary>
    public double TotalDistance => this.totalDistance;

    /// <summary>
    /// Gets the traverse setups count.
    /// </summary>
    public int TraverseSetupsCount => this.traverseSetupsCount;

    /// <summary>
    /// Gets the degree of freedom of the adjustment.
    /// </summary>
    public long DegreeOfFreedom { get; private set; }

    /// <summary>
    /// Gets the adjustment dimension of the element.
    /// </summary>
    public string Dimension => this.dimension.Value;

    /// <summary>
    /// Gets the F-Test value of the element.
    /// </summary>
    public double FTest { get; private set; }

    /// <summary>
    /// Gets the F-Test limit of the element.
    /// </summary>
    public double FTestLimit { get; private set; }

    /// <summary>
    /// Gets the level of confidence (1D) of the element.
    /// </summary>
    public string LevelOfConfidence1DDisplayName => this.levelOfConfidence1DDisplayName.Value;

    /// <summary>
    /// Gets the level of confidence (2D) of the element.
    /// </summary>
    public string LevelOfConfidence2DDisplayName => this.levelOfConfidence2DDisplayName.Value;

    /// <summary>
    /// Gets the type of the element.
    /// </summary>
    public string Type => this.type.Value;

    /// <summary>
    /// Opens the visualization wizard (triggered by double click in the data grid).
    /// </summary>
    public void OpenWizard()
    {
      // Create may return null, for example when the command is unavailable, and in that case
      // nothing happens.
      var editConfigurationCommand = ApplicationCommand.Create("OpenTraverseWizard", false);
      // The wizard receives a single-element array that wraps only this row's traverse.
      editConfigurationCommand?.Execute(new TPSTraverseApplicationParameters(this.Context.DocumentContext, new[] { ObjectProvider<TPSTraverseApplication>.TryCreate(this.tpsTraverseApplication) }));
    }

    /// <summary>
    /// Replaces the traverse application.
    /// </summary>
    /// <param name="newTpsTraverseApplication">The newly surveyed tpsTraverseApplication.</param>
    public void ReplaceTraverseApplication(TPSTraverseApplication newTpsTraverseApplication)
    {
      // Representation is called on the argument before replacement, so a null traverse fails
      // here.
      this.ReplaceDomainObject(newTpsTraverseApplication, newTpsTraverseApplication.Representation());
    }

    /// <summary>
    /// Register callback on ReplaceDomainObject.
    /// Necessary for getting property changed updates of underlying TraverseApplication.
    /// </summary>
    /// <param name="oldObject">Old TraverseApplication domain object instance.</param>
    /// <param name="newObject">New TraverseApplication domain object instance.</param>
    protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
    {
      // Fields must be refreshed before the base call, because the base replacement may raise
      // change notifications that make bindings read the properties again.
      this.SetTraverseApplication((TPSTraverseApplication)newObject);
      base.OnReplaceDomainObject(oldObject, newObject);
    }

    private void Reset()
    {
      this.description = string.Empty;
      this.operatorText = string.Empty;
      // MinValue stands for "no date" until it is set again at the end of SetTraverseApplication.
      this.dateTime = DateTime.MinValue;
      this.adjustmentMethodText = FastLazy.Empty;
      this.angleBalanceMethodText = FastLazy.Empty;
      this.heightBalanceMethodText = FastLazy.Empty;
      // NaN marks a value that the current traverse's result did not provide, which keeps it
      // distinct from a real zero.
      this.scaleFactor = double.NaN;
      this.directionOfError = double.NaN;
      this.angularMisclosure = double.NaN;
      this.crossError = double.NaN;
      this.northError = double.NaN;
      this.eastError = double.NaN;
      this.heightError = double.NaN;
      this.lengthError = double.NaN;
      this.lengthOfError = double.NaN;
      this.appliedHorizontalDistanceScale = double.NaN;
      this.dimension = FastLazy.Empty;
      this.type = FastLazy.Empty;
      this.levelOfConfidence1DDisplayName = FastLazy.Empty;
      this.levelOfConfidence2DDisplayName = FastLazy.Empty;
      // Zero is used here because a long has no NaN, so zero serves as the "no statistics" value.
      this.DegreeOfFreedom = 0;
      this.FTest = double.NaN;
      this.FTestLimit = double.NaN;
    }

    private void SetTraverseApplication(TPSTraverseApplication traverseApplication)
    {
      // Reset first so values from a previous traverse never survive when the new one lacks a
      // Parameter, Result or adjustment result.
      this.Reset();

      this.tpsTraverseApplication = traverseApplication;

      this.description = traverseApplication.Description;
      this.operatorText = traverseApplication.Operator;
      this.totalDistance = traverseApplication.TotalDistance;
      // A null setups collection counts as zero setups.
      this.traverseSetupsCount = traverseApplication.TraverseSetups?.Count ?? 0;

      if (traverseApplication.Parameter != null)
      {
        this.adjustmentMethodText =
          EnumTranslationProvider.GetLazyTranslation(traverseApplication.Parameter.AdjustmentMethod);

        // Under least squares the angle and height balance texts stay empty, because balancing
        // settings are not shown for that method.
        if (traverseApplication.Parameter.AdjustmentMethod != TPSTraverseAdjustmentMethod.LeastSquares)
        {
          this.angleBalanceMethodText = new FastLazy<string>(() =>
          {
            // The lambda reads the current tpsTraverseApplication when first evaluated, not the
            // parameter captured at setup, so a GSI method shows an empty angle balance text.
            if (this.tpsTraverseApplication.Parameter.AdjustmentMethod == TPSTraverseAdjustmentMethod.GSI)
            {
              return string.Empty;
            }

            return EnumTranslationProvider.GetTranslation(this.tpsTraverseApplication.Parameter.AngleBalanceMethod);
          });
          this.heightBalanceMethodText =
            EnumTranslationProvider.GetLazyTranslation(traverseApplication.Parameter.HeightBalanceMethod);
        }
      }

      if (traverseApplication.Result != null)
      {
        this.scaleFactor = traverseApplication.Result.ScaleFactor;
        this.directionOfError = traverseApplication.Result.DirectionOfError;
        this.angularMisclosure = traverseApplication.Result.AngularMisclosure;
        this.crossError = traverseApplication.Result.CrossError;
        this.northError = traverseApplication.Result.NorthError;
        this.eastError = traverseApplication.Result.EastError;
        this.heightError = traverseApplication.Result.HeightError;
        this.lengthError = traverseApplication.Result.LengthError;
        this.lengthOfError = traverseApplication.Result.LengthOfError;
      }

      // Statistics come from the cached adjustment result found by its key; a null or empty key,
      // or a key not in the cache, leaves dimension, type, confidence levels, degree of freedom
      // and F-Test at their reset values.
      if (traverseApplication.AdjustedResult != null && !string.IsNullOrEmpty(traverseApplication.AdjustedResult.Result))
      {
        var result = this.Context.QueryCache.AdjustmentResults.Find(traverseApplication.AdjustedResult.Result);

        if (result != null)
        {
          if (result.Parameter != null)
          {
            this.dimension = EnumTranslationProvider.GetLazyTranslation(result.Parameter.DimensionKind);
            this.type = EnumTranslationProvider.GetLazyTranslation(result.Parameter.KnownStationStochasticsKind);
            this.levelOfConfidence1DDisplayName =
              EnumTranslationProvider.GetLazyTranslation(result.Parameter.LevelOfConfidence1D);
            this.levelOfConfidence2DDisplayName =
              EnumTranslationProvider.GetLazyTranslation(result.Parameter.LevelOfConfidence2D);
          }

          if (result.Statistics != null)
          {
            this.DegreeOfFreedom = result.Statistics.DegreeOfFreedom;
            this.FTest = result.Statistics.FTestValue;
            this.FTestLimit = result.Statistics.FTestLimit;
          }
        }
      }

      this.dateTime = traverseApplication.DateTime;

      // check if distance was scaled (i.e. scale, vertical balance...) 
      // and set the relative distance scale of the traverse for visualization purposes
      this.appliedHorizontalDistanceScale = (!traverseApplication.AppliedHorizontalDistanceScale.AlmostEqual(1) && this.AdjustmentMethod != TPSTraverseAdjustmentMethod.LeastSquares) 
        ? traverseApplication.AppliedHorizontalDistanceScale 
        : double.NaN;
    }
  }
}

namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications
{
  using Alrinor.Sprout.ComponentModel.ViewModels;
  using Alrinor.Sprout.Dom.Stakeout.Applications;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Windows;
  using System;
  using System.CodeDom.Compiler;
  using System.ComponentModel;

  /// <summary>
  /// The view model for <see cref="RoadCrownSurveyResult"/>
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [global::Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(Alrinor.Sprout.Dom.Stakeout.Applications.RoadCrownSurveyResultMetadata))]
  public class RoadCrownSurveyResultViewModel : global::Alrinor.Sprout.Dom.Windows.Stakeout.Applications.RoadSurveyResultViewModel, Alrinor.Sprout.Dom.Stakeout.Applications.IRoadCrownSurveyResult
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="RoadCrownSurveyResultViewModel" /> class.
    /// </summary>
    /// <param name="boxedObject">The boxed road crown survey result.</param>
    /// <exception cref="System.ArgumentNullException">boxedObject</exception>
    public RoadCrownSurveyResultViewModel(RoadCrownSurveyResult boxedObject) : this()
    {
      if (boxedObject == null)
      {
        throw new System.ArgumentNullException("boxedObject");
      }

      BoxedObject = boxedObject;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="RoadCrownSurveyResultViewModel" /> class.
    /// </summary>
    protected RoadCrownSurveyResultViewModel()
    {
      deltaHeightLeftStringline = double.NaN;

      deltaHeightRightStringline = double.NaN;

      deltaHeightMiddleStringline = double.NaN;

      deltaHeightLeftSurfaceGrade = double.NaN;

      deltaHeightRightSurfaceGrade = double.NaN;

      offsetLeftStringline = double.NaN;

      offsetRightStringline = double.NaN;

      offsetMiddleStringline = double.NaN;

      leftSurfaceGradeRatio = double.NaN;

      rightSurfaceGradeRatio = double.NaN;

      leftSurfaceGradeWidth = double.NaN;

      rightSurfaceGradeWidth = double.NaN;

      deltaHeightCrown = double.NaN;

      deltaHeightRight = double.NaN;

      deltaHeightLeft = double.NaN;

      activeSurfaceGradeViewModel = new Lazy<EnumViewModel>(CreateActiveSurfaceGradeViewModel);
    }

    /// <summary>
    /// Gets the view-model for a property of type <see cref="Alrinor.Sprout.Dom.Stakeout.Applications.SurfaceGradeKind"/>.
    /// </summary>
    public EnumViewModel ActiveSurfaceGradeViewModel
    {
      get { return activeSurfaceGradeViewModel.Value; }
    }

    /// <summary>
    /// Gets or sets the active surface grade (property <see cref="IRoadCrownSurveyResult.ActiveSurfaceGrade"/>).
    /// </summary>
    public Alrinor.Sprout.Dom.Stakeout.Applications.SurfaceGradeKind ActiveSurfaceGrade
    {
      get { return activeSurfaceGrade; }
      set
      {
        activeSurfaceGrade = value;

        this.RaisePropertyChangedEvent("ActiveSurfaceGrade");

        if (activeSurfaceGradeViewModel.IsValueCreated)
        {
          activeSurfaceGradeViewModel.Value.Value = activeSurfaceGrade;
        }
      }
    }

    /// <summary>
    /// Gets or sets the delta height of the left stringline (property <see cref="IRoadSurveyResult.DeltaHeightLeftStringline"/>).
    /// </summary>
    public double DeltaHeightLeftStringline
    {
      get { return deltaHeightLeftStringline; }
      set
      {
        if (value.Equals(deltaHeightLeftStringline))
        {
          return;
        }

        deltaHeightLeftStringline = value;

        this.RaisePropertyChangedEvent("DeltaHeightLeftStringline");
      }
    }

    /// <summary>
    /// Gets or sets the delta height of the right stringline (property <see cref="IRoadSurveyResult.DeltaHeightRightStringline"/>).
    /// </summary>
    public double DeltaHeightRightStringline
    {
      get { return deltaHeightRightStringline; }
      set
      {
        if (value.Equals(deltaHeightRightStringline))
        {
          return;
        }

        deltaHeightRightStringline = value;

        this.RaisePropertyChangedEvent("DeltaHeightRightStringline");
      }
    }

    /// <summary>
    /// Gets or sets the delta height of the middle stringline (property <see cref="IRoadCrownSurveyResult.DeltaHeightMiddleStringline"/>).
    /// </summary>
    public double DeltaHeightMiddleStringline
    {
      get { return deltaHeightMiddleStringline; }
      set
      {
        if (value.Equals(deltaHeightMiddleStringline))
        {
          return;
        }

        deltaHeightMiddleStringline = value;

        this.RaisePropertyChangedEvent("DeltaHeightMiddleStringline");
      }
    }

    /// <summary>
    /// Gets or sets the delta height of the left surface grade (property <see cref="IRoadCrownSurveyResult.DeltaHeightLeftSurfaceGrade"/>).
    /// </summary>
    public double DeltaHeightLeftSurfaceGrade
    {
      get { return deltaHeightLeftSurfaceGrade; }
      set
      {
        if (value.Equals(deltaHeightLeftSurfaceGrade))
        {
          return;
        }

        deltaHeightLeftSurfaceGrade = value;

        this.RaisePropertyChangedEvent("DeltaHeightLeftSurfaceGrade");
      }
    }

    /// <summary>
    /// Gets or sets the delta height of the right surface grade (property <see cref="IRoadCrownSurveyResult.DeltaHeightRightSurfaceGrade"/>).
    /// </summary>
    public double DeltaHeightRightSurfaceGrade
    {
      get { return deltaHeightRightSurfaceGrade; }
      set
      {
        if (value.Equals(deltaHeightRightSurfaceGrade))
        {
          return;
        }

        deltaHeightRightSurfaceGrade = value;

        this.RaisePropertyChangedEvent("DeltaHeightRightSurfaceGrade");
      }
    }

    /// <summary>
    /// Gets or sets the offset of the left stringline (property <see cref="IRoadSurveyResult.OffsetLeftStringline"/>).
    /// </summary>
    public double OffsetLeftStringline
    {
      get { return offsetLeftStringline; }
      set
      {
        if (value.Equals(offsetLeftStringline))
        {
          return;
        }

        offsetLeftStringline = value;

        this.RaisePropertyChangedEvent("OffsetLeftStringline");
      }
    }

    /// <summary>
    /// Gets or sets the offset of the right stringline (property <see cref="IRoadSurveyResult.OffsetRightStringline"/>).
    /// </summary>
    public double OffsetRightStringline
    {
      get { return offsetRightStringline; }
      set
      {
        if (!object.Equals(value, offsetRightStringline))
        {
          offsetRightStringline = value;

          this.RaisePropertyChangedEvent("OffsetRightStringline");
        }
      }
    }

    /// <summary>
    /// Gets or sets the offset of the middle stringline (property <see cref="IRoadCrownSurveyResult.OffsetMiddleStringline"/>).
    /// </summary>
    public double OffsetMiddleStringline
    {
      get { return offsetMiddleStringline; }
      set
      {
        if (value.Equals(offsetMiddleStringline))
        {
          return;
        }

        offsetMiddleStringline = value;

        this.RaisePropertyChangedEvent("OffsetMiddleStringline");
      }
    }

    /// <summary>
    /// Gets or sets the ratio of the left surface grade (property <see cref="IRoadCrownSurveyResult.LeftSurfaceGradeRatio"/>).
    /// </summary>
    public double LeftSurfaceGradeRatio
    {
      get { return leftSurfaceGradeRatio; }
      set
      {
        if (value.Equals(leftSurfaceGradeRatio))
        {
          return;
        }

        leftSurfaceGradeRatio = value;

        this.RaisePropertyChangedEvent("LeftSurfaceGradeRatio");
      }
    }

    /// <summary>
    /// Gets or sets the ratio of the right surface grade (property <see cref="IRoadCrownSurveyResult.RightSurfaceGradeRatio"/>).
    /// </summary>
    public double RightSurfaceGradeRatio
    {
      get { return rightSurfaceGradeRatio; }
      set
      {
        if (value.Equals(rightSurfaceGradeRatio))
        {
          return;
        }

        rightSurfaceGradeRatio = value;

        this.RaisePropertyChangedEvent("RightSurfaceGradeRatio");
      }
    }

    /// <summary>
    /// Gets or sets the width of the left surface grade (property <see cref="IRoadCrownSurveyResult.LeftSurfaceGradeWidth"/>).
    /// </summary>
    public double LeftSurfaceGradeWidth
    {
      get { return leftSurfaceGradeWidth; }
      set
      {
        if (value.Equals(leftSurfaceGradeWidth))
        {
          return;
        }

        leftSurfaceGradeWidth = value;

        this.RaisePropertyChangedEvent("LeftSurfaceGradeWidth");
      }
    }

    /// <summary>
    /// Gets or sets the width of the right surface grade (property <see cref="IRoadCrownSurveyResult.RightSurfaceGradeWidth"/>).
    /// </summary>
    public double RightSurfaceGradeWidth
    {
      get { return rightSurfaceGradeWidth; }
      set
      {
        if (value.Equals(rightSurfaceGradeWidth))
        {
          return;
        }

        rightSurfaceGradeWidth = value;

        this.RaisePropertyChangedEvent("RightSurfaceGradeWidth");
      }
    }

    /// <summary>
    /// Gets or sets the delta height of the crown (property <see cref="IRoadCrownSurveyResult.DeltaHeightCrown"/>).
    /// </summary>
    public double DeltaHeightCrown
    {
      get { return deltaHeightCrown; }
      set
      {
        if (value.Equals(deltaHeightCrown))
        {
          return;
        }

        deltaHeightCrown = value;

        this.RaisePropertyChangedEvent("DeltaHeightCrown");
      }
    }

    /// <summary>
    /// Gets or sets the delta height on the right (property <see cref="IRoadCrownSurveyResult.DeltaHeightRight"/>).
    /// </summary>
    public double DeltaHeightRight
    {
      get { return deltaHeightRight; }
      set
      {
        if (value.Equals(deltaHeightRight))
        {
          return;
        }

        deltaHeightRight = value;

        this.RaisePropertyChangedEvent("DeltaHeightRight");
      }
    }

    /// <summary>
    /// Gets or sets the delta height on the left (property <see cref="IRoadCrownSurveyResult.DeltaHeightLeft"/>).
    /// </summary>
    public double DeltaHeightLeft
    {
      get { return deltaHeightLeft; }
      set
      {
        if (!object.Equals(value, deltaHeightLeft))
        {
          deltaHeightLeft = value;

          this.RaisePropertyChangedEvent("DeltaHeightLeft");
        }
      }
    }

    /// <summary>
    /// Returns true if the objects identified by the specified IRoadCrownSurveyResult are equal.
    /// </summary>
    /// <param name="other">The other.</param>
    /// <returns>
    /// <c>true</c> if the objects identified by the specified IRoadCrownSurveyResult are equal.
    /// </returns>
    public bool Equals(IRoadCrownSurveyResult other)
    {
      return RoadCrownSurveyResultMetadata.AreEqual(this, other);
    }

    /// <summary>
    /// Gets the view-model for a property of type <see cref="Alrinor.Sprout.Dom.Stakeout.Applications.SurfaceGradeKind"/>.
    /// </summary>
    private Lazy<EnumViewModel> activeSurfaceGradeViewModel;

    /// <summary>
    /// Gets or sets the active surface grade (property <see cref="IRoadCrownSurveyResult.ActiveSurfaceGrade"/>).
    /// </summary>
    private Alrinor.Sprout.Dom.Stakeout.Applications.SurfaceGradeKind activeSurfaceGrade;

    /// <summary>
    /// Gets or sets the delta height of the left stringline (property <see cref="IRoadSurveyResult.DeltaHeightLeftStringline"/>).
    /// </summary>
    private double deltaHeightLeftStringline;

    /// <summary>
    /// Gets or sets the delta height of the right stringline (property <see cref="IRoadSurveyResult.DeltaHeightRightStringline"/>).
    /// </summary>
    private double deltaHeightRightStringline;

    /// <summary>
    /// Gets or sets the delta height of the middle stringline (property <see cref="IRoadCrownSurveyResult.DeltaHeightMiddleStringline"/>).
    /// </summary>
    private double deltaHeightMiddleStringline;

    /// <summary>
    /// Gets or sets the delta height of the left surface grade (property <see cref="IRoadCrownSurveyResult.DeltaHeightLeftSurfaceGrade"/>).
    /// </summary>
    private double deltaHeightLeftSurfaceGrade;

    /// <summary>
    /// Gets or sets the delta height of the right surface grade (property <see cref="IRoadCrownSurveyResult.DeltaHeightRightSurfaceGrade"/>).
    /// </summary>
    private double deltaHeightRightSurfaceGrade;

    /// <summary>
    /// Gets or sets the offset of the left stringline (property <see cref="IRoadSurveyResult.OffsetLeftStringline"/>).
    /// </summary>
    private double offsetLeftStringline;

    /// <summary>
    /// Gets or sets the offset of the right stringline (property <see cref="IRoadSurveyResult.OffsetRightStringline"/>).
    /// </summary>
    private double offsetRightStringline;

    /// <summary>
    /// Gets or sets the offset of the middle stringline (property <see cref="IRoadCrownSurveyResult.OffsetMiddleStringline"/>).
    /// </summary>
    private double offsetMiddleStringline;

    /// <summary>
    /// Gets or sets the ratio of the left surface grade (property <see cref="IRoadCrownSurveyResult.LeftSurfaceGradeRatio"/>).
    /// </summary>
    private double leftSurfaceGradeRatio;

    /// <summary>
    /// Gets or sets the ratio of the right surface grade (property <see cref="IRoadCrownSurveyResult.RightSurfaceGradeRatio"/>).
    /// </summary>
    private double rightSurfaceGradeRatio;

    /// <summary>
    /// Gets or sets the width of the left surface grade (property <see cref="IRoadCrownSurveyResult.LeftSurfaceGradeWidth"/>).
    /// </summary>
    private double leftSurfaceGradeWidth;

    /// <summary>
    /// Gets or sets the width of the right surface grade (property <see cref="IRoadCrownSurveyResult.RightSurfaceGradeWidth"/>).
    /// </summary>
    private double rightSurfaceGradeWidth;

    /// <summary>
    /// Gets or sets the delta height of the crown (property <see cref="IRoadCrownSurveyResult.DeltaHeightCrown"/>).
    /// </summary>
    private double deltaHeightCrown;

    /// <summary>
    /// Gets or sets the delta height on the right (property <see cref="IRoadCrownSurveyResult.DeltaHeightRight"/>).
    /// </summary>
    private double deltaHeightRight;

    /// <summary>
    /// Gets or sets the delta height on the left (property <see cref="IRoadCrownSurveyResult.DeltaHeightLeft"/>).
    /// </summary>
    private double deltaHeightLeft;

    /// <summary>
    /// Updates the active surface grade.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
    private void UpdateActiveSurfaceGrade(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      this.activeSurfaceGrade = (Alrinor.Sprout.Dom.Stakeout.Applications.SurfaceGradeKind) this.activeSurfaceGradeViewModel.Value.Value;

      this.RaisePropertyChangedEvent("ActiveSurfaceGrade");
    }

    /// <summary>
    /// Creates the active surface grade view-model.
    /// </summary>
    /// <returns>The new view-model.</returns>
    private EnumViewModel CreateActiveSurfaceGradeViewModel()
    {
      var viewModel = new EnumViewModel(typeof(Alrinor.Sprout.Dom.Stakeout.Applications.SurfaceGradeKind), this.activeSurfaceGrade);
      viewModel.PropertyChanged += this.UpdateActiveSurfaceGrade;
      return viewModel;
    }

    /// <summary>
    /// Gets the active surface grade ratio.
    /// </summary>
    public double ActiveSurfaceGradeRatio
    {
      get
      {
        return (ActiveSurfaceGrade==SurfaceGradeKind.Left)
                 ? LeftSurfaceGradeRatio
                 : RightSurfaceGradeRatio;
      }
    }
  }
}

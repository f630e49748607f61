using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Wizards.ViewModels;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;

namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
  /// <summary>
  /// This class is the viewmodel of the wizard control in the final transformation page which shows the summary of the transformation calculation.
  /// </summary>
  public partial class WizardPageTransformationResultViewModel : WizardPageViewModelBase
  {
    #region Public Properties

    /// <summary>
    /// Property binding for the last twoLongitude value.
    /// </summary>
    /// <remarks>
    /// Longitude is not affected by enforceing Easting or Northing first.
    /// </remarks>
    public double GroundBaseLongitude
    {
      get
      {
        return this.groundBaseLongitude;
      }

      set
      {
        // Values within MathPrecision tolerance count as unchanged, so small rounding from the
        // editor does not start a new transformation.
        if (MathPrecision.AlmostEqual(this.groundBaseLongitude, value))
        {
          return;
        }

        this.groundBaseLongitude = value;
        // Every accepted change recalculates the whole transformation at once; there is no
        // batching, so setting several parameters in a row runs the calculation once per property.
        this.DetermineTransformation();
      }
    }

    /// <summary>
    /// Gets the header of the groundBaseHeading accordingly to coordinate order.
    /// </summary>
    public string GroundBaseSecondHeader
    {
      get
      {
        // The header names whichever axis GroundBaseSecondValue returns for the current order.
        return this.coordinateOrder == CoordinateOrder.EastingNorthing ? Resources.HeadingNorthing : Resources.HeadingEasting;
      }
    }

    /// <summary>
    /// Property binding for the second Horizontal value of the result point.
    /// </summary>
    public double GroundBaseSecondValue
    {
      get
      {
        return this.coordinateOrder == CoordinateOrder.EastingNorthing ? this.groundBaseNorthing : this.groundBaseEasting;
      }

      set
      {
        // With EastingFirst the second column is northing, otherwise easting; the headers use the
        // same test, so each header and its value stay paired when the order flips.
        if (this.coordinateOrder == CoordinateOrder.EastingNorthing)
        {
          if (MathPrecision.AlmostEqual(this.groundBaseNorthing, value))
          {
            return;
          }

          this.groundBaseNorthing = value;
        }
        else
        {
          if (MathPrecision.AlmostEqual(this.groundBaseEasting, value))
          {
            return;
          }

          this.groundBaseEasting = value;
        }

        this.DetermineTransformation();
      }
    }

    /// <summary>
    /// Gets the header of the groundShiftFirstValue accordingly to coordinate order.
    /// </summary>
    public string GroundShiftFirstHeader
    {
      get
      {
        // Must match the branch in GroundShiftFirstValue so the label names the axis actually
        // edited.
        return (this.coordinateOrder == CoordinateOrder.EastingNorthing) ? Resources.HeadingEasting : Resources.HeadingNorthing;
      }
    }

    /// <summary>
    /// Property binding for the first Horizontal value of the result point.
    /// </summary>
    public double GroundShiftFirstValue
    {
      get
      {
        return (this.coordinateOrder == CoordinateOrder.EastingNorthing) ? this.groundShiftEasting : this.groundShiftNorthing;
      }

      set
      {
        // Writes to whichever axis is first for the current order; the same input field edits
        // easting or northing depending on it.
        if (this.coordinateOrder == CoordinateOrder.EastingNorthing)
        {
          if (MathPrecision.AlmostEqual(this.groundShiftEasting, value))
          {
            return;
          }

          this.groundShiftEasting = value;
        }
        else
        {
          if (MathPrecision.AlmostEqual(this.groundShiftNorthing, value))
          {
            return;
          }

          this.groundShiftNorthing = value;
        }

        this.DetermineTransformation();
      }
    }

    /// <summary>
    /// Gets the header of the groundShiftSecondValue accordingly to coordinate order.
    /// </summary>
    public string GroundShiftSecondHeader
    {
      get
      {
        // Must match the branch in GroundShiftSecondValue.
        return (this.coordinateOrder == CoordinateOrder.EastingNorthing) ? Resources.HeadingNorthing : Resources.HeadingEasting;
      }
    }

    /// <summary>
    /// Property binding for the second Horizontal value of the result point.
    /// </summary>
    public double GroundShiftSecondValue
    {
      get
      {
        return (this.coordinateOrder == CoordinateOrder.EastingNorthing) ? this.groundShiftNorthing : this.groundShiftEasting;
      }

      set
      {
        if (this.coordinateOrder == CoordinateOrder.EastingNorthing)
        {
          if (MathPrecision.AlmostEqual(this.groundShiftNorthing, value))
          {
            return;
          }

          this.groundShiftNorthing = value;
        }
        else
        {
          if (MathPrecision.AlmostEqual(this.groundShiftEasting, value))
          {
            return;
          }

          this.groundShiftEasting = value;
        }

        this.DetermineTransformation();
      }
    }

    /// <summary>
    /// Gets a value indicating whether the wizard has more than one report which enables multiple selection of one of the.
    /// Reports.
    /// </summary>
    public bool HasMultipleReports
    {
      get
      {
        // Needs more than one description, and reports must be shown at all; with exactly one
        // report there is nothing to choose.
        return this.ShowReport && this.TransformationWizardContext.ReportDescriptions.Count > 1;
      }
    }

    public double HeightScale
    {
      get
      {
        return this.heightScale;
      }

      set
      {
        if (MathPrecision.AlmostEqual(this.heightScale, value))
        {
          return;
        }

        this.heightScale = value;
        this.DetermineTransformation();
      }
    }

    public EnumViewModel HeightScaleDeterminationKindViewModel
    {
      get { return this.heightScaleDeterminationKindViewModel; }
      private set
      {
        this.heightScaleDeterminationKindViewModel = value;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the height scale points will hold the coordinates they had before changing transformation or height scale point.
    /// If this is false, the points will hold up to date values determined from the changed settings.
    /// </summary>
    public bool HoldScalePointCoordinates
    {
      get
      {
        return this.holdScalePointCoordinates;
      }

      set
      {
        // A plain equality test suffices for a bool; changing it recalculates so the scale points
        // either keep their earlier coordinates or take the newly computed ones.
        if (this.holdScalePointCoordinates == value)
        {
          return;
        }

        this.holdScalePointCoordinates = value;
        this.DetermineTransformation();
      }
    }

    /// <summary>
    /// Gets a value indicating whether the selected coordinate system kind is an ellipsoidal coordinate system.
    /// </summary>
    public bool IsEllipsoidalCoordinateSystemKind
    {
      get
      {
        // False whenever the kind cannot be selected, regardless of the stored kind, so the
        // ellipsoidal inputs stay hidden in that case.
        return this.CanSelectCoordinateSystemKind && this.selectedCoordinateSystemKind == CoordinateSystemKind.Ellipsoidal;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the selected coordinate system kind is a grid coordinate system.
    /// </summary>
    public bool IsGridCoordinateSystemKind
    {
      get
      {
        // Same rule as the ellipsoidal flag: false unless the kind can be selected.
        return this.CanSelectCoordinateSystemKind && this.selectedCoordinateSystemKind == CoordinateSystemKind.Grid;
      }
    }

    /// <summary>
    /// Gets a value indicating whether this wizard page is the last page of the wizard.
    /// </summary>
    public override bool IsLastPage
    {
      get
      {
        // This page always ends the wizard.
        return true;
      }
    }

    /// <summary>
    /// Type safe binding to change the visibility of the 'Select ground base point' flyout.
    /// </summary>
    public bool IsSelectGroundBasePointFlyoutOpen
    {
      get
      {
        return this.isSelectGroundBasePointFlyoutOpen;
      }

      set
      {
        if (this.isSelectGroundBasePointFlyoutOpen == value)
        {
          return;
        }

        this.isSelectGroundBasePointFlyoutOpen = value;
        // The flyout state only affects the view, so it raises a notification and does not
        // recalculate.
        this.NotifyOfPropertyChange(() => this.IsSelectGroundBasePointFlyoutOpen);
      }
    }

    /// <summary>
    /// Gets the number of common points used for the transformation.
    /// </summary>
    public int NumberOfCommonPoints
    {
      get
      {
        // Any missing link in the chain yields 0 instead of an exception, so the page can be shown
        // before the transformation view model exists.
        return this.TransformationWizardContext?.TransformationViewModel?.ControlPointPairs?.Count ?? 0;
      }
    }

    /// <summary>
    /// Gets a value indicating the horizontal direction at the reference point ('parameter J').
    /// </summary>
    /// <remarks>
    /// This will actually not show the exact horizontal direction at a given point, but the horizontal direction of the horizontal distance between the point and the scale center.
    /// </remarks>
    public double ReferenceAzimuth
    {
      get
      {
        return this.referenceAzimuth;
      }

      set
      {
        if (MathPrecision.AlmostEqual(this.referenceAzimuth, value))
        {
          return;
        }

        this.referenceAzimuth = value;
        this.DetermineTransformation();
      }
    }

    /// <summary>
    /// Gets the descriptions of the available reports.
    /// </summary>
    public List<ReportDescription> ReportDescriptions
    {
      get
      {
        return this.TransformationWizardContext.ReportDescriptions;
      }
    }

    /// <summary>
    /// Gets the ResidualDistribution kinds values viewmodel for binding to the view for display purpose.
    /// </summary>
    public EnumViewModel ResidualDistributionKinds
    {
      get
      {
        return this.residualDistributionKinds;
      }
    }

    /// <summary>
    /// Gets a value indicating the angle between the axes at the reference point ('parameter R').
    /// </summary>
    /// <remarks>
    /// This will actually not deal with grid convergence, but only the different directions of the horizontal direction at the points.
    /// </remarks>
    public double Rotation
    {
      get
      {
        return this.rotation;
      }

      set
      {
        if (MathPrecision.AlmostEqual(this.rotation, value))
        {
          return;
        }

        this.rotation = value;
        this.DetermineTransformation();
      }
    }

    public EnumViewModel RotationDeterminationKindViewModel
    {
      get
      {
        return this.rotationDeterminationKindViewModel;
      }

      private set
      {
        this.rotationDeterminationKindViewModel = value;
      }
    }

    /// <summary>
    /// Gets a value indicating what scale the scale factor refers to ('parameter M').
    /// </summary>
    public double Scale
    {
      get
      {
        return this.scale;
      }

      set
      {
        if (MathPrecision.AlmostEqual(this.scale, value))
        {
          return;
        }

        this.scale = value;
        this.DetermineTransformation();
      }
    }

    public EnumViewModel ScaleDeterminationKindViewModel
    {
      get
      {
        return this.scaleDeterminationKindViewModel;
      }

      private set
      {
        this.scaleDeterminationKindViewModel = value;
      }
    }

    /// <summary>
    /// Type safe binding to the selected coordinate system kind.
    /// </summary>
    /// <remarks>
    /// This property and the corresponding value converter are used to determine whether an ellipsoidal or a grid coordinate system has been selected.
    /// </remarks>
    public CoordinateSystemKind SelectedCoordinateSystemKind
    {
      get
      {
        return this.selectedCoordinateSystemKind;
      }

      set
      {
        if (this.selectedCoordinateSystemKind == value)
        {
          return;
        }

        this.selectedCoordinateSystemKind = value;
        // Changing the kind only updates the view; the two flags below depend on it, so both are
        // raised here as well. No recalculation happens.
        this.NotifyOfPropertyChange(() => this.SelectedCoordinateSystemKind);
        this.NotifyOfPropertyChange(() => this.IsEllipsoidalCoordinateSystemKind);
        this.NotifyOfPropertyChange(() => this.IsGridCoordinateSystemKind);
      }
    }

    public ScaleDeterminationKind SelectedGridScaleDeterminationKind
    {
      get
      {
        return this.selectedGridScaleDeterminationKind;
      }

      set
      {
        if (this.selectedGridScaleDeterminationKind == value)
        {
          return;
        }

        this.selectedGridScaleDeterminationKind = value;
        // The enum view model is kept in step with the typed value so the selector shows the new
        // kind; FirstOrDefault leaves it null if the kind is not among the listed values.
        if (this.GridScaleDeterminationKindViewModel != null)
        {
          this.GridScaleDeterminationKindViewModel.SelectedItem = this
            .GridScaleDeterminationKindViewModel.Values
            .FirstOrDefault(v => v.Value.Equals(this.selectedGridScaleDeterminationKind));
        }

        // The grid scale setup must be rebuilt for the new kind before the transformation is
        // recalculated, which reads that setup.
        this.InitializeGridScaleDetermination();
        this.DetermineTransformation();
      }
    }

    public ExtendedTechnicalPointGridViewModel SelectedGridScalePoint
    {
      get
      {
        return this.selectedGridScalePoint;
      }

      set
      {
        // Reference equality: selecting the same point object again does nothing, while a
        // different object with equal data still recalculates.
        if (this.selectedGridScalePoint == value)
        {
          return;
        }

        this.selectedGridScalePoint = value;
        this.DetermineTransformation();
      }
    }

    public ScaleDeterminationKind SelectedHeightScaleDeterminationKind
    {
      get
      {
        return this.selectedHeightScaleDeterminationKind;
      }

      set
      {
        if (this.selectedHeightScaleDeterminationKind == value)
        {
          return;
        }

        this.selectedHeightScaleDeterminationKind = value;
        if (this.HeightScaleDeterminationKindViewModel != null)
        {
          this.HeightScaleDeterminationKindViewModel.SelectedItem = this.HeightScaleDeterminationKindViewModel
            .Values
            .FirstOrDefault(v => v.Value.Equals(this.selectedHeightScaleDeterminationKind));
        }

        // The height scale setup is rebuilt for the new kind first, because
        // DetermineTransformation relies on it.
        this.InitializeHeightScaleDetermination();
        this.DetermineTransformation();
      }
    }

    public double SelectedHeightScaleHeight
    {
      get
      {
        return this.selectedHeightScaleHeight;
      }

      set
      {
        if (MathPrecision.AlmostEqual(this.selectedHeightScaleHeight, value))
        {
          return;
        }

        this.selectedHeightScaleHeight = value;
        this.DetermineTransformation();
      }
    }

    public ExtendedTechnicalPointGridViewModel SelectedHeightScalePoint
    {
      get
      {
        return this.selectedHeightScalePoint;
      }

      set
      {
        if (this.selectedHeightScalePoint == value)
        {
          return;
        }

        this.selectedHeightScalePoint = value;

        if (this.selectedHeightScalePoint != null)
        {
          // A OneStep method takes the height from the point's Height, any other method from its
          // position Z; a NaN height becomes 0. The backing field is written directly, so the
          // SelectedHeightScaleHeight setter's equality check and its recalculation are skipped
          // and only the single DetermineTransformation below runs.
          this.selectedHeightScaleHeight = this.selectedTransformationMethod == TransformationMethod.OneStep
                                             ? !double.IsNaN(this.selectedHeightScalePoint.OrthometricHeight)
                                               ? this.selectedHeightScalePoint.OrthometricHeight
                                               : 0
                                             : !double.IsNaN(this.selectedHeightScalePoint.TechnicalPoint.Position.Z) ?
                                                        this.selectedHeightScalePoint.TechnicalPoint.Position.Z : 0;
        }

        this.DetermineTransformation();
      }
    }

    /// <summary>
    /// Type safe binding to the selected report description.
    /// </summary>
    public ReportDescription SelectedReportDescription
    {
      get
      {
        return this.TransformationWizardContext.ReportDescription;
      }

      set
      {
        // object.Equals handles a null on either side; an unchanged selection raises no
        // notification.
        if (object.Equals(this.TransformationWizardContext.ReportDescription, value))
        {
          return;
        }
        // The choice lives in the shared wizard context, not in this page, so other pages see the
        // same report.
        this.TransformationWizardContext.ReportDescription = value;
        this.NotifyOfPropertyChange(() => this.SelectedReportDescription);
      }
    }
    #endregion
  }
}

/*
 * Computes transformation parameters from the wizard's current settings and writes the derived
 * values back into this view model's fields. DetermineTransformation chooses by the selected
 * method (QuickGround, OneStep or TwoStep). It packs the rotation and scale settings into
 * parameter objects and passes them, with the transformation set's geoid model, to a fresh
 * TransformationDetermination, which fills the context's parameter view model. On success the
 * resulting Helmert rotation and scale are copied back; on failure the validity flag is cleared
 * and computed values become NaN. CreateGroundBasePoint supplies the QuickGround anchor point,
 * GetDetails builds a name/type summary, and InitializeGridScaleDetermination preselects the grid
 * scale point.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Geomatics.CoordinateSystems;
    using Alrinor.Sprout.Geomatics.Math;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.Wizards.Properties;
    using Alrinor.Sprout.Windows.Components.Wizards.ViewModels;
    using Alrinor.Sprout.Windows.UserControls.Wizard;

    /// <summary>
    /// Wizard page view model that presents the result of the transformation determination.
    /// </summary>
    public partial class WizardPageTransformationResultViewModel : WizardPageViewModelBase
    {
        /// <summary>
        /// Builds a new point from the ground base fields on each call, so later edits to those
        /// fields do not change a point already returned.
        /// </summary>
        private ITechnicalPoint CreateGroundBasePoint()
        {
            // The axis mapping depends on the selected system: for Lcs, X is northing and Y is
            // easting; for any other kind, X is latitude and Y is longitude. Z is always the
            // ellipsoidal height, and the CRS is fixed to WGS84 with ellipsoidal heights.
            TechnicalPoint pointFrom = new TechnicalPoint()
                                           {
                                               Position =
                                                   new Position
                                                       {
                                                           CRS =
                                                               new CoordinateReferenceSystem
                                                                   {
                                                                       HeightKind
                                                                           =
                                                                           HeightKind
                                                                               .Ellipsoidal,
                                                                       GeodeticDatum
                                                                           =
                                                                           GeodeticDatumKind
                                                                               .WGS84,
                                                                       CoordinateSystem =
                                                                           this.selectedCoordinateSystemKind
                                                                   },
                                                           Dimension =
                                                               DimensionKind.Surface,
                                                           X =
                                                               this.selectedCoordinateSystemKind
                                                               == CoordinateSystemKind
                                                                         .Lcs
                                                                   ? this
                                                                       .groundBaseNorthing
                                                                   : this
                                                                       .groundBaseLatitude,
                                                           Y =
                                                               this.selectedCoordinateSystemKind
                                                               == CoordinateSystemKind
                                                                         .Lcs
                                                                   ? this
                                                                       .groundBaseEasting
                                                                   : this
                                                                       .groundBaseLongitude,
                                                           Z = this
                                                               .groundBaseEllipsoidalHeight
                                                       }
                                           };
            return pointFrom;
        }

        /// <summary>
        /// Runs one determination for the selected method and refreshes the page afterwards. Each
        /// successful case writes its results and breaks out of the switch, skipping the clearing
        /// code that follows it. Every failure path falls through to that clearing code instead.
        /// </summary>
        private void DetermineTransformation()
        {
            // QuickGround is anchored on the ground base point rather than on control point pairs,
            // so it is the only method that runs without any pairs. In the early-return case the
            // page is not refreshed.
            if (!this.TransformationWizardContext.HasControlPointPairs
                && this.selectedTransformationMethod != TransformationMethod.QuickGround)
            {
                return;
            }

            // This is a direct cast, so a set of any other runtime type throws
            // InvalidCastException before any field changes. The set's geoid model is passed to
            // whichever determination runs.
            TransformationSet set = (TransformationSet)this.TransformationWizardContext.GetTransformationSet();

            TransformationDetermination transformationDetermination = new TransformationDetermination();
            TransformationMethod transformationMethod = this.selectedTransformationMethod;
            switch (transformationMethod)
            {
                case TransformationMethod.QuickGround:
                    {
                        // The point is built from the field values as they are before the
                        // evaluator sync below. The sync only fills the counterpart fields and
                        // leaves this point unchanged.
                        ITechnicalPoint groundBasePoint = this.CreateGroundBasePoint();

                        // The evaluator is lazy, so reading Value creates it on first use. When
                        // the field itself is null, the coordinate sync is skipped entirely.
                        Lazy<TransformationSetEvaluator> tse = this.groundTransformationSetEvaluator;
                        TransformationSetEvaluator tseValue = tse == null ? null : tse.Value;

                        if (tseValue != null)
                        {
                            // Fills in the representation the user did not enter. Geographic input
                            // is converted to local grid easting and northing, and Lcs input is
                            // converted to latitude and longitude. If the conversion fails, the
                            // counterpart fields keep their old values.
                            switch (this.selectedCoordinateSystemKind)
                            {
                                case CoordinateSystemKind.EllipsoidalSurface:
                                    if (this.groundTransformationSetEvaluator.Value.ToLocalGrid(groundBasePoint.Position, out IPosition controlPoint))
                                    {
                                        // The grid result uses the same X = northing, Y = easting
                                        // layout that CreateGroundBasePoint uses for Lcs.
                                        this.groundBaseEasting = controlPoint.Y;
                                        this.groundBaseNorthing = controlPoint.X;
                                    }

                                    break;

                                case CoordinateSystemKind.Lcs:
                                    if (this.groundTransformationSetEvaluator.Value.ToLocalEllipsoidal(groundBasePoint.Position, out IPosition groundPoint))
                                    {
                                        this.groundBaseLatitude = groundPoint.X;
                                        this.groundBaseLongitude = groundPoint.Y;
                                    }

                                    break;

                                default:
                                    // Any coordinate system kind other than these two throws here.
                                    // The exception leaves DetermineTransformation before the
                                    // refresh and before any validity change.
                                    throw new ArgumentOutOfRangeException();
                            }
                        }

                        // QuickGround fills a two-step parameter model. If the context holds any
                        // other kind, the code skips to the failure handling below.
                        ITwostep twoStepTransformationParamViewModel = this.TransformationWizardContext.TransformationParamViewModel as ITwostep;

                        if (twoStepTransformationParamViewModel != null)
                        {
                            // The ground base point doubles as the scale point. The scale value
                            // goes in unchanged and is read back from the Helmert result on
                            // success.
                            ScaleDeterminationParam scaleDeterminationParam = new ScaleDeterminationParam()
                                                                                  {
                                                                                      Kind = this.selectedScaleDeterminationKind,
                                                                                      Scale = this.scale,
                                                                                      Point = groundBasePoint
                                                                                  };

                            bool holdScalePointCoordinates = this.holdScalePointCoordinates;
                            // The vector is built as (northing, easting). For example, a shift of
                            // 10 north and 5 east gives Vector2D(10, 5). When shifting is off, no
                            // correction is applied and Vector2D.Zero is passed.
                            Vector2D localCoordinateCorrection = this.shiftGroundCoordinates
                                                                     ? new Vector2D(
                                                                           this
                                                                               .groundShiftNorthing,
                                                                           this
                                                                               .groundShiftEasting)
                                                                     : Vector2D.Zero;

                            // On success the two-step parameter model passed as the last argument
                            // holds the computed transformation, and its PositionTransformation is
                            // read below.
                            if (transformationDetermination.TryDetermineQuickGround(
                                    scaleDeterminationParam,
                                    holdScalePointCoordinates,
                                    localCoordinateCorrection,
                                    set.GeoidModel,
                                    twoStepTransformationParamViewModel))
                            {
                                // Success marks the result valid. The failure path below clears
                                // this flag.
                                this.isValidTransformationDetermination = true;

                                // The scale is copied back only when the horizontal part is a 2D
                                // Helmert. Otherwise the previous scale value stays in place.
                                IHelmert2D horizontalTransformationParameter = twoStepTransformationParamViewModel.PositionTransformation as IHelmert2D;
                                if (horizontalTransformationParameter != null)
                                {
                                    this.scale = horizontalTransformationParameter.Scale;
                                }

                                // Leaving here skips the clearing block below, so a successful
                                // result keeps its scale.
                                break;
                            }
                        }

                        // Reached when the parameter model is not two-step or the determination
                        // failed.
                        this.isValidTransformationDetermination = false;

                        // A user-defined scale is kept so the entered value survives the failure.
                        // Any other scale kind was a computed value and is reset to NaN.
                        if (this.selectedScaleDeterminationKind != ScaleDeterminationKind.UserDefined)
                        {
                            this.scale = double.NaN;
                        }

                        break;
                    }

                // OneStep needs a one-step parameter model and uses the control point pairs
                // together with rotation and height scale settings.
                case TransformationMethod.OneStep:
                    {
                        IOnestep onestepParameters = this.TransformationWizardContext.TransformationParamViewModel as IOnestep;

                        if (onestepParameters != null)
                        {
                            // The null-conditionals leave FirstPoint or SecondPoint null when no
                            // point is selected. The current rotation is passed along for the
                            // user-defined case.
                            RotationDeterminationParam rotationParamFrom = new RotationDeterminationParam
                                                                               {
                                                                                   Kind
                                                                                       =
                                                                                       this
                                                                                           .selectedRotationDeterminationKind,
                                                                                   FirstPoint
                                                                                       =
                                                                                       this
                                                                                           .SelectedRotationFirstPoint
                                                                                           ?.TechnicalPoint,
                                                                                   SecondPoint
                                                                                       =
                                                                                       this
                                                                                           .SelectedRotationSecondPoint
                                                                                           ?.TechnicalPoint,
                                                                                   ReferenceAzimuth
                                                                                       =
                                                                                       this
                                                                                           .ReferenceAzimuth,
                                                                                   Rotation
                                                                                       =
                                                                                       this
                                                                                           .rotation,
                                                                                   TransformationSet
                                                                                       =
                                                                                       this
                                                                                           .SelectedRotationTransformationSet
                                                                               };

                            // Height scale settings: the kind, the current value, an optional
                            // point and a height.
                            ScaleDeterminationParam heightScaleParamFrom = new ScaleDeterminationParam
                                                                               {
                                                                                   Kind
                                                                                       =
                                                                                       this
                                                                                           .SelectedHeightScaleDeterminationKind,
                                                                                   Scale
                                                                                       =
                                                                                       this
                                                                                           .HeightScale,
                                                                                   Point
                                                                                       =
                                                                                       this
                                                                                           .SelectedHeightScalePoint
                                                                                           ?.TechnicalPoint,
                                                                                   Height
                                                                                       =
                                                                                       this
                                                                                           .SelectedHeightScaleHeight
                                                                               };

                            // The one-step outer scale parameter carries only the height scale
                            // part. Its own Kind and Scale keep their default values.
                            ScaleDeterminationParam scaleParamFrom = new ScaleDeterminationParam
                                                                         {
                                                                             HeightScaleDeterminationParam = heightScaleParamFrom
                                                                         };

                            // The pairs come from the context's TransformationViewModel, not from
                            // the view-model collections used for point selection.
                            if (transformationDetermination
                                    .TryDetermineOneStepOnePointLocalization(
                                         this.TransformationWizardContext.TransformationViewModel.ControlPointPairs,
                                         rotationParamFrom,
                                         scaleParamFrom,
                                         set.GeoidModel,
                                         onestepParameters))
                            {
                                IHelmert2D transformationParameter = onestepParameters.PositionTransformation as IHelmert2D;
                                if (transformationParameter != null)
                                {
                                    // The resulting rotation replaces the field, including when
                                    // the rotation was user-defined.
                                    this.rotation = transformationParameter.Rotation;

                                    if (this.selectedRotationDeterminationKind == RotationDeterminationKind.Azimuths)
                                    {
                                        // When both rotation points are the same entry the azimuth
                                        // is 0. Otherwise it is the rotation plus the reference
                                        // azimuth, wrapped by % 360; for example, 30 + 350 = 380
                                        // gives 20. In C#, % keeps the sign, so a negative sum
                                        // such as -40 stays -40.
                                        this.azimuth = this.selectedRotationFirstPoint == this.selectedRotationSecondPoint
                                                           ? 0d
                                                           : (this.rotation + this.referenceAzimuth) % 360;
                                    }

                                    // In one-step mode the Helmert scale is stored as the height
                                    // scale, not in the scale field.
                                    this.heightScale = transformationParameter.Scale;
                                }

                                break;
                            }
                        }

                        // On failure the validity flag is cleared, and rotation and height scale
                        // become NaN unless they were user-defined. The scale field is not touched
                        // in this case.
                        this.isValidTransformationDetermination = false;

                        if (this.selectedRotationDeterminationKind != RotationDeterminationKind.UserDefined)
                        {
                            this.rotation = double.NaN;
                        }

                        if (this.selectedHeightScaleDeterminationKind != ScaleDeterminationKind.UserDefined)
                        {
                            this.heightScale = double.NaN;
                        }

                        break;
                    }

                // TwoStep builds the height and grid scale parameters first, before checking for a
                // two-step parameter model.
                case TransformationMethod.TwoStep:
                    {
                        ScaleDeterminationParam heightScaleDeterminationParam = new ScaleDeterminationParam
                                                                                    {
                                                                                        Kind =
                                                                                            this
                                                                                                .SelectedHeightScaleDeterminationKind,
                                                                                        Scale =
                                                                                            this
                                                                                                .HeightScale,
                                                                                        Point =
                                                                                            this
                                                                                                .SelectedHeightScalePoint
                                                                                                ?.TechnicalPoint,
                                                                                        Height =
                                                                                            this
                                                                                                .SelectedHeightScaleHeight
                                                                                    };

                        // Grid scale settings take a kind, the current value and an optional
                        // point; unlike the height scale, there is no height.
                        ScaleDeterminationParam gridScaleDeterminationParam = new ScaleDeterminationParam
                                                                                  {
                                                                                      Kind =
                                                                                          this
                                                                                              .SelectedGridScaleDeterminationKind,
                                                                                      Scale =
                                                                                          this
                                                                                              .GridScale,
                                                                                      Point =
                                                                                          this
                                                                                              .SelectedGridScalePoint
                                                                                              ?.TechnicalPoint
                                                                                  };

                        ITwostep twoStepParameters = this.TransformationWizardContext.TransformationParamViewModel as ITwostep;

                        if (twoStepParameters != null)
                        {
                            // This rotation parameter is built from the same settings as in the
                            // one-step case.
                            RotationDeterminationParam rotationParam = new RotationDeterminationParam
                                                                           {
                                                                               Kind
                                                                                   =
                                                                                   this
                                                                                       .selectedRotationDeterminationKind,
                                                                               FirstPoint
                                                                                   =
                                                                                   this
                                                                                       .SelectedRotationFirstPoint
                                                                                       ?.TechnicalPoint,
                                                                               SecondPoint
                                                                                   =
                                                                                   this
                                                                                       .SelectedRotationSecondPoint
                                                                                       ?.TechnicalPoint,
                                                                               ReferenceAzimuth
                                                                                   =
                                                                                   this
                                                                                       .ReferenceAzimuth,
                                                                               Rotation
                                                                                   =
                                                                                   this
                                                                                       .rotation,
                                                                               TransformationSet
                                                                                   =
                                                                                   this
                                                                                       .SelectedRotationTransformationSet
                                                                           };

                            // The combined scale parameter nests the height and grid parts under
                            // the main scale kind and value.
                            ScaleDeterminationParam scaleParam = new ScaleDeterminationParam
                                                                     {
                                                                         Kind
                                                                             =
                                                                             this
                                                                                 .selectedScaleDeterminationKind,
                                                                         Scale =
                                                                             this
                                                                                 .scale,
                                                                         HeightScaleDeterminationParam =
                                                                             heightScaleDeterminationParam,
                                                                         GridScaleDeterminationParam =
                                                                             gridScaleDeterminationParam
                                                                     };

                            // On success the two-step parameter model holds the computed position
                            // transformation.
                            if (transformationDetermination
                                    .TryDetermineTwoStepOnePointLocalization(
                                        this.TransformationWizardContext.TransformationViewModel.ControlPointPairs,
                                        rotationParam,
                                        scaleParam,
                                        set.GeoidModel,
                                        twoStepParameters))
                            {
                                IHelmert2D positionTransformationParameter = twoStepParameters.PositionTransformation as IHelmert2D;
                                if (positionTransformationParameter != null)
                                {
                                    // Rotation and azimuth are handled the same way as in one-step
                                    // mode, including the 0 azimuth when both points are the same
                                    // entry.
                                    this.rotation = positionTransformationParameter.Rotation;

                                    if (this.selectedRotationDeterminationKind == RotationDeterminationKind.Azimuths)
                                    {
                                        this.azimuth = this.selectedRotationFirstPoint == this.selectedRotationSecondPoint
                                                           ? 0d
                                                           : (this.rotation + this.referenceAzimuth) % 360;
                                    }

                                    // The main scale comes from the Helmert result. The height and
                                    // grid scales are read back from the parameter objects passed
                                    // in. If the call leaves those objects unchanged, the wizard
                                    // keeps the values it already had.
                                    this.scale = positionTransformationParameter.Scale;
                                    this.heightScale = heightScaleDeterminationParam.Scale;
                                    this.gridScale = gridScaleDeterminationParam.Scale;
                                }

                                break;
                            }
                        }

                        // On failure only rotation and scale are reset to NaN, and only when they
                        // were not user-defined. Height and grid scales keep their values.
                        this.isValidTransformationDetermination = false;

                        if (this.selectedRotationDeterminationKind != RotationDeterminationKind.UserDefined)
                        {
                            this.rotation = double.NaN;
                        }

                        if (this.selectedScaleDeterminationKind != ScaleDeterminationKind.UserDefined)
                        {
                            this.scale = double.NaN;
                        }

                        break;
                    }
            }

            // Runs once after whichever case finished, and also when the selected method matches
            // none of the three cases.
            this.Refresh();
        }

        /// <summary>
        /// Builds a two-entry summary with the transformation name and the translated method name,
        /// keyed by localized headers. The collection initializer calls Add, so equal header
        /// strings would throw ArgumentException.
        /// </summary>
        private Dictionary<string, object> GetDetails()
        {
            return new Dictionary<string, object>
                       {
                           { Resources.Wizard_Transformation_Settings_ItemHeader_TransformationName, this.TransformationWizardContext.TransformationViewModel.Name },
                           { Resources.Wizard_Transformation_Settings_ItemHeader_TransformationType, EnumTranslationProvider.GetTranslation(this.SelectedTransformationMethod) }
                       };
        }

        /// <summary>
        /// Preselects the grid scale point when the method is TwoStep or the grid scale kind is
        /// Direct. Otherwise it does nothing.
        /// </summary>
        private void InitializeGridScaleDetermination()
        {
            // The method returns early only when both conditions fail: the method is not TwoStep
            // and the kind is not Direct.
            if (this.selectedTransformationMethod != TransformationMethod.TwoStep
                && this.selectedGridScaleDeterminationKind != ScaleDeterminationKind.Direct)
            {
                return;
            }

            // The fallback choice is null when the local point list is null or empty.
            ExtendedTechnicalPointGridViewModel firstPoint =
                this.TransformationWizardContext.LocalTechnicalPoints?.FirstOrDefault();

            // Each null-conditional step yields null if any link is missing: the view model, the
            // pairs, the first pair or its destination point.
            string destinationPointId = (string)this.TransformationWizardContext
                                                    .TransformationViewModel
                                                    ?.ControlPointPairs?.FirstOrDefault()?.DestinationPoint?.PointId;

            // The point matching the first pair's destination id is preferred, falling back to the
            // first local point. For example, with destination id "P2", the entry whose PointId is
            // "P2" is chosen if present, else the first entry. A blank id goes straight to the
            // first entry.
            this.selectedGridScalePoint = string.IsNullOrWhiteSpace(destinationPointId)
                                              ? firstPoint
                                              : this.TransformationWizardContext
                                                    .LocalTechnicalPoints?.FirstOrDefault(
                                                         po => po.PointId == destinationPointId) ?? firstPoint;

            // The field was set directly, bypassing the property setter, so bound views are
            // notified here.
            this.NotifyOfPropertyChange(nameof(this.SelectedGridScalePoint));
        }
    }
}

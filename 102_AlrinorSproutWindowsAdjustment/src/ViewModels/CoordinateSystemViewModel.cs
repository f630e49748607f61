/*
 * Backs a screen for editing adjustment coordinate systems and the project's local transformation.
 * Construction fills a bindable list with one AdjustmentCoordinateSystemViewModel per entry of
 * CoordinateSystemSettings. It also builds enum selectors for the height kind and for the usage of
 * three rotations and a scale factor. Choosing a system saves the previous one, loads the new one
 * and copies its height kind and parameter usages into the selectors, while the Selected*
 * properties read and write that system's settings directly. The rotation and scale properties
 * edit the project's local transformation, showing angles in gon though they are stored in
 * radians.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Caliburn.AttachedCommandBehavior;
using Alrinor.Sprout.Configuration;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Controls;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Utility;
using Alrinor.Sprout.Interactivity.Messaging;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Windows.Commands;
using Alrinor.Sprout.Windows.Properties;
using Alrinor.Sprout.Persistence.Settings;

namespace Alrinor.Sprout.Windows.Adjustment.ViewModels
{
   /// <summary>
   /// A design-time/runtime ViewModel for the adjustment coordinate system settings.
   /// </summary>
   public sealed partial class CoordinateSystemViewModel : Screen
   {
      /// <summary>
      /// Backs CoordinateSystems and is cleared and refilled whenever the adjustment settings
      /// change or are refreshed, so view models taken from it before such an event are no longer
      /// in the list afterwards.
      /// </summary>
      private readonly BindableCollection<AdjustmentCoordinateSystemViewModel> mCoordinateSystems = new BindableCollection<AdjustmentCoordinateSystemViewModel>();

      /// <summary>
      /// Source of AdjustmentSettings; its SettingsRefreshed event is subscribed in the constructor
      /// and drives OnAdjustmentSettingsRefreshed.
      /// </summary>
      private readonly PersistenceSettingMediator<AdjustmentSettings> mAdjustmentSettingMediator;
      /// <summary>
      /// Source of ProjectSettings, whose LocalTransformation the rotation and scale properties
      /// edit and from which UpdateTransformationUsages derives the selector values.
      /// </summary>
      private readonly PersistenceSettingMediator<ProjectSettings> mProjectSettingMediator;

      private readonly EnumViewModel mHeightKinds;
      /// <summary>
      /// Usage selectors for each rotation axis and the scale factor; only the mediator constructor
      /// builds them, so they stay null when the parameterless constructor is used alone.
      /// </summary>
      private readonly EnumViewModel mRotationXUsage;
      private readonly EnumViewModel mRotationYUsage;
      private readonly EnumViewModel mRotationZUsage;
      private readonly EnumViewModel mScaleFactorUsage;

      /// <summary>
      /// Current selection; written through the property setter everywhere except
      /// OnAdjustmentSettingsRefreshed, which assigns the field directly.
      /// </summary>
      private AdjustmentCoordinateSystemViewModel mSelectedCoordinateSystem;

      /// <summary>
      /// Initializes a new instance of the <see cref="CoordinateSystemViewModel"/> class.
      /// </summary>
      /// <param name="projectSettingMediator">A <see cref="PersistenceSettingMediator{TSetting}"/> for accessing <see cref="ProjectSettings"/>.</param>
      /// <param name="adjustmentSettingMediator">A <see cref="PersistenceSettingMediator{TSetting}"/> for accessing <see cref="AdjustmentSettings"/>.</param>
      public CoordinateSystemViewModel(PersistenceSettingMediator<ProjectSettings> projectSettingMediator,
                                       PersistenceSettingMediator<AdjustmentSettings> adjustmentSettingMediator) : this()
      {
         // The chained parameterless constructor has already run, so the list and the height kind
         // selector exist before the mediator fields below are assigned.
         this.mProjectSettingMediator = projectSettingMediator;

         this.mAdjustmentSettingMediator = adjustmentSettingMediator;
         // Subscribing here means every refresh of the adjustment settings rebuilds this screen's
         // list and selection.
         this.mAdjustmentSettingMediator.SettingsRefreshed += this.OnAdjustmentSettingsRefreshed;

         // Each usage selector is built from the localized usage names and the ParameterUsage
         // values given for that axis in GenerateLocalParameters, with currentValue: true passed
         // to all four.
         this.mRotationXUsage = AdjustmentUtilities.GetParameterUsageViewModel((IReadOnlyDictionary<ParameterUsage, string>)Resources.ParameterUsages,
                                                                               (IEnumerable<ParameterUsage>)this.Settings.GenerateLocalParameters.RotationXParameters,
                                                                               currentValue: true);

         this.mRotationYUsage = AdjustmentUtilities.GetParameterUsageViewModel((IReadOnlyDictionary<ParameterUsage, string>)Resources.ParameterUsages,
                                                                               (IEnumerable<ParameterUsage>)this.Settings.GenerateLocalParameters.RotationYParameters,
                                                                               currentValue: true);

         this.mRotationZUsage = AdjustmentUtilities.GetParameterUsageViewModel((IReadOnlyDictionary<ParameterUsage, string>)Resources.ParameterUsages,
                                                                               (IEnumerable<ParameterUsage>)this.Settings.GenerateLocalParameters.RotationZParameters,
                                                                               currentValue: true);

         this.mScaleFactorUsage = AdjustmentUtilities.GetParameterUsageViewModel((IReadOnlyDictionary<ParameterUsage, string>)Resources.ParameterUsages,
                                                                                 (IEnumerable<ParameterUsage>)this.Settings.GenerateLocalParameters.ScaleFactorParameters,
                                                                                 currentValue: true);
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="CoordinateSystemViewModel"/> class.
      /// </summary>
      public CoordinateSystemViewModel()
      {
         // Starts the height kind selector at Ellipsoidal with the localized names from
         // Resources.HeightKinds; choosing a coordinate system later overwrites this value.
         this.mHeightKinds = (EnumViewModel)HeightKind.Ellipsoidal.GetViewModel(Resources.HeightKinds);
         // Creates one view model per coordinate-system setting, in the order
         // CoordinateSystemSettings yields them.
         this.CoordinateSystems.AddRange(this.CoordinateSystemSettings.Select(set => new AdjustmentCoordinateSystemViewModel(set)));
      }

      /// <summary>
      /// These flags are constant true, so the rotation, scale, height kind and parameter controls
      /// are never disabled by this view model.
      /// </summary>
      public bool CanEditRotationX => true;

      public bool CanEditRotationY => true;

      public bool CanEditRotationZ => true;

      public bool CanEditScale => true;

      public bool CanSelectHeightKind => true;

      public bool CanSelectParameters => true;

      public IList<AdjustmentCoordinateSystemViewModel> CoordinateSystems => this.mCoordinateSystems;

      public override string DisplayName => Resources.CoordinateSystemTitle;

      public string Header => Resources.CoordinateSystemTitle;

      public EnumViewModel HeightKinds => this.mHeightKinds;

      public ProjectSettings ProjectSettings => this.mProjectSettingMediator.Settings;

      /// <summary>
      /// Exposes the X rotation in gon while storing radians: entering 100 gon stores about 1.5708
      /// rad (π/2), and reading it back gives 100 again.
      /// </summary>
      public double RotationX
      {
         get => this.ProjectSettings.LocalTransformation.Rotation.X.InRadiansToUnit(PlaneUnit.Gon);
         set => this.ProjectSettings.LocalTransformation.Rotation.X = value.InGonToRadians();
      }

      public EnumViewModel RotationXUsage => this.mRotationXUsage;

      /// <summary>
      /// Same gon-to-radians conversion as RotationX, applied to the Y axis; RotationZ below does
      /// the same for Z.
      /// </summary>
      public double RotationY
      {
         get => this.ProjectSettings.LocalTransformation.Rotation.Y.InRadiansToUnit(PlaneUnit.Gon);
         set => this.ProjectSettings.LocalTransformation.Rotation.Y = value.InGonToRadians();
      }

      public EnumViewModel RotationYUsage => this.mRotationYUsage;

      public double RotationZ
      {
         get => this.ProjectSettings.LocalTransformation.Rotation.Z.InRadiansToUnit(PlaneUnit.Gon);
         set => this.ProjectSettings.LocalTransformation.Rotation.Z = value.InGonToRadians();
      }

      public EnumViewModel RotationZUsage => this.mRotationZUsage;

      /// <summary>
      /// The scale factor passes through unchanged; a value of 1 is what UpdateTransformationUsages
      /// treats as an ignored scale.
      /// </summary>
      public double ScaleFactor
      {
         get => this.ProjectSettings.LocalTransformation.Scale.Factor;
         set => this.ProjectSettings.LocalTransformation.Scale.Factor = value;
      }

      public EnumViewModel ScaleFactorUsage => this.mScaleFactorUsage;

      public AdjustmentCoordinateSystemViewModel SelectedCoordinateSystem
      {
         get => this.mSelectedCoordinateSystem;
         set
         {
            // The outgoing system saves its edits first, even when the same system is assigned
            // again or the new value is null.
            this.mSelectedCoordinateSystem?.SaveSettings();
            // Only a real change to a non-null system loads its settings and syncs the selectors;
            // clearing the selection leaves the selectors at their last values.
            if (SetProperty(ref this.mSelectedCoordinateSystem, value) && this.mSelectedCoordinateSystem != null)
            {
               this.mSelectedCoordinateSystem?.LoadSettings();
               // Copies the system's stored height kind and its four parameter usages into the
               // selectors so the view shows this system's values.
               this.HeightKinds.SelectedValue = this.mSelectedCoordinateSystem.AdjustmentCoordinateSystem.Settings.HeightKind;
               this.RotationXUsage.SelectedValue = this.mSelectedCoordinateSystem.AdjustmentCoordinateSystem.Settings.LocalParameters.RotationXParameters;
               this.RotationYUsage.SelectedValue = this.mSelectedCoordinateSystem.AdjustmentCoordinateSystem.Settings.LocalParameters.RotationYParameters;
               this.RotationZUsage.SelectedValue = this.mSelectedCoordinateSystem.AdjustmentCoordinateSystem.Settings.LocalParameters.RotationZParameters;
               this.ScaleFactorUsage.SelectedValue = this.mSelectedCoordinateSystem.AdjustmentCoordinateSystem.Settings.LocalParameters.ScaleFactorParameters;
            }
         }
      }

      /// <summary>
      /// The Selected* properties read and write the chosen system's settings directly and need a
      /// selection: with SelectedCoordinateSystem null they throw NullReferenceException.
      /// </summary>
      public HeightKind SelectedHeightKind
      {
         get => this.SelectedCoordinateSystem.AdjustmentCoordinateSystem.Settings.HeightKind;
         set => this.SelectedCoordinateSystem.AdjustmentCoordinateSystem.Settings.HeightKind = value;
      }

      public ParameterUsage SelectedRotationXUsage
      {
         get => this.SelectedCoordinateSystem.AdjustmentCoordinateSystem.Settings.LocalParameters.RotationXParameters;
         set => this.SelectedCoordinateSystem.AdjustmentCoordinateSystem.Settings.LocalParameters.RotationXParameters = value;
      }

      public ParameterUsage SelectedRotationYUsage
      {
         get => this.SelectedCoordinateSystem.AdjustmentCoordinateSystem.Settings.LocalParameters.RotationYParameters;
         set => this.SelectedCoordinateSystem.AdjustmentCoordinateSystem.Settings.LocalParameters.RotationYParameters = value;
      }

      public ParameterUsage SelectedRotationZUsage
      {
         get => this.SelectedCoordinateSystem.AdjustmentCoordinateSystem.Settings.LocalParameters.RotationZParameters;
         set => this.SelectedCoordinateSystem.AdjustmentCoordinateSystem.Settings.LocalParameters.RotationZParameters = value;
      }

      public ParameterUsage SelectedScaleFactorUsage
      {
         get => this.SelectedCoordinateSystem.AdjustmentCoordinateSystem.Settings.LocalParameters.ScaleFactorParameters;
         set => this.SelectedCoordinateSystem.AdjustmentCoordinateSystem.Settings.LocalParameters.ScaleFactorParameters = value;
      }

      private AdjustmentSettings Settings => this.mAdjustmentSettingMediator.Settings;

      /// <summary>
      /// Discards each system's pending changes and then closes; this method calls nothing on the
      /// project settings mediator.
      /// </summary>
      public void OnCancel()
      {
         foreach (var maViewModel in this.mCoordinateSystems)
            maViewModel.CancelChanges();

         this.CloseCommand.Execute(null);
      }

      /// <summary>
      /// Saves in order: each system's view model, then the project settings through their
      /// mediator, then the adjustment settings, and closes only after all three; an exception from
      /// any save skips the close.
      /// </summary>
      public void OnOk()
      {
         foreach (var maViewModel in this.mCoordinateSystems)
            maViewModel.SaveSettings();

         this.mProjectSettingMediator.SaveSettings();
         this.Settings.Save();
         this.CloseCommand.Execute(null);
      }

      /// <summary>
      /// These execution guards always return true.
      /// </summary>
      private bool CanExecute() => true;

      private bool CanExecuteOk(object o) => true;

      private bool CanExecuteCancel(object o) => true;

      /// <summary>
      /// Returns the project's local transformation; callers apply ?. to it, so a null
      /// transformation maps to default selector values.
      /// </summary>
      private ITransformationSet GetLocalTransformation() => this.mProjectSettingMediator.Settings.LocalTransformation;

      /// <summary>
      /// Derives the selector values from the project's local transformation rather than from the
      /// selected system, overwriting whatever a selection copied in.
      /// </summary>
      private void UpdateTransformationUsages()
      {
         // Falls back to Ellipsoidal when no local transformation exists.
         this.HeightKinds.SelectedValue = this.GetLocalTransformation()?.HeightKind ?? HeightKind.Ellipsoidal;
         // For each rotation axis the result is Unknown when no value is reachable, Ignored when
         // the stored angle is zero, and Fixed otherwise, so an X rotation of 0.3 rad gives Fixed.
         this.RotationXUsage.SelectedValue = this.GetLocalTransformation()?.Rotation.X != null ? (mProjectSettingMediator.Settings.LocalTransformation.Rotation.X.IsZero() ? ParameterUsage.Ignored : ParameterUsage.Fixed) : ParameterUsage.Unknown;
         this.RotationYUsage.SelectedValue = this.GetLocalTransformation()?.Rotation.Y != null ? (mProjectSettingMediator.Settings.LocalTransformation.Rotation.Y.IsZero() ? ParameterUsage.Ignored : ParameterUsage.Fixed) : ParameterUsage.Unknown;
         this.RotationZUsage.SelectedValue = this.GetLocalTransformation()?.Rotation.Z != null ? (mProjectSettingMediator.Settings.LocalTransformation.Rotation.Z.IsZero() ? ParameterUsage.Ignored : ParameterUsage.Fixed) : ParameterUsage.Unknown;
         // The scale counts as Ignored when it is almost 1 within 1E-05 * 0.01 = 1E-07, so a
         // factor of exactly 1 gives Ignored and 1.001 gives Fixed.
         this.ScaleFactorUsage.SelectedValue = this.GetLocalTransformation()?.Scale.Factor != null ? (mProjectSettingMediator.Settings.LocalTransformation.Scale.Factor.IsAlmostEqual(1, 1E-05 * 0.01) ? ParameterUsage.Ignored : ParameterUsage.Fixed) : ParameterUsage.Unknown;
      }

      /// <summary>
      /// Rebuilds the list from CoordinateSystemSettings and re-derives the selectors; any
      /// exception is logged and not rethrown.
      /// </summary>
      private void OnAdjustmentSettingsChanged(AdjustmentSettings o)
      {
         try
         {
            mCoordinateSystems.Clear();
            mCoordinateSystems.AddRange(CoordinateSystemSettings.Select(set => new AdjustmentCoordinateSystemViewModel(set)));
            UpdateTransformationUsages();
         }
         catch (Exception ex)
         {
            Logger.LogException(LogLevel.Error, ex);
         }
      }

      /// <summary>
      /// Re-derives the selectors from the project transformation when a system reports a change.
      /// </summary>
      private void OnCoordinateSystemChanged(AdjustmentCoordinateSystemViewModel o)
      {
         UpdateTransformationUsages();
      }

      private void OnAdjustmentSettingsRefreshed(object o, SettingsRefreshedEventArgs<AdjustmentSettings> args)
      {
         // Keeps the refreshed settings so their default coordinate system can be looked up by
         // name below.
         var settings = args.Setting;

         try
         {
            mCoordinateSystems.Clear();
            mCoordinateSystems.AddRange(CoordinateSystemSettings.Select(set => new AdjustmentCoordinateSystemViewModel(set)));
            // Assigns the field directly, so neither SaveSettings on the old system nor
            // LoadSettings on the new one is called, and this assignment raises no property
            // change. If no system's name matches the default, the field becomes null and the next
            // line throws; the catch logs it and the selectors keep their earlier values.
            mSelectedCoordinateSystem = mCoordinateSystems.FirstOrDefault(viewModel => viewModel.AdjustmentCoordinateSystem.Name == settings.DefaultAdjustmentCoordinateSystem.Name);
            HeightKinds.SelectedValue = mSelectedCoordinateSystem.AdjustmentCoordinateSystem.Settings.HeightKind;
            RotationXUsage.SelectedValue = mSelectedCoordinateSystem.AdjustmentCoordinateSystem.Settings.LocalParameters.RotationXParameters;
            RotationYUsage.SelectedValue = mSelectedCoordinateSystem.AdjustmentCoordinateSystem.Settings.LocalParameters.RotationYParameters;
            RotationZUsage.SelectedValue = mSelectedCoordinateSystem.AdjustmentCoordinateSystem.Settings.LocalParameters.RotationZParameters;
            ScaleFactorUsage.SelectedValue = mSelectedCoordinateSystem.AdjustmentCoordinateSystem.Settings.LocalParameters.ScaleFactorParameters;
            // Runs last, so its transformation-derived values replace the usages just copied from
            // the default system.
            UpdateTransformationUsages();
         }
         catch (Exception ex)
         {
            // Errors are logged at Error level and not rethrown, so a failed refresh does not
            // propagate back to the mediator that raised the event.
            Logger.LogException(LogLevel.Error, ex);
         }
      }
   }
}

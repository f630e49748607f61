using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.UserControls.Wizard;

namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    /// <summary>
    /// WizardPageTransformationSourceViewModel
    /// </summary>
    public partial class WizardPageTransformationSourceViewModel : WizardPageViewModelBase
    {
        /// <summary>
        /// Controls the point usage filter.
        /// </summary>
        /// <param name="controlPointUsage">The control point usage.</param>
        /// <param name="controlPointPair">The control point.</param>
        /// <param name="transformationMethod">The transformation method.</param>
        /// <param name="heightKind">The expected height kind.</param>
        /// <returns></returns>
        private static bool ControlPointUsageFilter(ControlPointUsage controlPointUsage, object controlPointPair, TransformationMethod transformationMethod, HeightKind heightKind)
        {
            // The display predicate always passes a ControlPointPairViewModel, which also
            // implements IControlPointPair; any other object throws InvalidCastException here.
            var pair = (IControlPointPair)controlPointPair;

            switch (controlPointUsage)
            {
                // Ignored is offered for every pair regardless of method or height kind, so a pair
                // can always be excluded.
                case ControlPointUsage.Ignored:
                    {
                        return true;
                    }

                case ControlPointUsage.Target:
                    {
                        IPosition position = pair.SourcePoint?.Position;

                        if (position == null)
                        {
                            return false;
                        }

                        // Target needs a local destination, and is never offered for Classical3D
                        // even when the destination is local.
                        if (!pair.DestinationPoint.Position.IsLocal())
                        {
                            return false;
                        }

                        return transformationMethod != TransformationMethod.Classical3D;
                    }

                case ControlPointUsage.Fixed:
                    {
                        IPosition position = pair.SourcePoint?.Position;

                        if (position == null)
                        {
                            return false;
                        }

                        // Fixed needs a WGS84 cartesian source whose height kind matches the
                        // selected one, and is never offered for Classical3D.
                        if (!position.IsWGS84Cartesian())
                        {
                            return false;
                        }

                        if (transformationMethod == TransformationMethod.Classical3D)
                        {
                            return false;
                        }

                        return position.CRS.HeightKind == heightKind;
                    }

                case ControlPointUsage.Transformed:
                    {
                        IPosition position = pair.SourcePoint?.Position;

                        if (position == null)
                        {
                            return false;
                        }

                        // For Classical3D any pair with a source position may be transformed;
                        // destination kind and height kind are not checked.
                        if (transformationMethod == TransformationMethod.Classical3D)
                        {
                            return true;
                        }

                        if (!pair.DestinationPoint.Position.IsLocalCartesian())
                        {
                            return false;
                        }

                        return position.CRS.HeightKind == heightKind;
                    }

                default:
                    // The shared enum also holds the usages of other pair lists; this wizard offers none of them.
                    return false;
            }
        }

        /// <summary>
        /// Attempts to set the local file name of the passed object.
        /// </summary>
        /// <param name="cscsModel">The CSCS model.</param>
        /// <remarks>
        /// When <see cref="ICscsModel.LocalFileName"/> is blank, the file is looked up in the database.
        /// </remarks>
        /// <returns><see langword="true"/>, if the name is set successfully; otherwise, <see langword="false"/>.</returns>
        private static bool TrySetCscsModelLocalFileName(ref ICscsModel cscsModel)
        {
            if (cscsModel == null)
                return false;

            string localFileName = cscsModel.LocalFileName;
            if (string.IsNullOrEmpty(localFileName))
            {
                // Only a null or empty name triggers the database lookup; a whitespace name skips
                // it and is then rejected by the next check.
#if OTHER_DOMAIN_VERSION
                localFileName = TransformationDatabase.FindLocalFileName(cscsModel);
#endif
            }

            if (string.IsNullOrWhiteSpace(localFileName))
                return false;

            if (!File.Exists(localFileName))
                return false;

            // The model is cloned before writing when it is read-only, so the caller's reference
            // may be replaced; this is why the parameter is passed by ref.
            cscsModel = cscsModel.CloneIfReadOnly();
            cscsModel.LocalFileName = localFileName;

            return true;
        }

        /// <summary>
        /// Attempts to set a file name for a <paramref name="geoidModel"/> if it has none.
        /// </summary>
        /// <param name="geoidModel">The geoid model.</param>
        /// <returns><see langword="true"/>, if the given geoid model has an existing file or a file in the database is found; otherwise, <see langword="false"/>.</returns>
        private static bool TrySetGeoidModelLocalFileName(ref IGeoidModel geoidModel)
        {
            if (geoidModel == null)
                return false;

            string geoidFileName = geoidModel.FileName;
            if (string.IsNullOrEmpty(geoidFileName))
            {
                // Same lookup rule as for the CSCS model: only a null or empty file name is looked
                // up in the database.
#if OTHER_DOMAIN_VERSION
                geoidFileName = TransformationDatabase.FindGeoidFile(geoidModel);
#endif
            }

            if (string.IsNullOrWhiteSpace(geoidFileName))
                return false;

            if (!File.Exists(geoidFileName))
                return false;

            // May replace the caller's reference with a writable clone before the file name is
            // set.
            geoidModel = geoidModel.CloneIfReadOnly();
            geoidModel.FileName = geoidFileName;

            return true;
        }

        /// <summary>
        /// Adds the control point pair.
        /// </summary>
        /// <param name="sourceTechnicalPoint">The source technical point.</param>
        /// <param name="destinationTechnicalPoint">The destination technical point.</param>
        private void AddControlPointPair(ITechnicalPoint sourceTechnicalPoint, ITechnicalPoint destinationTechnicalPoint)
        {
            IPosition sourcePosition = sourceTechnicalPoint.Position;

            if (!sourcePosition.IsValid)
            {
                Logger.Warn("{0} has no valid position and is not added as control point.", sourceTechnicalPoint);
                return;
            }

            // NaN marks that no local height was taken; the one-point localization step below
            // relies on this check.
            double sourceHeight = double.NaN;

            if (sourcePosition.IsLocalCartesian())
            {
                // The local height must be read before the position is converted to WGS84, because
                // the conversion changes its Z.
                sourceHeight = sourcePosition.GetZ();
            }

            if (!sourcePosition.IsWGS84Cartesian())
            {
                // The source position is converted in place, so the source technical point itself
                // ends up in WGS84 cartesian.
#if OTHER_DOMAIN_VERSION
                sourcePosition.ConvertToWGS84Cartesian();
#else
                sourcePosition.ConvertWGS84EllipsoidalToCartesian();
#endif
            }

            var controlPointSource = new ControlPoint(sourceTechnicalPoint);
            IPosition destinationPosition = destinationTechnicalPoint.Position;

            // With a projection set, non-Classical3D methods accept only local destinations; the
            // pair is dropped with a warning instead of being added.
            if (!destinationPosition.IsLocal() &&
                this.selectedTransformationMethod != TransformationMethod.Classical3D &&
                TransformationWizardContext.EmptyProjection != this.TransformationWizardContext.TransformationSettings.SelectedProjection)
            {
                Logger.Warn("{0} is using projection, but not external points may be used. Pointing.ExternalPoint will be disabled.", destinationTechnicalPoint);
                return;
            }

            var controlPointDestination = new ControlPoint(destinationTechnicalPoint);

            // With one-point localization and WGS84 as height source, the destination keeps the
            // source's original local height rather than its own.
            if (this.SelectedTransformationMethod == TransformationMethod.Classical3D &&
                this.TransformationWizardContext.UseOnePointLocalizationMethod &&
                this.TransformationWizardContext.TransformationSettings is TransformationSettingsClassical3DViewModel settingsViewModel &&
                settingsViewModel.SelectedHeightSourceKind == HeightSourceKind.WGS84 &&
                !double.IsNaN(sourceHeight) &&
                controlPointDestination.Position.HasZ())
            {
                controlPointDestination.Position.SetZ(sourceHeight);
            }

            if (!destinationPosition.IsLocalCartesian() && this.selectedTransformationMethod == TransformationMethod.Classical3D)
            {
                // Classical3D needs a local cartesian destination; only the local variable is
                // passed, and the pair's position comes from the technical point.
                this.TryConvertToLocalCartesian(ref destinationPosition);
            }

            var controlPointPair = new ControlPointPair();
            controlPointPair.SourcePoint = controlPointSource;
            controlPointPair.DestinationPoint = controlPointDestination;

#if OTHER_DOMAIN_VERSION
            controlPointPair.Deviation = IntersectionPointList.NoDeviationInLocal;
#endif

            // Outside Classical3D, a destination without a height of the selected kind can only
            // serve as a target; otherwise the pair starts as transformed.
            if (this.SelectedTransformationMethod != TransformationMethod.Classical3D &&
                !(destinationTechnicalPoint.HasZ() && destinationTechnicalPoint.Position.CRS.HeightKind == this.selectedHeightKind))
            {
                controlPointPair.ControlPointUsage = ControlPointUsage.Target;
            }
            else
            {
                controlPointPair.ControlPointUsage = ControlPointUsage.Transformed;
            }

            ControlPointPairViewModel controlPointPairViewModel = this.transformationViewModel.TryBoxAdditional<ControlPointPairViewModel>(controlPointPair);

            // Pairs are keyed by source point name, so picking the same source again replaces the
            // older pair instead of adding a duplicate.
            IControlPointPair existingControlPointPair = this.controlPointPairs.FirstOrDefault(
                pair => string.Equals(pair.SourcePoint?.PointId, controlPointPairViewModel.SourcePoint?.PointId));

            if (existingControlPointPair != null)
            {
                this.controlPointPairs.Remove(existingControlPointPair);

                ControlPointPairGridViewModel existingGridViewModel = this.ControlPointPairGridViewModels.FirstOrDefault(
                    viewModel => viewModel.ControlPointPair == existingControlPointPair);

                if (existingGridViewModel != null)
                {
                    // Unsubscribed before removal so the replaced grid row no longer triggers
                    // transformation redetermination.
                    existingGridViewModel.PropertyChanged -= this.OnControlPointUsageChanged;
                    this.ControlPointPairGridViewModels.Remove(existingGridViewModel);
                }
            }

            this.controlPointPairs.Add((IControlPointPair)controlPointPairViewModel);

            var controlPointPairGridViewModel = new ControlPointPairGridViewModel(this.ViewModelContext, controlPointPairViewModel, string.Empty);

            // The predicate reads the current method and height kind on each call, so the offered
            // usages follow later selection changes without rebuilding rows.
            controlPointPairGridViewModel.ControlPointUsages.DisplayPredicate =
                usage => ControlPointUsageFilter((ControlPointUsage)usage, controlPointPairViewModel, this.selectedTransformationMethod, this.selectedHeightKind);

            controlPointPairGridViewModel.PropertyChanged += this.OnControlPointUsageChanged;

            this.ControlPointPairGridViewModels.Add(controlPointPairGridViewModel);

            this.NotifyOfErrorChange(nameof(WizardPageTransformationSourceViewModel.ControlPointPairGridViewModels));

            // Validation is disabled after the error notification, so adding a pair is not
            // reported as a user validation failure.
            this.ValidationContext.DisableValidation();
        }

        /// <summary>
        /// Gets a string / object dictionary with key values of the details for the wizard header.
        /// </summary>
        private Dictionary<string, object> GetDetails()
        {
            var result = new Dictionary<string, object>
            {
                { Resources.Wizard_Transformation_Settings_ItemHeader_TransformationName, this.TransformationWizardContext.TransformationViewModel.Name },
                { Resources.Wizard_Transformation_Settings_ItemHeader_TransformationType, EnumTranslationProvider.GetTranslation(this.SelectedTransformationMethod) }
            };

            return result;
        }

        /// <summary>
        /// Called when [control point usage changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void OnControlPointUsageChanged(object sender, PropertyChangedEventArgs e)
        {
            // Row view models raise many property changes; only a usage change should redetermine
            // the transformation.
            if (!string.Equals(e.PropertyName, nameof(ControlPointPairGridViewModel.ControlPointUsage)))
                return;

            // The result is stored before the error notification so the page's error state
            // reflects the new determination.
            this.isValidTransformationDetermination = this.TryDetermineTransformation();

            this.NotifyOfErrorChange(nameof(WizardPageTransformationSourceViewModel.ControlPointPairGridViewModels));

            this.ValidationContext.DisableValidation();
#if OTHER_DOMAIN_VERSION
            this.OnValidationChangedRaiseProgress();
#endif
        }

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Both the settings view model and the one-point flag affect which method is shown, so
            // either change refreshes the selected method.
            if (string.Equals(e.PropertyName, nameof(TransformationWizardContext.TransformationViewModel)) ||
                string.Equals(e.PropertyName, nameof(TransformationWizardContext.UseOnePointLocalizationMethod)))
            {
                this.NotifyOfPropertyChange(nameof(this.SelectedTransformationMethod));
                this.NotifyOfPropertyChange(nameof(TransformationViewModel));

                return;
            }

            if (string.Equals(e.PropertyName, nameof(this.TransformationWizardContext)))
            {
                // Whichever picker has no project takes the other's, so the two source pickers
                // start on the same project; if both are set, neither changes.
                if (this.ProjectPointPickerViewModelSourceB.SelectedProject == null)
                {
                    this.ProjectPointPickerViewModelSourceB.SelectedProject = this.ProjectPointPickerViewModelSourceA.SelectedProject;
                }
                else if (this.ProjectPointPickerViewModelSourceA.SelectedProject == null)
                {
                    this.ProjectPointPickerViewModelSourceA.SelectedProject = this.ProjectPointPickerViewModelSourceB.SelectedProject;
                }

                return;
            }

            if (string.Equals(e.PropertyName, nameof(TransformationSettingsViewModel.TransformationMethod)))
            {
                this.NotifyOfPropertyChange(nameof(TransformationViewModel));
            }
        }

        /// <summary>
        /// Called when [transformation calculation options changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnTransformationCalculationOptionsChanged(object sender, System.EventArgs e)
        {
            // A settings view model that is not a TransformationSettingsViewModel is treated as
            // Classical3D.
            var method = this.TransformationWizardContext.TransformationSettings is TransformationSettingsViewModel viewModel ?
                viewModel.TransformationMethod : TransformationMethod.Classical3D;

            if (method == TransformationMethod.Classical3D)
            {
                // For Classical3D the options are enabled only when at least one calculation
                // option is chosen; QuickGround never enables them.
                this.IsCalculationOptionsEnabled = this.TransformationWizardContext.TransformationCalculationOptions != TransformationCalculationOptions.None;
            }
            else if (method == TransformationMethod.QuickGround)
            {
                this.IsCalculationOptionsEnabled = false;
            }
            else
            {
                this.IsCalculationOptionsEnabled = true;
            }
        }
    }
}

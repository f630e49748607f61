namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{
    using Caliburn.Micro;
    using Geomatics;
    using Alrinor.Sprout.ComponentModel.Validation;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Dom.Windows;
    using Alrinor.Sprout.Dom.Windows.Coding;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Interactivity.Overlay;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;
    using NLog;
    using System.ComponentModel;
    using System.Linq;

    internal sealed partial class CreateTechnicalPointViewModel
        : CreateObjectViewModel,
          IHandle<ModelChangedEventArgs>
    {
        #region Methods

        #region Private Methods

        private void UnRegisterExtendedPropertyChanged(ExtendedTechnicalPoint extendedTechnicalPoint)
        {
            if ((this.projectPerspective == null) || (extendedTechnicalPoint == null))
            {
                return;
            }

            // Once the perspective is disposed, nothing is detached from the position and quality
            // objects.
            if (this.projectPerspective.IsDisposed)
            {
                return;
            }

            var extendedPosition = extendedTechnicalPoint.Position;

            if (extendedPosition != null)
            {
                extendedPosition.PropertyChanged -= this.OnExtendedPositionPropertyChanged;

                // Quality can be null even when a position exists, so it is checked on its own
                // before detaching its handler.
                if (extendedPosition.Quality != null)
                {
                    extendedPosition.Quality.PropertyChanged -= this.OnExtendedQualityPropertyChanged;
                }
            }
        }

        private string ValidateCode(TechnicalPointViewModel technicalPointViewModel)
        {
            // The cast throws if the point does not implement ICodeContainer.
            return CodeInfoViewModel.ValidateCode((ICodeContainer)technicalPointViewModel.AbstractPoint);
        }

        private string ValidatePointId(TechnicalPointViewModel vm)
        {
            // Both a null and an empty identifier count as missing; a null return means the
            // identifier is valid.
            if (string.IsNullOrEmpty(vm.AbstractPoint.PointId))
            {
                return Resources.CreatePoint_NewPointOne;
            }

            return null;
        }

        private bool ValidateTechnicalPoint(TechnicalPointViewModel technicalPointViewModel)
        {
            var validationContext = technicalPointViewModel.BoxingContext.ValidationContext;
            validationContext.Validate();

            if (validationContext.HasAnyErrors)
            {
                // Gathering and joining the violated rules only happens when debug logging is on,
                // so normal runs skip that cost.
                if (Logger.IsDebugEnabled)
                {
                    // Comparing by rule equality keeps a rule that fails on several properties
                    // from appearing more than once in the log line.
#if OTHER_DOMAIN_VERSION
                    var violatedRules = validationContext.GetViolatedRules().Distinct(ValidationRuleEqualityComparer.Default).ToList();
#endif

#if OTHER_DOMAIN_VERSION
                    Logger.Debug("ValidationContext {0} {1}: {2}", validationContext.HasValidationErrors(), validationContext.HasViewErrors, string.Join("; ", violatedRules));
#endif
                }

                return false;
            }

            // Errors are cleared only after a passing run; on failure they stay in the context.
#if OTHER_DOMAIN_VERSION
            validationContext.Clear();
#endif

            return true;
        }

        /// <summary>
        /// The quality passed on is read again from the current selection each time, so it follows
        /// the selected point rather than the sender; it is null when no point, position or quality
        /// is selected.
        /// </summary>
        private void OnSelectedQualityPropertyChanged(object sender, PropertyChangedEventArgs e) => this.OnCoordinateQualityPropertyChanged(sender, e, this.SelectedExtendedTechnicalPoint?.Position?.Quality);

        #endregion Private Methods

        #endregion Methods
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Utility;
using Contracts = Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    /// <summary>
    ///     Defines the PropertyGrid presenter for stereo pair entities.
    /// </summary>
    internal sealed partial class StereoPairPresenter : EntityPresenter<IStereoPair>,
                                                        IHandle<ModelChangedEventArgs>
    {
        #region Validation
        /// <summary>
        ///     Validate the input and output coordinates.
        /// </summary>
        /// <param name="flyoutId">The flyout destination.</param>
        /// <param name="viewModel">The flyout view model.</param>
        public override void HandleAcceptedFlyout(string flyoutId,
                                                  object viewModel)
        {
            // Without a technical point there is nothing to validate, so accepted flyouts of every
            // kind are ignored.
            if (technicalPointViewModel == null)
            {
                return;
            }

#if OTHER_DOMAIN_VERSION
            if (flyoutId.EqualsIgnoreCase(UIExtensions.ValidateCoordinateFlyout))
            {
                // 1st validate the data.
                this.PrepareForValidation(technicalPointViewModel);

                var validator =
                    technicalPointViewModel as IDataValidator;

                if (validator != null)
                {
                    // After the general preparation, each property the validator reports is
                    // prepared on its own so per-field validation errors show in the flyout.
                    var validation=validator.Validation.GetValidatedProperties(validator);

                    foreach (string validatedField in validation)
                    {
                        this.PrepareForValidation(technicalPointViewModel, validatedField);
                    }
                }
            }
            else if (flyoutId.EqualsIgnoreCase(UIExtensions.ValidateSimplifiedCoordinateFlyout))
            {
                var tpvm =
                    technicalPointViewModel as TechnicalPointViewModel;

                if (tpvm != null)
                {
                    // The simplified flyout only raises a change of the coordinate order property
                    // so bindings re-read it; no validation runs on this path.
                    tpvm.RaisePropertyChanged(StereoPairPresenter.CoordinateOrderProperty);
                }
            }
#endif
        }
        #endregion
        #region Save/Cancel

        /// <summary>
        /// Determines whether this instance is modified.
        /// </summary>
        public override bool IsModified()
        {
            var entity = this.ViewModel;
            var technicalPoint = entity?.TechnicalPoint;
#if OTHER_DOMAIN_VERSION
            var curCode = technicalPoint?.CodeViewModel;
#endif
            // Only the first code instance is compared; any further instances never affect the
            // result.
#if OTHER_DOMAIN_VERSION
            var initialCodeInstance = technicalPoint?.CodeInstances?.FirstOrDefault();
#endif

            if (technicalPoint == null)
            {
                return false;
            }

#if OTHER_DOMAIN_VERSION
            if (initialCodeInstance == null)
            {
                // With no initial code instance, the point counts as modified as soon as any code
                // other than NoCode is set, including a null code.
                return curCode != CodeInfoViewModel.NoCode;
            }
            else
            {
                // A null or NoCode current code with an initial code present falls through to
                // return true, so clearing an existing code always counts as a change.
                if ((curCode != null) && (curCode != CodeInfoViewModel.NoCode))
                {
#if OTHER_DOMAIN_VERSION
                    return !Dom.Coding.CodeableExtensions.Equals(curCode, initialCodeInstance);
#endif
                }
            }
#endif

            return true;
        }
        #endregion
        #region ModelChangedEventArgs.Handle
        /// <summary>
        /// Handles the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            // A reload message, or a presenter with no view model or technical point yet, is
            // ignored; nothing here is rebuilt on reload.
            if (message.Reload || ViewModel == null || technicalPointViewModel == null)
            {
                return;
            }

            // Only image-group changes that IsRelevantImageGroup accepts trigger a selection
            // refresh; the else-branch is skipped in that case, even if layers or code tables
            // changed in the same message.
#if OTHER_DOMAIN_VERSION
            if (message.ChangedEntitiesOfType<ImageGroup>().Any(this.IsRelevantImageGroup))
            {
                try
                {
                    // The flag is cleared while the selection refreshes and restored in the
                    // finally block, so an exception from Refresh can never leave it stuck at
                    // false.
                    IsSelectionRefreshRequired = false;
                    this.Selection.Refresh();
                }
                finally
                {
                    IsSelectionRefreshRequired = true;
                }
            }
            else if (message.AnyChangesOfType<Layer>()
                     || message.AnyChangesOfType<CodeLookupTable>()
                     || message.AnyChangesOfType<CodeTable>()
                     || message.AnyChangesOfType<GenericSettings>())
            {
                // Re-reads the coordinate order from the current project settings, since a
                // GenericSettings change may have altered it; this runs before PrepareViewModel so
                // the rebuilt view model uses the new order.
                UpdateCoordinateOrder(this.ActiveProject.ProjectSettings.Current);
                this.PrepareViewModel();

                // We need to refresh the layer list.
                this.RefreshLayer();
            }
#endif
        }
        #endregion
        #region Creation
        #region CreateBoxingContext
        /// <summary>
        /// Create boxing context.
        /// </summary>
        protected override BoxingContext CreateBoxingContext(PropertyGridItem item)
        {
            BoxingContext boxing = base.CreateBoxingContext(item);
            // These properties are left out of the property grid; they hold collections, clouds,
            // surfaces, images or shapes that are not shown as plain values.
            boxing.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IImageGroup, List<IImageStation>>(ag => ag.ImageStations));
            boxing.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IImage, ISetup>(image => image.InstrumentSetup));
            boxing.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IMvsApplication, IScan>(m => m.SparsePointCloud));
            boxing.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IMvsApplication, ISurface>(m => m.DSM));
            boxing.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IMvsApplication, IScan>(m => m.DensePointCloud));
            boxing.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IMvsApplication, IGeoreferencedImage>(m => m.Orthophoto));
            boxing.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IFeature, IShape>(f => f.Shape));
            boxing.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IImage, List<IEntity>>(f => f.Owners));            
            return boxing;
        }
        #endregion
        #region EntityPresenter.OnPresenterAttached
        /// <summary>
        /// On view presenter attached.
        /// </summary>    
        protected override void OnPresenterAttached()
        {
            base.OnPresenterAttached();

            // The coordinate order must be known before the coordinate values are written and the
            // view model is prepared below.
            this.UpdateCoordinateOrder(this.ActiveProject.ProjectSettings.Current);

            // Subscribing makes this presenter receive ModelChangedEventArgs through the IHandle
            // implementation.
            this.eventAggregator.Subscribe(this);
            
            this.coordinator.ImagePointPicked += this.OnImagePointPicked;
            this.coordinator.ImagePointRemoved += this.OnImagePointRemoved;
            this.coordinator.EditModeChanged += this.OnEditModeChanged;

            if (this.IsCreateObjectMode)
            {
                // Create-object mode is only ever switched on here, never switched off.
#if OTHER_DOMAIN_VERSION
                this.coordinator.IsCreateObjectMode = true;
#endif
            }

            if (technicalPointViewModel != null)
            {
                if (technicalPointViewModel.CoordinateDisplayManager != null)
                {
                    // Coordinate values and the local and WGS84 display handlers are set up only
                    // when a display manager exists.
#if OTHER_DOMAIN_VERSION
                    this.WritePropertyValues(technicalPointViewModel, coordinateProperties);
#endif
#if OTHER_DOMAIN_VERSION
                    technicalPointViewModel.Output.ToLocalDisplay().ValuesChanged += this.OnLocalDisplayChanged;
#endif
#if OTHER_DOMAIN_VERSION
                    technicalPointViewModel.CoordinateDisplayManager.Output.ToWgs84().ValuesChanged += OnWgs84DisplayChanged;
#endif
                }

                this.RegisterQualityDisplayManagerEvents();

                this.PrepareViewModel();

                RefreshLayer();
            }

            // The coordinator is notified after the view model is prepared and the layers
            // refreshed, so it sees the final state.
            this.coordinator.NotifyViewModelUpdated();            

            this.InitializeForwardIntersection();
        }
        #endregion
        #endregion
    }
}

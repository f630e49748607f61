namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    #region Namespace Imports

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Input;

    using Caliburn.Micro;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Imaging.Applications;
    using Alrinor.Sprout.Dom.Windows;
    using Alrinor.Sprout.Dom.Windows.Imaging;
    using Alrinor.Sprout.Dom.Windows.Imaging.Applications;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geomatics.Imaging;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Workspace;


    #endregion

    /// <summary>
    /// Defines the presenter ViewModel for <see cref="IStereoPair"/> image point qualities.
    /// </summary>
    internal sealed partial class StereoPairPresenter : EntityPresenter<IStereoPair>, IHandle<ModelChangedEventArgs>
    {
        #region Protected Methods

        /// <summary>
        /// Tears down everything attached while the panel was shown. Measuring state is released on
        /// the coordinator before its events are unhooked and its active group is cleared, because
        /// the release calls take the still-set ActiveImageGroupViewModel.
        /// </summary>
        protected override void OnPresenterDetached()
        {
            base.OnPresenterDetached();

            var coordinateDisplayManager = (this.technicalPointViewModel as IHaveCoordinateDisplayManager)?
                .CoordinateDisplayManager;

            if (coordinateDisplayManager != null)
            {
                coordinateDisplayManager.LocalDisplayChanged -= this.OnLocalDisplayChanged;
                coordinateDisplayManager.WGS84DisplayChanged -= this.OnWgs84DisplayChanged;
            }

            this.UnregisterQualityDisplayManagerEvents();

            if (this.coordinator != null)
            {
                if (this.forwardIntersection != null)
                {
                    // Only released when this presenter started a forward intersection, so a
                    // detach without editing leaves the coordinator's measuring state alone.
                    this.coordinator.ReleaseForwardIntersection(this.coordinator.ActiveImageGroupViewModel);
                }

                if (this.remotePoint != null)
                {
                    this.coordinator.ReleaseRemotePoint(this.coordinator.ActiveImageGroupViewModel);
                }

                this.coordinator.ImagePointPicked -= this.OnImagePointPicked;
                this.coordinator.ImagePointRemoved -= this.OnImagePointRemoved;
                this.coordinator.EditModeChanged -= this.OnEditModeChanged;

                // Cleared only after both releases above, which still need the active group.
                this.coordinator.ActiveImageGroupViewModel = null;

                this.coordinator.ActiveStereoPair = null;

#if OTHER_DOMAIN_VERSION
                this.coordinator.SetIntersectionMode(ImageIntersectionMode.None);
#endif

                this.coordinator.IsEditMode = false;

                this.coordinator.NotifyViewModelUpdated();
            }

            // Reset even without a coordinator so a later InitializeForwardIntersection is not
            // stopped by its non-null guard.
            this.forwardIntersection = null;

            this.remotePoint = null;

            this.eventAggregator.Unsubscribe(this);

            this.stereoPairViewModel.PropertyChanged -= this.OnIntersectionModeChanged;
        }

        protected override void OnProjectSettingsChanged()
        {
            base.OnProjectSettingsChanged();

            var projectSettings = this.ActiveProject.ProjectSettings.Current;

            this.RefreshOrdinates(this.technicalPointViewModel, this.coordinateProperties);

            this.UpdateCoordinateOrder(projectSettings);

            this.UpdateCoordinateQualityDisplayKinds();

            this.UpdatePositionQualityDisplay();
        }

        #endregion

        #region Private Methods

        private void ApplyAnnotations()
        {
            var technicalPointViewModel = this.technicalPointViewModel as TechnicalPointViewModel;

            if (technicalPointViewModel == null)
            {
                return;
            }

            // Creates Info only on the first non-empty value. An all-empty point gets no Info, and
            // every copy below is then skipped.
            void EnsureInfo(string value)
            {
                if (!string.IsNullOrEmpty(value) && technicalPointViewModel.Info == null)
                {
                    technicalPointViewModel.Info =
                        technicalPointViewModel.TryBoxAdditional<IPointInfo>(new PointInfo());
                }
            }

#if OTHER_DOMAIN_VERSION
            EnsureInfo(technicalPointViewModel.Description);

            // Re-checked after each EnsureInfo because an earlier empty value may have left Info
            // null while a later one creates it. Once Info exists, even empty values are copied so
            // cleared fields overwrite stale ones.
            if (technicalPointViewModel.Info != null)
            {
                technicalPointViewModel.Info.Description = technicalPointViewModel.Description;
            }
#endif

            EnsureInfo(technicalPointViewModel.Annotation1);

            if (technicalPointViewModel.Info != null)
            {
                technicalPointViewModel.Info.Annotation1 = technicalPointViewModel.Annotation1;
            }

            EnsureInfo(technicalPointViewModel.Annotation2);

            if (technicalPointViewModel.Info != null)
            {
                technicalPointViewModel.Info.Annotation2 = technicalPointViewModel.Annotation2;
            }

            EnsureInfo(technicalPointViewModel.Annotation3);

            if (technicalPointViewModel.Info != null)
            {
                technicalPointViewModel.Info.Annotation3 = technicalPointViewModel.Annotation3;
            }

            EnsureInfo(technicalPointViewModel.Annotation4);

            if (technicalPointViewModel.Info != null)
            {
                technicalPointViewModel.Info.Annotation4 = technicalPointViewModel.Annotation4;
            }
        }

        private void CanRemoveImageObservation(object sender, CanExecuteRoutedEventArgs canExecuteRoutedEventArgs)
        {
            canExecuteRoutedEventArgs.Handled = false;
            canExecuteRoutedEventArgs.CanExecute = this.stereoPairViewModel?.CurrentImage != null
                                                   && this.stereoPairViewModel.CurrentObservation != null;
        }

        /// <summary>
        /// Starts intersection measuring only for a stereo pair application result whose root is a
        /// writable image group and only while the coordinator is in edit mode. It runs once per
        /// attachment, since a non-null forwardIntersection returns early.
        /// </summary>
        private void InitializeForwardIntersection()
        {
            if (!this.isStereoPairApplicationResult)
            {
                return;
            }

            if (this.forwardIntersection != null)
            {
                return;
            }

            if (this.PropertyViewModel.CurrentRootViewModel == null)
            {
                return;
            }

#if OTHER_DOMAIN_VERSION
            if (this.PropertyViewModel.CurrentRootViewModel.DataPersistence.IsReadOnly)
            {
                return;
            }
#endif

            ImageGroupViewModel imageGroupViewModel = this.PropertyViewModel.CurrentRootViewModel as ImageGroupViewModel;

            if (imageGroupViewModel == null)
            {
                return;
            }

            if (!this.coordinator.IsEditMode)
            {
                return;
            }

#if OTHER_DOMAIN_VERSION
            this.forwardIntersection = this.coordinator.InitializeForwardIntersection(imageGroupViewModel);
#endif

            // A remote point needs a selectable intersection mode. Without it only the forward
            // intersection is set up.
            if (!this.stereoPairViewModel.CanSelectIntersectionMode)
            {
                return;
            }

#if OTHER_DOMAIN_VERSION
            this.remotePoint = this.coordinator.InitializeRemotePoint(imageGroupViewModel);
#endif
        }

        private void OnAbstractPointPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var abstractPoint = this.technicalPointViewModel?.AbstractPoint as AbstractPointViewModel;

            if (abstractPoint == null)
            {
                return;
            }

            // Only a change of CodeInfo re-syncs the code instances. Other abstract point changes
            // are ignored.
            if (!string.Equals(e.PropertyName, "CodeInfo"))
            {
                return;
            }

            this.RefreshLayer();

#if OTHER_DOMAIN_VERSION
            var codeInfoViewModel = abstractPoint.CodeInfo as CodeInfoViewModel;

            if (codeInfoViewModel != null && codeInfoViewModel != CodeInfoViewModel.NoCode)
            {
                // A coded point with no instance gets one, named after the code, so the attribute
                // sync below always has an element at index 0.
                if (abstractPoint.CodeInstances == null || abstractPoint.CodeInstances.Count == 0)
                {
                    abstractPoint.CodeInstances = new List<ICodeInstance>
                                                      {
                                                          abstractPoint.TryBoxAdditional<ICodeInstance>(
                                                              new CodeInstance(codeInfoViewModel.Name))
                                                      };
                }

                if (codeInfoViewModel.CodeInfo?.Code != null)
                {
                    // Prunes attributes that the code does not define before completing the
                    // missing ones, so the first instance ends up matching the new code. Only the
                    // first instance is synced.
                    CodeInstance.PruneAttributes(
                        codeInfoViewModel.CodeInfo.Code,
                        abstractPoint.CodeInstances[0],
                        this.looseCodes);

                    CodeInstance.CompleteAttributes(codeInfoViewModel.CodeInfo.Code, abstractPoint.CodeInstances[0]);
                }
            }

#endif
            // Notified and applied even when the code was cleared to NoCode, so the view drops the
            // old code.
            abstractPoint.NotifyOfPropertyChange("CodeInstances");

            abstractPoint.NotifyOfPropertyChange("Code");

#if OTHER_DOMAIN_VERSION
            abstractPoint.ApplyChanges();
#endif
        }

        private void OnCoordinateQualityKindChanged(object sender, EventArgs e)
        {
            this.UpdatePositionQualityDisplay();
        }

        private void OnImagePointRemoved(object sender, ImagePointRemovedEventArgs message)
        {
            this.RemoveImageObservation(message.ImageObservation);
        }

        private void OnEditModeChanged(object sender, EventArgs e)
        {
            if (!this.coordinator.IsEditMode)
            {
                return;
            }

            // When the quick quality update handles the change, the intersection mode is left as
            // the user set it.
#if OTHER_DOMAIN_VERSION
            if (this.QuickUpdateCoordinateQuality())
            {
                return;
            }
#endif

            if (this.stereoPairViewModel == null)
            {
                return;
            }

            // On entering edit mode the default is ray space. The explicit notification makes
            // bound views refresh even if the value was already RaySpace.
#if OTHER_DOMAIN_VERSION
            this.stereoPairViewModel.IntersectionMode = ImageIntersectionMode.RaySpace;
#endif

            this.stereoPairViewModel.NotifyOfPropertyChange("IntersectionMode");
        }

        #endregion
    }
}

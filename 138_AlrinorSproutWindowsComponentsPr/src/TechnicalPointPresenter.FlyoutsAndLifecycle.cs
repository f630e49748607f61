using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal sealed partial class TechnicalPointPresenter : EntityPresenter<ITechnicalPoint>, IHandle<ModelChangedEventArgs>
    {
        public override void HandleAcceptedFlyout(string flyoutId, object viewModel)
        {
            // Dispatches on the dialog id; an id that matches none of the branches is ignored and
            // nothing is applied.
            if (flyoutId == "UnreadableFlyoutIdA")
            {
#if OTHER_DOMAIN_VERSION
                ((IAbstractPointViewModel)base.ViewModel.AbstractPoint).ApplyChanges();
#endif
                IDataValidator dataValidator = this.technicalPointViewModel.AbstractPoint as IDataValidator;
                if (dataValidator != null)
                {
                    // After ApplyChanges, every validated property raises its error change again
                    // so the grid rechecks values that the dialog may have made valid or invalid.
                    foreach (string text in dataValidator.ValidationContext.GetValidatedProperties(dataValidator))
                    {
                        ((INotifyDataErrorInfoEx)dataValidator).NotifyOfErrorChange(text);
                    }
                }
            }
            else if (flyoutId == "GNSSCableMarkEditFlyout")
            {
#if OTHER_DOMAIN_VERSION
                this.technicalPointViewModel.UpdateGnssMeasurementMetadata("GNSSCableMarkEditFlyout");
#endif
            }
            else if (flyoutId == "UnreadableFlyoutIdB")
            {
                GNSSAntennaHeightFlyoutViewModel gnssantennaHeightFlyoutViewModel = viewModel as GNSSAntennaHeightFlyoutViewModel;
                if (gnssantennaHeightFlyoutViewModel != null)
                {
                    IGNSSPppMeasurementInfo gnssPppMeasurementInfo = base.ViewModel.GNSSPppMeasurementInfo;
                    if (gnssPppMeasurementInfo != null)
                    {
                        // With direct height, or with no known offset (NaN), the reading is stored
                        // as the antenna height unchanged; otherwise the offset is added, e.g. a
                        // reading of 1.500 with offset 0.065 stores 1.565. Without the NaN check a
                        // missing offset would turn the stored height into NaN.
#if OTHER_DOMAIN_VERSION
                        gnssPppMeasurementInfo.AntennaHeight = ((gnssPppMeasurementInfo.IsDirectHeight || double.IsNaN(gnssPppMeasurementInfo.AntennaHeightOffset)) ? gnssantennaHeightFlyoutViewModel.HeightReading : (gnssantennaHeightFlyoutViewModel.HeightReading + gnssPppMeasurementInfo.AntennaHeightOffset));
                        gnssPppMeasurementInfo.AntennaCarrierOffset = gnssantennaHeightFlyoutViewModel.AntennaCarrierOffset;
#endif
                        GNSSPppMeasurementInfoViewModel gnssppMeasurementInfoViewModel = base.ViewModel.GNSSPppMeasurementInfo as GNSSPppMeasurementInfoViewModel;
                        if (gnssppMeasurementInfoViewModel != null)
                        {
                            // The horizontal offset is derived from the values set above, so the
                            // grid is told it changed; this is raised only when the info object is
                            // the view model type that supports notification.
                            gnssppMeasurementInfoViewModel.NotifyOfPropertyChange("HorizontalAntennaOffset");
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Reports a change only in the primary feature code: the first code instance on the point
        /// is compared with the code chosen in the panel. Other edits are not considered here.
        /// </summary>
        public override bool IsModified()
        {
            if (base.ViewModel == null)
            {
                return false;
            }
#if OTHER_DOMAIN_VERSION
            CodeInfoViewModel primaryCodeInfoViewModel = (CodeInfoViewModel)((IAbstractPointViewModel)base.ViewModel.AbstractPoint).PrimaryCodeInfoViewModel;
            List<ICodeInstance> codeInstances = ((IAbstractPoint)base.ViewModel.AbstractPoint).CodeInstances;
            // An empty or null code list is treated the same as a point with no code.
            ICodeInstance primaryCodeInfoCodeInstance = (codeInstances != null) ? codeInstances.FirstOrDefault() : null;
            if (primaryCodeInfoCodeInstance != null)
            {
                // The point has a code but the panel shows NoCode, so the code was cleared.
                if (primaryCodeInfoViewModel == CodeInfoViewModel.NoCode)
                {
                    return true;
                }
                if (primaryCodeInfoViewModel.CodeId != primaryCodeInfoCodeInstance.CodeId)
                {
                    return true;
                }
            }
            else if (primaryCodeInfoViewModel != CodeInfoViewModel.NoCode)
            {
                return true;
            }
            return false;
#else
            return false;
#endif
        }


        /// <summary>
        /// The view model is cached before anything else uses technicalPointViewModel; the display
        /// manager handlers added here are removed in OnPresenterDetached with the same handler
        /// methods.
        /// </summary>
        protected override void OnPresenterAttached()
        {
            base.OnPresenterAttached();
            this.technicalPointViewModel = (TechnicalPointViewModel)base.ViewModel;
            this.UpdateCoordinateOrder(this.ActiveProject.ProjectSettings.Current);
            if (this.technicalPointViewModel != null && this.technicalPointViewModel.CoordinateDisplayManager != null)
            {
#if OTHER_DOMAIN_VERSION
                this.UpdateVisibleProperties(this.technicalPointViewModel, this.coordinateProperties);
#endif
                this.technicalPointViewModel.CoordinateDisplayManager.LocalDisplayChanged += new EventHandler(this.OnLocalDisplayChanged);
                this.technicalPointViewModel.CoordinateDisplayManager.WGS84DisplayChanged += new EventHandler(this.OnWgs84DisplayChanged);
            }
            // Property definitions load on background tasks so attaching does not wait for them;
            // failures are logged by the continuation rather than thrown.
            if (((IMetadataProvider)base.ViewModel.AbstractPoint).IsEntity())
            {
#if OTHER_DOMAIN_VERSION
                Task.Factory.StartNew(this.LoadEntityPropertyDefinitions).ContinueWithErrorLogging();
#endif
            }
            // Point property definitions are loaded only when the point can be edited.
#if OTHER_DOMAIN_VERSION
            if (!this.technicalPointViewModel.IsReadOnly)
            {
                Task.Factory.StartNew(this.LoadPointPropertyDefinitions).ContinueWithErrorLogging();
            }
#endif
            // Both subscriptions are undone in OnPresenterDetached; leaving either in place would
            // keep delivering events to a detached presenter.
#if OTHER_DOMAIN_VERSION
            this.DocumentContext.CoordinateSystemSettings.EventAggregator.Subscribe((IWeakEventListener)this);
#endif
            this.eventAggregator.Subscribe(this);
            this.PrepareViewModel();
            this.RefreshLayer();
        }


        /// <summary>
        /// Clears the cached properties and dialog view model and removes every handler and
        /// subscription added on attach, so the presenter can be attached again cleanly.
        /// </summary>
        protected override void OnPresenterDetached()
        {
#if OTHER_DOMAIN_VERSION
            this.RemoveSelectedLayerChangedListener();
#endif
            this.timeSeriesPositionDifferenceEastingProperty = null;
            this.timeSeriesPositionDifferenceNorthingProperty = null;
            this.timeSeriesPositionDifferenceHeightProperty = null;
            this.gnssAntennaHeightFlyoutViewModel = null;
            if (this.technicalPointViewModel != null && this.technicalPointViewModel.CoordinateDisplayManager != null)
            {
                this.technicalPointViewModel.CoordinateDisplayManager.LocalDisplayChanged -= new EventHandler(this.OnLocalDisplayChanged);
                this.technicalPointViewModel.CoordinateDisplayManager.WGS84DisplayChanged -= new EventHandler(this.OnWgs84DisplayChanged);
            }
            if (this.DocumentContext != null)
            {
                ISettingGovernor<CoordinateSystemSettings> coordinateSystemSettings = this.DocumentContext.CoordinateSystemSettings;
                if (coordinateSystemSettings != null)
                {
                    var eventAggregator = coordinateSystemSettings.EventAggregator;
                    if (eventAggregator != null)
                    {
                        eventAggregator.Unsubscribe(this);
                    }
                }
            }
            this.eventAggregator.Unsubscribe(this);
        }


        protected override void OnProjectSettingsChanged()
        {
            // The settings are read before the base call and that snapshot is used for the
            // coordinate order below.
            ProjectSettings current = this.ActiveProject.ProjectSettings.Current;
            base.OnProjectSettingsChanged();
#if OTHER_DOMAIN_VERSION
            this.UpdateVisibleProperties(this.technicalPointViewModel, this.coordinateProperties);
#endif
            this.UpdateCoordinateOrder(current);
            this.UpdateCoordinateQualityDisplayKinds();
            this.UpdatePositionQualityDisplay();
        }


        /// <summary>
        /// Accepts only the Normal and TransformTarget roles; the argument must be a PointRole or
        /// the cast throws.
        /// </summary>
        private static bool PointRolePredicate(object arg)
        {
            PointRole pointRole = (PointRole)arg;
            if (pointRole != PointRole.Normal)
            {
                return pointRole == PointRole.TransformTarget;
            }
            return true;
        }


        /// <summary>
        /// Moves the LayerChanged handler from the previously tracked layer to the one now
        /// selected, so at most one layer is listened to. When the selection is not a
        /// LayerPropertyViewModel, nothing is listened to and the tracked layer becomes null.
        /// </summary>
        private void AddSelectedLayerChangedListener()
        {
            if (this.oldLayerViewModel != null)
            {
                this.oldLayerViewModel.LayerChanged -= new EventHandler(this.LayerSettingsChanged);
            }
            IAbstractPointViewModel abstractPointViewModel = base.ViewModel.AbstractPoint as IAbstractPointViewModel;
            LayerViewModelProvider.LayerPropertyViewModel layerPropertyViewModel = ((abstractPointViewModel != null) ? abstractPointViewModel.SelectedLayer : null) as LayerViewModelProvider.LayerPropertyViewModel;
            if (layerPropertyViewModel != null)
            {
                layerPropertyViewModel.LayerChanged += new EventHandler(this.LayerSettingsChanged);
            }
            this.oldLayerViewModel = layerPropertyViewModel;
        }


        /// <summary>
        /// Copies the note and the four annotations to Info. Info is created only when one of these
        /// texts is non-empty; once it exists, every field is copied, including empty ones, so
        /// cleared text also clears the stored value.
        /// </summary>
        private void ApplyAnnotations()
        {
            if (!string.IsNullOrEmpty(this.technicalPointViewModel.Annotation1))
            {
                if (this.technicalPointViewModel.Info == null)
                {
                    this.technicalPointViewModel.Info = this.technicalPointViewModel.TryBoxAdditional<IPointInfo>(new PointInfo());
                }
            }
            if (this.technicalPointViewModel.Info != null)
            {
                this.technicalPointViewModel.Info.Annotation1 = this.technicalPointViewModel.Annotation1;
            }
            if (!string.IsNullOrEmpty(this.technicalPointViewModel.Note))
            {
                if (this.technicalPointViewModel.Info == null)
                {
                    this.technicalPointViewModel.Info = this.technicalPointViewModel.TryBoxAdditional<IPointInfo>(new PointInfo());
                }
            }
            if (this.technicalPointViewModel.Info != null)
            {
                this.technicalPointViewModel.Info.Note = this.technicalPointViewModel.Note;
            }
            if (!string.IsNullOrEmpty(this.technicalPointViewModel.Annotation2))
            {
                if (this.technicalPointViewModel.Info == null)
                {
                    this.technicalPointViewModel.Info = this.technicalPointViewModel.TryBoxAdditional<IPointInfo>(new PointInfo());
                }
            }
            if (this.technicalPointViewModel.Info != null)
            {
                this.technicalPointViewModel.Info.Annotation2 = this.technicalPointViewModel.Annotation2;
            }
            if (!string.IsNullOrEmpty(this.technicalPointViewModel.Annotation3))
            {
                if (this.technicalPointViewModel.Info == null)
                {
                    this.technicalPointViewModel.Info = this.technicalPointViewModel.TryBoxAdditional<IPointInfo>(new PointInfo());
                }
            }
            if (this.technicalPointViewModel.Info != null)
            {
                this.technicalPointViewModel.Info.Annotation3 = this.technicalPointViewModel.Annotation3;
            }
            if (!string.IsNullOrEmpty(this.technicalPointViewModel.Annotation4))
            {
                if (this.technicalPointViewModel.Info == null)
                {
                    this.technicalPointViewModel.Info = this.technicalPointViewModel.TryBoxAdditional<IPointInfo>(new PointInfo());
                }
            }
            if (this.technicalPointViewModel.Info != null)
            {
                this.technicalPointViewModel.Info.Annotation4 = this.technicalPointViewModel.Annotation4;
            }
        }


        /// <summary>
        /// Returns false when there is no view model, display manager or selected local kind, and
        /// also when the current position is already of the selected kind, since converting it to
        /// its own kind would change nothing.
        /// </summary>
        private bool CanConvertToSelectedLocalPosition(object arg)
        {
            TechnicalPointViewModel technicalPointViewModel = this.technicalPointViewModel;
            object obj;
            if (technicalPointViewModel == null)
            {
                obj = null;
            }
            else
            {
                CoordinateDisplayManager coordinateDisplayManager = technicalPointViewModel.CoordinateDisplayManager;
                if (coordinateDisplayManager == null)
                {
                    obj = null;
                }
                else
                {
                    var selectedLocalPositionDisplayKind = coordinateDisplayManager.ActiveLocalPositionDisplayKind;
                    if (selectedLocalPositionDisplayKind == null)
                    {
                        obj = null;
                    }
                    else
                    {
                        obj = selectedLocalPositionDisplayKind.Value;
                    }
                }
            }
            object obj2 = obj;
            // The chain above returns null at the first missing link, which leaves the result with
            // no value.
            CoordinateDisplayManager.LocalPositionDisplayKind? localPositionDisplayKind = obj2 as CoordinateDisplayManager.LocalPositionDisplayKind?;
            if (localPositionDisplayKind == null)
            {
                return false;
            }
            CoordinateDisplayManager.LocalPositionDisplayKind valueOrDefault = localPositionDisplayKind.GetValueOrDefault();
            if (this.technicalPointViewModel.Position.IsLocalGrid() && valueOrDefault == CoordinateDisplayManager.LocalPositionDisplayKind.Grid)
            {
                return false;
            }
#if OTHER_DOMAIN_VERSION
            if (this.technicalPointViewModel.Position.IsCamera() && valueOrDefault == CoordinateDisplayManager.LocalPositionDisplayKind.Camera)
            {
                return false;
            }
#endif
            if (this.technicalPointViewModel.Position.IsLocalCartesian() && valueOrDefault == CoordinateDisplayManager.LocalPositionDisplayKind.Cartesian)
            {
                return false;
            }
            return true;
        }
    }
}

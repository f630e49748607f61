/*
 * Drives the property grid for a stereo pair of images. It builds the grid's row definitions,
 * fills the coordinate-quality and coordinate rows from the pair's technical point, and keeps the
 * pair's image group and remote point in step with model changes. Model-change messages arrive
 * through HandleAsync, which runs one branch per message and mostly hands work to
 * UpdateImagesAsync or UpdateUnitBasedProperties on the UI thread. UpdateImagesAsync rebuilds
 * observations and codes and starts RefreshImageGroup, whose cancellation source is shared across
 * calls so that only the newest preparation runs to the end. Deactivation, or a message that
 * arrives while inactive, detaches the remote point and drops the cached image group.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Imaging.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geomatics.Contracts.Imaging;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Workspace.Project;
using NLog;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal sealed partial class StereoPairPresenter : EntityPresenter<IStereoPair>,
        IHandle<ModelChangedEventArgs>
    {
        /// <summary>
        /// Yields a single binding that links the RemoveImageObservation command to the two
        /// handlers below. Because this is an iterator, nothing is created until the caller
        /// enumerates it, and each enumeration builds a fresh CommandBinding.
        /// </summary>
        public IEnumerable<CommandBinding> GetCommandBindings()
        {
            yield return new CommandBinding(
                Commands.RemoveImageObservation,
                this.RemoveImageObservation,
                this.CanRemoveImageObservation
                );
        }

        /// <summary>
        /// Performs the removal entirely through the view model; the presenter keeps no state of
        /// its own about which observation is removed.
        /// </summary>
        private void RemoveImageObservation(object sender, ExecutedRoutedEventArgs e)
        {
            this.EntityViewModel.RemoveImageObservation();
        }

        /// <summary>
        /// Command availability is decided by the view model alone. WPF re-queries this handler as
        /// focus and input state change, so the view-model check should stay cheap.
        /// </summary>
        private void CanRemoveImageObservation(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.EntityViewModel.CanRemoveImageObservation();
        }

        /// <summary>
        /// The parameterless overload refreshes against the technical point the view model
        /// currently holds; a null point there takes the reset branch of the overload further down.
        /// </summary>
        protected override void UpdateUnitBasedProperties()
        {
            this.UpdateUnitBasedProperties(this.EntityViewModel.TechnicalPoint);
        }

        /// <summary>
        /// Image group of the presented stereo pair. It is captured in ContextModelChanged and set
        /// back to default when a model message arrives while the presenter is inactive, and most
        /// methods here dereference it without a null check.
        /// </summary>
        private IImageGroup imageGroup;
        /// <summary>
        /// Cancellation source of the most recent preparation started by RefreshImageGroup; each
        /// new refresh cancels and disposes the previous source before replacing it.
        /// </summary>
        private CancellationTokenSource prepareOperation;

        /// <summary>
        /// Starts a delayed, cancellable preparation of the image group on a background task. Each
        /// call cancels the previous token, so in a quick series of refreshes inside the delay
        /// window only the last one reaches PrepareAsync; the earlier ones stop at Task.Delay or at
        /// the explicit cancellation check. The method is async void, so callers cannot await it or
        /// see its exceptions.
        /// </summary>
        private async void RefreshImageGroup()
        {
            // On the first call the field is still null and nothing is cancelled; on later calls
            // the pending run is cancelled so its delay ends early.
            if (this.prepareOperation != null)
            {
                this.prepareOperation.Cancel();
                this.prepareOperation.Dispose();
            }

            // A fresh source is created for every refresh. Its token is copied into a local, so
            // the background lambda keeps using this run's token even after a later call replaces
            // the field.
            this.prepareOperation = new CancellationTokenSource();

            var cancellationToken = this.prepareOperation.Token;

            // The current image changes only when the group has a main image; with none, the view
            // model keeps whatever image it showed before.
            var image = this.imageGroup.GetFirstMainImage();
            if (image != null)
            {
                this.EntityViewModel.CurrentImage = image;
            }

            // Remote-point availability and the loaded flag are set before the delay, so the UI
            // reflects a refresh at once while the expensive preparation waits.
            await Task
                .Factory.StartNew(async () =>
                {
                    // Until probed, remote points are invalid!
                    this.EntityViewModel.CanRemotePoint = false;

                    this.EntityViewModel.ImageGroup.IsLoaded = true;

                    // The delay gives a following refresh a window to cancel this one; a cancelled
                    // token makes Task.Delay throw here, so the steps after it are skipped.
                    await Task.Delay(Constants.StereoPairRemotePointManagerDelayInMilliSeconds, cancellationToken);

                    // Covers a cancellation that lands just as the delay completes, so
                    // PrepareAsync never starts for a superseded refresh.
                    cancellationToken.ThrowIfCancellationRequested();

                    await this.EntityViewModel.ImageGroup.PrepareAsync(cancellationToken);
                })
                .ContinueWithErrorLogging();
        }

        /// <summary>
        /// Teardown on deactivation, in this order: stop any pending preparation of this group,
        /// cancel the base presenter's grid aggregation and layer update, then detach the remote
        /// point so it no longer works against a group that is not shown.
        /// </summary>
        protected override void ContextOnDeactivating(object sender, DeactivationEventArgs e)
        {
            this.imageObservationCoordinator.CancelPrepare(this.EntityViewModel.ImageGroup);

            base.CancelPropertyGridBoundObjectAggregation();

            base.CancelLayerUpdate();

            this.ClearRemotePoint();
        }

        /// <summary>
        /// Undoes what ContextModelChanged sets up: the remote point is unbound from the image
        /// group and returned to Poll mode. CanRemotePoint is cleared even when the group has no
        /// remote point, so remote-point actions are switched off after every clear.
        /// </summary>
        private void ClearRemotePoint()
        {
            if (this.EntityViewModel.ImageGroup.RemotePoint != null)
            {
                this.EntityViewModel.ImageGroup.RemotePoint.SetImageGroup(null, null);
                this.EntityViewModel.ImageGroup.RemotePoint.CalculationMode = RemotePointCalculationMode.Poll;
            }

            this.EntityViewModel.CanRemotePoint = false;
        }

        /// <summary>
        /// Reacts only to a change of the project's coordinate system, and only while a technical
        /// point is shown.
        /// </summary>
        protected override void ProjectPropertyChanged(PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CoordinateSystem" &&
                this.EntityViewModel.TechnicalPoint != null)
            {
                // Setup with default first clears state tied to the old point (for a null point,
                // Setup sets DisplayLayer to default), then Setup runs again with the same point
                // so everything derived from the coordinate system is rebuilt.
                this.Setup(default);
                this.Setup(this.EntityViewModel.TechnicalPoint);
                // The centroid is re-applied from the current image's model, so a current image
                // must be set whenever a technical point is present.
                this.OnGroupCentroidPositionChanged(
                    this.EntityViewModel.CurrentImage.Model.GroupCentroidPosition);

                if (this.EntityViewModel.UseSelectedPoint)
                {
                    this.TryUpdateSelectedPoint(this.Project);
                }
            }
        }

        /// <summary>
        /// Builds the grid's row definitions. Rows keep insertion order, each Name binds to a
        /// view-model property, and several rows are found again later by their localized
        /// DisplayName through Single, so those display names must stay present and unique or
        /// Single throws. The body has no await, so it runs to completion before the method
        /// returns.
        /// </summary>
        protected override async void InitializePropertyDefinitions()
        {
            var p = Resources.PropertyDefinitionName_Kind;
            var d = Resources.PropertyDefinitionDescription_Kind;
            // Every row added here is read only; the grid only displays these values, and edits
            // flow through the view model and its managers.
            var pd = new PropertyDefinition
            {
                Name = "Kind",
                DisplayName = p,
                Description = d,
                PropertyType = typeof(ImageObservationKind),
                IsReadOnly = true
            };
            this.EntityViewModel.PropertyDefinitions.Add(pd);
            //
            p = Resources.PropertyDefinitionName_V;
            d = Resources.PropertyDefinitionDescription_V;
            // The angles are bound as strings, so any formatting or units happen before the value
            // reaches the grid.
            pd = new PropertyDefinition
            {
                Name = nameof(StereoPairViewModel.VerticalAngle),
                DisplayName = p,
                Description = d,
                PropertyType = typeof(string),
                IsReadOnly = true
            };
            this.EntityViewModel.PropertyDefinitions.Add(pd);
            //
            p = Resources.PropertyDefinitionName_HorizontalAngle;
            d = Resources.PropertyDefinitionDescription_HorizontalAngle;
            pd = new PropertyDefinition
            {
                Name = nameof(StereoPairViewModel.HorizontalAngle),
                DisplayName = p,
                Description = d,
                PropertyType = typeof(string),
                IsReadOnly = true
            };
            this.EntityViewModel.PropertyDefinitions.Add(pd);
            //
            p = Resources.PropertyDefinitionName_FreeStation;
            d = Resources.PropertyDefinitionDescription_FreeStation;
            pd = new PropertyDefinition
            {
                Name = nameof(this.EntityViewModel.FreeStationId),
                DisplayName = p,
                Description = d,
                PropertyType = typeof(string),
                IsReadOnly = true
            };
            this.EntityViewModel.PropertyDefinitions.Add(pd);
            //
            p = Resources.PropertyDefinitionName_FreeStationId;
            d = Resources.PropertyDefinitionDescription_FreeStationId;
            pd = new PropertyDefinition
            {
                Name = nameof(StereoPairViewModel.FreeStationName),
                DisplayName = p,
                Description = d,
                PropertyType = typeof(string),
                IsReadOnly = true
            };
            this.EntityViewModel.PropertyDefinitions.Add(pd);
            //
            p = Resources.PropertyDefinitionName_HasCodeInformation;
            d = Resources.PropertyDefinitionDescription_HasCodeInformation;
            // The only boolean among the read-only rows; it reports whether code information is
            // attached.
            pd = new PropertyDefinition
            {
                Name = nameof(StereoPairViewModel.HasCodeInformation),
                DisplayName = p,
                Description = d,
                PropertyType = typeof(bool),
                IsReadOnly = true
            };
            this.EntityViewModel.PropertyDefinitions.Add(pd);
            //
            p = Resources.PropertyDefinitionName_Attributes;
            d = Resources.PropertyDefinitionDescription_Attributes;
            pd = new PropertyDefinition
            {
                Name = nameof(StereoPairViewModel.Attributes),
                DisplayName = p,
                Description = d,
                PropertyType = typeof(string),
                IsReadOnly = true
            };
            this.EntityViewModel.PropertyDefinitions.Add(pd);
            //
            p = Resources.PropertyDefinitionName_PointAnnotation;
            d = Resources.PropertyDefinitionDescription_PointAnnotation;
            pd = new PropertyDefinition
            {
                Name = nameof(this.EntityViewModel.PointAnnotation),
                DisplayName = p,
                Description = d,
                PropertyType = typeof(string),
                IsReadOnly = true
            };
            this.EntityViewModel.PropertyDefinitions.Add(pd);
            //
            p = Resources.PropertyDefinitionName_Layer;
            d = Resources.PropertyDefinitionDescription_Layer;
            pd = new PropertyDefinition
            {
                Name = nameof(this.EntityViewModel.DisplayLayer),
                DisplayName = p,
                Description = d,
                PropertyType = typeof(string),
                IsReadOnly = true
            };
            this.EntityViewModel.PropertyDefinitions.Add(pd);
            //
            p = Resources.PropertyDefinitionName_BestFittingCoordinateQualityChecking;
            d = Resources.PropertyDefinitionDescription_BestFittingCoordinateQualityChecking;
            // The two best-fitting rows are typed as strings because
            // UpdateCoordinateQualityChecking and UpdateCoordinateQuality store preformatted text
            // in them.
            pd = new PropertyDefinition
            {
                Name = nameof(StereoPairViewModel.CoordinateQualityChecking),
                DisplayName = p,
                Description = d,
                PropertyType = typeof(string),
                IsReadOnly = true
            };
            this.EntityViewModel.PropertyDefinitions.Add(pd);
            //
            p = Resources.PropertyDefinitionName_BestFittingCoordinateQuality;
            d = Resources.PropertyDefinitionDescription_BestFittingCoordinateQuality;
            pd = new PropertyDefinition
            {
                Name = nameof(StereoPairViewModel.CoordinateQuality),
                DisplayName = p,
                Description = d,
                PropertyType = typeof(string),
                IsReadOnly = true
            };
            this.EntityViewModel.PropertyDefinitions.Add(pd);

            // Finds the best-fitting quality row by display name and creates its display manager,
            // starting at the first display kind. Whenever that manager raises
            // CoordinateQualityKindChanged, both best-fitting strings are rebuilt from the view
            // model's technical point.
            pd = this
                .EntityViewModel.PropertyDefinitions.Single(p =>
                    (string)p.DisplayName == Resources.PropertyDefinitionName_BestFittingCoordinateQuality);
            var qualityDisplayManager = new QualityDisplayManager(Resources.PropertyDisplayName_BestFittingCoordinateQualityDisplayKind)
            {
                SelectedCoordinateQualityDisplayKind = QualityDisplayManager.CoordinateQualityDisplayKinds.First()
            };
            qualityDisplayManager.CoordinateQualityKindChanged += qualityDisplayManager_CoordinateQualityKindChanged;
            // Create a new category to hold the new property. 
            var category = new PropertyDefinition
            {
                Name = "ComboLayout",
                DisplayName = Resources.PropertyDefinitionName_CoordinateQualityChecking,
                Description = Resources.PropertyDefinitionDescription_CoordinateQualityChecking,
                PropertyType = typeof(QualityChecking)
            };
            //
            // Add the category property to the custom properties so it will be displayed. 
            this.EntityViewModel.PropertyDefinitions.Add(category);

            // The timestamp definition is stored on the view model and not added to the list, so
            // it forms no row here; ContextModelChanged later hands it to the remote point.
            this.EntityViewModel.TimestampPropertyDefinition = new PropertyDefinition
            {
                Name = "Timestamp",
                DisplayName = Resources.PropertyDefinitionName_RemotePointTimestamp,
                Description = Resources.PropertyDefinitionDescription_RemotePointTimestamp,
                PropertyType = typeof(DateTime)
            };

            // The checking category added above is looked up by its display name. Its manager
            // starts at the first quality kind, and raising QualityKindChanged rebuilds only the
            // checking string, not the overall quality.
            pd = this
                .EntityViewModel.PropertyDefinitions.Single(p =>
                    (string)p.DisplayName == Resources.PropertyDefinitionName_CoordinateQualityChecking);
            var qualityCheckingDisplayManager = new QualityDisplayManager(Resources.PlaceholderText_QualityDisplayName)
            {
                SelectedQualityKind = QualityDisplayManager.CoordinateQualityKinds.First()
            };
            qualityCheckingDisplayManager.QualityKindChanged += qualityCheckingDisplayManager_QualityKindChanged;
            //
            p = Resources.PropertyDefinitionName_ForwardIntersectionCoordinateQualityChecking;
            d = Resources.PropertyDefinitionDescription_ForwardIntersectionCoordinateQualityChecking;
            // The forward-intersection rows follow the same string pattern, filled by the two
            // forward-intersection update methods.
            pd = new PropertyDefinition
            {
                Name = nameof(StereoPairViewModel.ForwardIntersectionCoordinateQualityChecking),
                DisplayName = p,
                Description = d,
                PropertyType = typeof(string),
                IsReadOnly = true
            };
            this.EntityViewModel.PropertyDefinitions.Add(pd);
            //
            p = Resources.PropertyDefinitionName_ForwardIntersectionCoordinateQuality;
            d = Resources.PropertyDefinitionDescription_ForwardIntersectionCoordinateQuality;
            pd = new PropertyDefinition
            {
                Name = nameof(StereoPairViewModel.ForwardIntersectionCoordinateQuality),
                DisplayName = p,
                Description = d,
                PropertyType = typeof(string),
                IsReadOnly = true
            };
            this.EntityViewModel.PropertyDefinitions.Add(pd);

            // The forward-intersection manager starts at the first display kind; its
            // CoordinateQualityKindChanged event rebuilds both forward-intersection strings
            // together.
            pd = this
                .EntityViewModel.PropertyDefinitions.Single(p =>
                    (string)p.DisplayName == Resources.PropertyDefinitionName_ForwardIntersectionCoordinateQuality);
            var forwardIntersectionQualityDisplayManager = new QualityDisplayManager(Resources.PropertyDisplayName_ForwardIntersectionCoordinateQualityDisplayKind)
            {
                SelectedCoordinateQualityDisplayKind = QualityDisplayManager.CoordinateQualityDisplayKinds.First()
            };
            forwardIntersectionQualityDisplayManager.CoordinateQualityKindChanged += forwardIntersectionQualityDisplayManager_CoordinateQualityKindChanged;
            
            // The settings are captured before the coordinate rows are added and are used once the
            // rows exist, to set up the coordinate order combo box.
            var coordinateSystemSettings = this.Project.Settings.CoordinateSystemSettings;

            // Create a new category to hold the new property. 
            var gip = new PropertyDefinition {
                Name = "CoordinateSystemGroup",
                DisplayName = Resources.PropertyDefinitionName_CoordinateSystem,
                Description = Resources.PropertyDefinitionDescription_CoordinateSystem,
                PropertyType = typeof(CoordinateOrder)
            };
            //
            // Add the category property to the custom properties so it will be displayed. 
            this.EntityViewModel.PropertyDefinitions.Add(gip);
            //
            var lgp = new PropertyDefinition {
                Name = nameof(ICoordinateSystemSettings.ShowLocalCartesian),
                DisplayName = Resources.PropertyDefinitionName_Local_Cartesian,
                Description = Resources.PropertyDefinitionDescription_Local_Cartesian,
                PropertyType = typeof(bool)
            };
            // The four boolean toggles, one per coordinate frame, are bound by name to the
            // settings properties; UpdateCoordinateSystemSettingPropertyDefinition later switches
            // all four together according to the coordinate order.
            this.EntityViewModel.PropertyDefinitions.Add(lgp);
            lgp = new PropertyDefinition {
                Name = nameof(ICoordinateSystemSettings.ShowLocalGeodetic),
                DisplayName = Resources.PropertyDefinitionName_Local_Geodetic,
                Description = Resources.PropertyDefinitionDescription_Local_Geodetic,
                PropertyType = typeof(bool)
            };
            this.EntityViewModel.PropertyDefinitions.Add(lgp);
            //
            var wgp = new PropertyDefinition {
                Name = nameof(ICoordinateSystemSettings.ShowWGS84Cartesian),
                DisplayName = Resources.PropertyDefinitionName_WGS84_Cartesian,
                Description = Resources.PropertyDefinitionDescription_WGS84_Cartesian,
                PropertyType = typeof(bool)
            };
            this.EntityViewModel.PropertyDefinitions.Add(wgp);
            wgp = new PropertyDefinition {
                Name = nameof(ICoordinateSystemSettings.ShowWGS84Geodetic),
                DisplayName = Resources.PropertyDefinitionName_WGS84_Geodetic,
                Description = Resources.PropertyDefinitionDescription_WGS84_Geodetic,
                PropertyType = typeof(bool)
            };
            this.EntityViewModel.PropertyDefinitions.Add(wgp);

            // The local Cartesian toggle is used as the reference row and is passed with the
            // coordinate-system group to EnsurePropertyOrder; Single throws if that name appears
            // more than once.
            var pivot = this.EntityViewModel.PropertyDefinitions.Single(p =>
                (string)p.Name == nameof(ICoordinateSystemSettings.ShowLocalCartesian)
            );

            EnsurePropertyOrder(gip, pivot);

            // And now the combo box for coordinate order
            this.SetupCoordinateOrderPropertyDefinition(coordinateSystemSettings);
            // The subscription keeps the combo selection and the four toggles in step with later
            // CoordinateOrder changes; the setup call above applied the current value once.
            this.project.Settings.CoordinateSystemSettings.PropertyChanged += this.CoordinateSystemSettingPropertyChanged;
        }

        #region CoordinateSystem Settings

        /// <summary>
        /// Turns the existing CoordinateOrder row into a combo box whose allowed values come from
        /// the generated coordinate orders, then syncs its selection to the settings' current
        /// order. First throws if no row with that Name is in the list.
        /// </summary>
        private void SetupCoordinateOrderPropertyDefinition(ICoordinateSystemSettings settings)
        {
            var propertyDefinitionList = this.EntityViewModel.PropertyDefinitions;
            var allowedValues = PropertyGridViewModel.GenerateCoordinateOrders();
            var comboBoxPropertyDefinition = propertyDefinitionList.First(pd => pd.Name == nameof(ICoordinateSystemSettings.CoordinateOrder));
            comboBoxPropertyDefinition.EditorType = typeof(PropertyEditorComboBox);
            comboBoxPropertyDefinition.PropertyType = typeof(CoordinateOrder);
            comboBoxPropertyDefinition.AllowedValues = allowedValues;
            this.UpdateCoordinateSystemSettingPropertyDefinition(settings.CoordinateOrder);
        }

        /// <summary>
        /// Re-applies everything that depends on the coordinate order. The same flag, true when the
        /// order lacks 3D, goes to SetVisibility for all four frame toggles, and the combo's
        /// selected index is moved to the matching entry.
        /// </summary>
        private void UpdateCoordinateSystemSettingPropertyDefinition(CoordinateOrder order)
        {
            var propertyDefinitionList = this.EntityViewModel.PropertyDefinitions;
            var comboBoxPropertyDefinition = propertyDefinitionList.First(pd => pd.Name == nameof(ICoordinateSystemSettings.CoordinateOrder));
            var isReadOnly = !order.Has3D();
            this.EntityViewModel.SetVisibility(propertyDefinitionList.Single(p => (string)p.DisplayName == Resources.PropertyDefinitionName_Local_Cartesian), isReadOnly);
            this.EntityViewModel.SetVisibility(propertyDefinitionList.Single(p => (string)p.DisplayName == Resources.PropertyDefinitionName_Local_Geodetic), isReadOnly);
            this.EntityViewModel.SetVisibility(propertyDefinitionList.Single(p => (string)p.DisplayName == Resources.PropertyDefinitionName_WGS84_Cartesian), isReadOnly);
            this.EntityViewModel.SetVisibility(propertyDefinitionList.Single(p => (string)p.DisplayName == Resources.PropertyDefinitionName_WGS84_Geodetic), isReadOnly);
            // Allowed values are read through GetPropertyValue on Key, so each item must expose a
            // Key holding a CoordinateOrder. Single throws when the order is missing or repeated;
            // for example, if the matching item is the third in the list, idx is 2 and that index
            // is written as the combo's selected value.
            var cosList = comboBoxPropertyDefinition.AllowedValues.ToList();
            var cos = cosList.Single(kv => ((CoordinateOrder)kv.GetPropertyValue(nameof(KeyValuePair<CoordinateOrder, string>.Key))) == order);
            var idx = cosList.IndexOf(cos);
            comboBoxPropertyDefinition.AllowedValues.PropertyGridValueContainer.SetValue(ComboBox.SelectedValueProperty, idx);
        }

        /// <summary>
        /// Only CoordinateOrder changes are handled; the sender must be the concrete
        /// CoordinateSystemSettings type for the cast to succeed.
        /// </summary>
        private void CoordinateSystemSettingPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(CoordinateSystemSettings.CoordinateOrder):
                    this.UpdateCoordinateSystemSettingPropertyDefinition(
                        ((CoordinateSystemSettings)sender).CoordinateOrder);
                    break;
            }
        }
        #endregion CoordinateSystem Settings

        /// <summary>
        /// The display kind is read from the view model's technical point, while the values come
        /// from the argument. Standard formats CoordinateQualityChecking, Sigma formats Sigmas, and
        /// Residual is computed; every branch uses the point's Coordinate3DScalarPrecision, and any
        /// other kind leaves the previous string untouched.
        /// </summary>
        private void UpdateCoordinateQualityChecking(TechnicalPoint technicalPoint)
        {
            switch (this.EntityViewModel.TechnicalPoint.CoordinateQualityDisplayKind)
            {
                case CoordinateQualityDisplayKinds.Standard:
                    this.EntityViewModel.CoordinateQualityChecking = technicalPoint.CoordinateQualityChecking.ToDisplayString(technicalPoint.Coordinate3DScalarPrecision);
                    break;
                case CoordinateQualityDisplayKinds.Sigma:
                    this.EntityViewModel.CoordinateQualityChecking = technicalPoint.Sigmas.ToDisplayString(technicalPoint.Coordinate3DScalarPrecision);
                    break;
                case CoordinateQualityDisplayKinds.Residual:
                    this.EntityViewModel.CoordinateQualityChecking = this.GetResidualCoordinateQualityCheckingString(technicalPoint, technicalPoint.Coordinate3DScalarPrecision);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same three-way choice as the checking string, but each branch formats only the Quality
        /// part (or the residual quality) into a single 3D quality text.
        /// </summary>
        private void UpdateCoordinateQuality(TechnicalPoint technicalPoint)
        {
            switch (this.EntityViewModel.TechnicalPoint.CoordinateQualityDisplayKind)
            {
                case CoordinateQualityDisplayKinds.Standard:
                    this.EntityViewModel.CoordinateQuality = technicalPoint.CoordinateQualityChecking.Quality.FormatCoordinateQuality3D(technicalPoint.Coordinate3DScalarPrecision);
                    break;
                case CoordinateQualityDisplayKinds.Sigma:
                    this.EntityViewModel.CoordinateQuality = technicalPoint.Sigmas.Quality.FormatCoordinateQuality3D(technicalPoint.Coordinate3DScalarPrecision);
                    break;
                case CoordinateQualityDisplayKinds.Residual:
                    this.EntityViewModel.CoordinateQuality = this.GetResidualCoordinateQualityString(technicalPoint, technicalPoint.Coordinate3DScalarPrecision);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Shows forward-intersection quality only when the point's role is forward intersection
        /// and its coordinate is a Position with at least one of X, Y or Z; otherwise the failed
        /// text is shown. The kind is read from DisplayCoordinateQualityKind, and Standard formats
        /// Standards here, not CoordinateQualityChecking.
        /// </summary>
        private void UpdateForwardIntersectionCoordinateQualityChecking(TechnicalPoint technicalPoint)
        {
            if (technicalPoint.PointRole.IsForwardIntersection() &&
                technicalPoint.Coordinate is Position position &&
                position.HasXYOrZ()
            ) {
                switch (this.EntityViewModel.TechnicalPoint.DisplayCoordinateQualityKind)
                {
                    case CoordinateQualityDisplayKinds.Standard:
                        this.EntityViewModel.ForwardIntersectionCoordinateQualityChecking = technicalPoint.Standards.ToDisplayString(technicalPoint.Coordinate3DScalarPrecision);
                        break;
                    case CoordinateQualityDisplayKinds.Sigma:
                        this.EntityViewModel.ForwardIntersectionCoordinateQualityChecking = technicalPoint.Sigmas.ToDisplayString(technicalPoint.Coordinate3DScalarPrecision);
                        break;
                    case CoordinateQualityDisplayKinds.Residual:
                        this.EntityViewModel.ForwardIntersectionCoordinateQualityChecking = this.GetResidualCoordinateQualityCheckingString(technicalPoint, technicalPoint.Coordinate3DScalarPrecision);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // ie, unsolved points
                this.EntityViewModel.ForwardIntersectionCoordinateQualityChecking = Resources.ForwardIntersection_Failed;
            }
        }

        /// <summary>
        /// This variant checks only the role flag, so a forward-intersection point without a usable
        /// coordinate still gets a formatted quality while its checking string shows the failed
        /// text.
        /// </summary>
        private void UpdateForwardIntersectionCoordinateQuality(TechnicalPoint technicalPoint)
        {
            if (technicalPoint.PointRole.HasFlag(PointRole.ForwardIntersection))
            {
                switch (this.EntityViewModel.TechnicalPoint.DisplayCoordinateQualityKind)
                {
                    case CoordinateQualityDisplayKinds.Standard:
                        this.EntityViewModel.ForwardIntersectionCoordinateQuality = technicalPoint.Standards.Quality.FormatCoordinateQuality3D(technicalPoint.Coordinate3DScalarPrecision);
                        break;
                    case CoordinateQualityDisplayKinds.Sigma:
                        this.EntityViewModel.ForwardIntersectionCoordinateQuality = technicalPoint.Sigmas.Quality.FormatCoordinateQuality3D(technicalPoint.Coordinate3DScalarPrecision);
                        break;
                    case CoordinateQualityDisplayKinds.Residual:
                        this.EntityViewModel.ForwardIntersectionCoordinateQuality = this.GetResidualCoordinateQualityString(technicalPoint, technicalPoint.Coordinate3DScalarPrecision);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // ie, unsolved points
                this.EntityViewModel.ForwardIntersectionCoordinateQuality = Resources.ForwardIntersection_Failed;
            }
        }

        /// <summary>
        /// Changing the checking kind rebuilds only the checking string, not the overall quality
        /// string.
        /// </summary>
        private void qualityCheckingDisplayManager_QualityKindChanged(object sender, EventArgs e)
        {
            var technicalPoint = this.EntityViewModel.TechnicalPoint;

            this.UpdateCoordinateQualityChecking(technicalPoint);
        }

        /// <summary>
        /// A display-kind change affects both best-fitting strings, so both are rebuilt, the
        /// checking string first.
        /// </summary>
        private void qualityDisplayManager_CoordinateQualityKindChanged(object sender, EventArgs e)
        {
            var technicalPoint = this.EntityViewModel.TechnicalPoint;

            this.UpdateCoordinateQualityChecking(technicalPoint);

            this.UpdateCoordinateQuality(technicalPoint);
        }

        /// <summary>
        /// Both forward-intersection strings are rebuilt from the same technical point whenever
        /// their display kind changes.
        /// </summary>
        private void forwardIntersectionQualityDisplayManager_CoordinateQualityKindChanged(object sender, EventArgs e)
        {
            var technicalPoint = this.EntityViewModel.TechnicalPoint;

            this.UpdateForwardIntersectionCoordinateQualityChecking(technicalPoint);

            this.UpdateForwardIntersectionCoordinateQuality(technicalPoint);
        }

        /// <summary>
        /// Wraps one row update. The row gets SetVisibility false first and the action is
        /// dispatched; if dispatching yields nothing, the fallback runs instead, and SetVisibility
        /// true is restored only when the fallback returns false. If the action was dispatched, the
        /// restore is chained behind it, with reportOnException receiving any failure.
        /// </summary>
        private void InvokeUpdateProperty(
            PropertyDefinition propertyDefinition,
            Action action,
            Action<Exception> reportOnException,
            Func<bool> performOnFallback)
        {
            this.EntityViewModel.SetVisibility(propertyDefinition, false);
            // A null result is the signal that the action could not be scheduled, which selects
            // the fallback path below.
            var action1 = this.BeginInvoke(action);
            if (action1 == null)
            {
                var performedOnFallback = performOnFallback();
                if (!performedOnFallback)
                {
                    // A fallback that returns true keeps the row in the state set by the first
                    // call; every coordinate fallback in this file returns true after hiding its
                    // own fields.
                    this.EntityViewModel.SetVisibility(propertyDefinition, true);
                }
            }
            else
            {
                // Passing the first dispatch as awaitable ties the visibility restore to its
                // completion, and continueOnCapturedContext false lets that continuation run
                // without returning to the captured context.
                this.BeginInvoke(() => this.EntityViewModel.SetVisibility(propertyDefinition, true)
                    , fallback: default
                    , continueOnCapturedContext: false
                    , awaitable: action1
                    , reportOnException
                );
            }
        }

        /// <summary>
        /// Refreshes every unit-dependent row for a technical point. Quality rows always update;
        /// coordinate rows update only when a project is set. Each update goes through
        /// InvokeUpdateProperty, with "unknown" written on failure. A null point clears all these
        /// values instead, provided a view model still exists.
        /// </summary>
        protected override void UpdateUnitBasedProperties(TechnicalPoint technicalPoint)
        {
            if (technicalPoint != null)
            {
                // Timing traces read the shared lap stopwatch, so each logged number is elapsed
                // time against that stopwatch, not the duration of one step.
                this.Log().Debug(AsyncTaskAffinityBranching.lapStopwatch.ElapsedMilliseconds
                    + "ms generating "
                    + nameof(StereoPairPresenter)
                    + ": QualityDisplayManager"
                );
                // Quality rows use a fallback that returns false, so when dispatch fails their row
                // gets SetVisibility true back straight away, without an update.
                this.InvokeUpdateProperty(this.EntityViewModel.PropertyDefinitions.Single(p => (string)p.DisplayName == Resources.PropertyDefinitionName_CoordinateQualityChecking),
                    () =>
                    {
                        this.UpdateCoordinateQualityChecking(technicalPoint);
                    }
                    ,
                    ex =>
                    {
                        this.Log().READ_THIS_EXCEPTION_ThenContinue(ex);

                        this.EntityViewModel.CoordinateQualityChecking = "unknown";
                    }
                    , () => false
                );
                this.Log().Debug(AsyncTaskAffinityBranching.lapStopwatch.ElapsedMilliseconds
                    + "ms generating "
                    + nameof(StereoPairPresenter)
                    + ": "
                    + nameof(StereoPairViewModel.CoordinateQuality)
                );
                this.InvokeUpdateProperty(this.EntityViewModel.PropertyDefinitions.Single(p => (string)p.DisplayName == Resources.PropertyDefinitionName_BestFittingCoordinateQuality),
                    () =>
                    {
                        this.UpdateCoordinateQuality(technicalPoint);
                    }
                    ,
                    ex =>
                    {
                        this.Log().READ_THIS_EXCEPTION_ThenContinue(ex);

                        this.EntityViewModel.CoordinateQuality = "unknown";
                    }
                    , () => false
                );
                this.Log().Debug(AsyncTaskAffinityBranching.lapStopwatch.ElapsedMilliseconds
                    + "ms generating "
                    + nameof(StereoPairPresenter)
                    + ": "
                    + nameof(StereoPairViewModel.ForwardIntersectionCoordinateQualityChecking)
                );
                this.InvokeUpdateProperty(this.EntityViewModel.PropertyDefinitions.Single(p => (string)p.DisplayName == Resources.PropertyDefinitionName_ForwardIntersectionCoordinateQualityChecking),
                    () =>
                    {
                        this.UpdateForwardIntersectionCoordinateQualityChecking(technicalPoint);
                    },
                    ex =>
                    {
                        this.Log().READ_THIS_EXCEPTION_ThenContinue(ex);

                        this.EntityViewModel.ForwardIntersectionCoordinateQualityChecking = "unknown";
                    }
                    , () => false
                );
                this.Log().Debug(AsyncTaskAffinityBranching.lapStopwatch.ElapsedMilliseconds
                    + "ms generating "
                    + nameof(StereoPairPresenter)
                    + ": "
                    + nameof(StereoPairViewModel.ForwardIntersectionCoordinateQuality)
                );
                this.InvokeUpdateProperty(this.EntityViewModel.PropertyDefinitions.Single(p => (string)p.DisplayName == Resources.PropertyDefinitionName_ForwardIntersectionCoordinateQuality),
                    () =>
                    {
                        this.UpdateForwardIntersectionCoordinateQuality(technicalPoint);
                    },
                    ex =>
                    {
                        this.Log().READ_THIS_EXCEPTION_ThenContinue(ex);

                        this.EntityViewModel.ForwardIntersectionCoordinateQuality = "unknown";
                    }
                    , () => false
                );

                // The project is copied once into a local so the four coordinate lambdas, which
                // may run later, all use the same project.
                var project = this.project;

                if (project != null)
                {
                    this.Log().Debug(AsyncTaskAffinityBranching.lapStopwatch.ElapsedMilliseconds
                        + "ms generating "
                        + nameof(StereoPairPresenter)
                        + ": LocalCartesianProperty"
                    );

                    // Each coordinate row is recomputed from the project settings, its grid
                    // manager, the point and its checked state. On failure all three components
                    // read "unknown"; if dispatch fails, the fallback clears them, marks them good
                    // and hides the row's fields.
                    this.InvokeUpdateProperty(this.EntityViewModel.LocalCartesianProperty,
                        () =>
                        {
                            this.EntityViewModel.LocalCartesianProperty.Update(project.Settings, this.EntityViewModel.LocalCartesianGridManager, technicalPoint, technicalPoint.IsChecked(), this.EntityViewModel.CheckStatus);
                        },
                        ex =>
                        {
                            this.Log().READ_THIS_EXCEPTION_ThenContinue(ex);

                            this.EntityViewModel.LocalCartesianProperty.X = "unknown";
                            this.EntityViewModel.LocalCartesianProperty.Y = "unknown";
                            this.EntityViewModel.LocalCartesianProperty.Z = "unknown";
                        },
                        () =>
                        {
                            var lcp = this.EntityViewModel.LocalCartesianProperty;
                            lcp.X = lcp.Y = lcp.Z = null;
                            lcp.XGood = lcp.YGood = lcp.ZGood = true;
                            this.EntityViewModel.ForceLocalCartesianXYZVisibility(false);
                            return true;
                        }
                    );
                    this.Log().Debug(AsyncTaskAffinityBranching.lapStopwatch.ElapsedMilliseconds
                        + "ms generating "
                        + nameof(StereoPairPresenter)
                        + ": LocalGeodeticProperty"
                    );
                    // Same pattern for local geodetic, with latitude, longitude and height in
                    // place of X, Y and Z.
                    this.InvokeUpdateProperty(this.EntityViewModel.LocalGeodeticProperty,
                        () =>
                        {
                            this.EntityViewModel.LocalGeodeticProperty.Update(project.Settings, this.EntityViewModel.LocalGeodeticGridManager, technicalPoint, technicalPoint.IsChecked(), this.EntityViewModel.CheckStatus);
                        },
                        ex =>
                        {
                            this.Log().READ_THIS_EXCEPTION_ThenContinue(ex);

                            this.EntityViewModel.LocalGeodeticProperty.Latitude = "unknown";
                            this.EntityViewModel.LocalGeodeticProperty.Longitude = "unknown";
                            this.EntityViewModel.LocalGeodeticProperty.Height = "unknown";
                        },
                        () =>
                        {
                            var lgp = this.EntityViewModel.LocalGeodeticProperty;
                            lgp.Latitude = lgp.Longitude = lgp.Height = null;
                            lgp.LatitudeGood = lgp.LongitudeGood = lgp.HeightGood = true;
                            this.EntityViewModel.ForceLocalGeodeticLLHVisibility(false);
                            return true;
                        }
                    );
                    this.Log().Debug(AsyncTaskAffinityBranching.lapStopwatch.ElapsedMilliseconds
                        + "ms generating "
                        + nameof(StereoPairPresenter)
                        + ": "
                        + nameof(StereoPairViewModel.WGS84CartesianProperty)
                    );
                    // Same pattern for WGS84 Cartesian, using its own grid manager and visibility
                    // switch.
                    this.InvokeUpdateProperty(this.EntityViewModel.WGS84CartesianProperty,
                        () =>
                        {
                            this.EntityViewModel.WGS84CartesianProperty.Update(project.Settings, this.EntityViewModel.WGS84CartesianGridManager, technicalPoint, technicalPoint.IsChecked(), this.EntityViewModel.CheckStatus);
                        },
                        ex =>
                        {
                            this.Log().READ_THIS_EXCEPTION_ThenContinue(ex);

                            this.EntityViewModel.WGS84CartesianProperty.X = "unknown";
                            this.EntityViewModel.WGS84CartesianProperty.Y = "unknown";
                            this.EntityViewModel.WGS84CartesianProperty.Z = "unknown";
                        },
                        () =>
                        {
                            var wcp = this.EntityViewModel.WGS84CartesianProperty;
                            wcp.X = wcp.Y = wcp.Z = null;
                            wcp.XGood = wcp.YGood = wcp.ZGood = true;
                            this.EntityViewModel.ForceWGS84CartesianXYZVisibility(false);
                            return true;
                        }
                    );
                    this.Log().Debug(AsyncTaskAffinityBranching.lapStopwatch.ElapsedMilliseconds
                        + "ms generating "
                        + nameof(StereoPairPresenter)
                        + ": "
                        + nameof(StereoPairViewModel.WGS84GeodeticProperty)
                    );
                    // Same pattern for WGS84 geodetic, the last of the four coordinate rows.
                    this.InvokeUpdateProperty(this.EntityViewModel.WGS84GeodeticProperty,
                        () =>
                        {
                            this.EntityViewModel.WGS84GeodeticProperty.Update(project.Settings, this.EntityViewModel.WGS84GeodeticGridManager, technicalPoint, technicalPoint.IsChecked(), this.EntityViewModel.CheckStatus);
                        },
                        ex =>
                        {
                            this.Log().READ_THIS_EXCEPTION_ThenContinue(ex);

                            this.EntityViewModel.WGS84GeodeticProperty.Latitude = "unknown";
                            this.EntityViewModel.WGS84GeodeticProperty.Longitude = "unknown";
                            this.EntityViewModel.WGS84GeodeticProperty.Height = "unknown";
                        },
                        () =>
                        {
                            var wgp = this.EntityViewModel.WGS84GeodeticProperty;
                            wgp.Latitude = wgp.Longitude = wgp.Height = null;
                            wgp.LatitudeGood = wgp.LongitudeGood = wgp.HeightGood = true;
                            this.EntityViewModel.ForceWGS84GeodeticLLHVisibility(false);
                            return true;
                        }
                    );
                }
            }
            else if (this.EntityViewModel != null)
            {
                // Reset branch for a null point: every quality string and coordinate component
                // goes back to its default, the Good flags and row visibility are not touched, and
                // nothing is dispatched.
                this.EntityViewModel.CoordinateQualityChecking = default;
                this.EntityViewModel.CoordinateQuality = default;
                this.EntityViewModel.ForwardIntersectionCoordinateQualityChecking = default;
                this.EntityViewModel.ForwardIntersectionCoordinateQuality = default;
                //
                this.EntityViewModel.LocalCartesianProperty.X = this.EntityViewModel.LocalCartesianProperty.Y = this.EntityViewModel.LocalCartesianProperty.Z = default;
                this.EntityViewModel.LocalGeodeticProperty.Latitude = this.EntityViewModel.LocalGeodeticProperty.Longitude = this.EntityViewModel.LocalGeodeticProperty.Height = default;
                this.EntityViewModel.WGS84CartesianProperty.X = this.EntityViewModel.WGS84CartesianProperty.Y = this.EntityViewModel.WGS84CartesianProperty.Z = default;
                this.EntityViewModel.WGS84GeodeticProperty.Latitude = this.EntityViewModel.WGS84GeodeticProperty.Longitude = this.EntityViewModel.WGS84GeodeticProperty.Height = default;
            }
        }

        /// <summary>
        /// Routes model-change messages. The checks form a single else-if chain, so at most one
        /// branch runs, in this precedence: Replaced, then Saved, then the Fields flags ImageGroup,
        /// TechnicalPoint, Imagery and ImageQuality. For example, a message carrying both the
        /// ImageGroup and TechnicalPoint flags only reloads images. When the presenter is inactive,
        /// the message content is ignored and the presenter tears down instead.
        /// </summary>
        public async Task HandleAsync(ModelChangedEventArgs arguments, CancellationToken cancellationToken)
        {
            if (this.IsActive)
            {
                if (arguments.Replaced != null)
                {
                    // A replaced coordinated point that matches this pair is only logged; no UI
                    // work follows.
                    if (arguments.Replaced is ICoordinatedPoint coordinatedPoint)
                    {
                        if (StereoPairMetadata.AreEqual(this.EntityViewModel, coordinatedPoint))
                        {
                            // remote point coordinate update
                            this.Log()
                                .App("•••" + nameof(BestFittingIntersection) + ".HandleAsync(ModelChangedEventArgs)")
                                .Debug(AsyncTaskAffinityBranching.lapStopwatch.ElapsedMilliseconds
                                + .0
                                + "ms "
                                + nameof(BestFittingIntersection)
                                + ".HandleAsync(ModelChangedEventArgs)"
                            );
                        }
                    }
                    else
                    if (arguments.Replaced is IStereoPair stereoPair)
                    {
                        // A replaced stereo pair that matches makes the grid editable again and
                        // reloads images on the UI thread.
                        if (StereoPairMetadata.AreEqual(this.EntityViewModel, stereoPair))
                        {
                            async void action()
                            {
                                this.Log().Debug(AsyncTaskAffinityBranching.lapStopwatch.ElapsedMilliseconds
                                    + "ms setting up UI on "
                                    + nameof(StereoPairPresenter)
                                );

                                this.EntityPropertyGrid.IsReadOnly = false;

                                await this.UpdateImagesAsync();
                            }

                            // The local functions are async void, so awaiting the dispatch waits
                            // at most until the function is handed to the UI thread, not until
                            // UpdateImagesAsync finishes.
                            await this.BeginInvokeOnUIThread(action, fallback: false, false);
                        }
                    }
                }
                else
                if (arguments.Saved != null)
                {
                    // A saved matching pair reloads images, but unlike the replaced case it leaves
                    // the grid's read-only state unchanged.
                    if (arguments.Saved is IStereoPair stereoPair)
                    {
                        if (StereoPairMetadata.AreEqual(this.EntityViewModel, stereoPair))
                        {
                            async void action()
                            {
                                this.Log().Debug(AsyncTaskAffinityBranching.lapStopwatch.ElapsedMilliseconds
                                    + "ms setting up UI on "
                                    + nameof(StereoPairPresenter)
                                );

                                await this.UpdateImagesAsync();
                            }

                            await this.BeginInvokeOnUIThread(action, fallback: false, false);
                        }
                    }
                }
                else
                if ((arguments.Fields & ModelChangedEventArgs.StereoPairFields.ImageGroup) != 0)
                {
                    // For an image-group change, the group's master is compared with the shown
                    // pair instead of UpdatedEntity.
                    var stereoPair = this.EntityViewModel.ImageGroup.Master;
                    if (StereoPairMetadata.AreEqual(this.EntityViewModel, stereoPair))
                    {
                        async void action()
                        {
                            this.Log().Debug(AsyncTaskAffinityBranching.lapStopwatch.ElapsedMilliseconds
                                + "ms setting up UI on "
                                + nameof(StereoPairPresenter)
                            );

                            await this.UpdateImagesAsync();
                        }

                        await this.BeginInvokeOnUIThread(action, fallback: false, false);
                    }
                }
                else
                if ((arguments.Fields & ModelChangedEventArgs.StereoPairFields.TechnicalPoint) != 0)
                {
                    // The same UpdatedEntity is read as a stereo pair for the match and again as a
                    // TechnicalPoint for the refresh, so the refresh only runs when the object
                    // passes both readings.
                    var stereoPair = arguments.UpdatedEntity as IStereoPair;
                    if (StereoPairMetadata.AreEqual(this.EntityViewModel, stereoPair))
                    {
                        this.Log().Debug(AsyncTaskAffinityBranching.lapStopwatch.ElapsedMilliseconds
                            + .0
                            + "ms "
                            + nameof(BestFittingIntersection)
                            + ".Saved."
                            + nameof(ModelChangedEventArgs.StereoPairFields.TechnicalPoint)
                            + ".GetMinimumCoordinateQualityRepeatability would run if"
                            + LastProjectStatus
                        );

                        // LastProjectStatus is used only in the trace text above and is then
                        // reset, so it is reported at most once.
                        LastProjectStatus = null;

                        this.Log()
                            .App("•••" + nameof(BestFittingIntersection) + ".HandleAsync(ModelChangedEventArgs)")
                            .Debug(AsyncTaskAffinityBranching.lapStopwatch.ElapsedMilliseconds
                                + "ms "
                                + nameof(BestFittingIntersection)
                                + ".HandleAsync(ModelChangedEventArgs)"
                            );

                        var technicalPoint = arguments.UpdatedEntity as TechnicalPoint;
                        if (technicalPoint == null)
                        {
                            this.Log().READ_THIS_ERROR(nameof(ModelChangedEventArgs.UpdatedEntity) + " not set or null");
                        }
                        else
                        {
                            async void action()
                            {
                                this.Log().Debug(AsyncTaskAffinityBranching.lapStopwatch.ElapsedMilliseconds
                                    + "ms setting up UI on "
                                    + nameof(StereoPairPresenter)
                                );

                                // Refreshes the unit-based rows with the technical point carried
                                // by the message, not the one held by the view model.
                                this.UpdateUnitBasedProperties(technicalPoint);

                                await Task.FromResult(0);
                            }

                            await this.BeginInvokeOnUIThread(action);
                        }
                    }
                }
                else
                if ((arguments.Fields & ModelChangedEventArgs.StereoPairFields.Imagery) != 0 &&
                    arguments.UpdatedEntity is IImage image)
                {
                    // An imagery change matters only when the image's station has a TPS instrument
                    // setup; every image station of that setup is then checked.
                    var imageStation = image.GetStationId().GetImageStation(this.Project);
                    if (imageStation != null &&
                        imageStation.Setup is ITPSInstrumentSetup tPSInstrumentSetup)
                    {
                        tPSInstrumentSetup.ForEachImageStation(this.Project, (s) =>
                        {
                            var o = s.Image.GetImageObservation();
                            if (o == null)
                            {
                                // A station image without an observation is logged using the
                                // changed image's id, not the id of the station's own image.
                                this.Log().Fatal(image.Id.ToString());
                            }
                            else
                            if (o.ImageObservationKind == ImageObservationKind.Oriented &&
                                this.imageGroup.Master != s &&
                                this.imageGroup.Slave != s
                            ) {
                                // Any oriented observation from a station that is neither the
                                // group's master nor slave clears the whole observation
                                // collection; the loop keeps going, so the collection may be
                                // cleared again.
                                this.imageGroup.ObservationCollection.Clear();
                            }
                        });
                    }
                }
                else
                if ((arguments.Fields & ModelChangedEventArgs.StereoPairFields.ImageQuality) != 0)
                {
                    // The current image switches only when the changed image belongs to the
                    // master's station and is oriented; images of any other station are ignored.
                    var changedImage = arguments.UpdatedEntity as IImage;
                    if (changedImage != null && 
                        changedImage.GetStationId().GetImageStation(this.Project).Id ==
                            this.imageGroup.Master.GetStationId() &&
                        changedImage.IsOrientated()
                    ) {
                        this.EntityViewModel.CurrentImage = changedImage;
                    }
                }
            }
            else
            {
                // Inactive teardown: the grid becomes read only, pending base work is cancelled,
                // the remote point is detached while the view model still exists, and both the
                // view model and the cached group are dropped, so later calls need a new
                // ContextModelChanged.
                this.EntityPropertyGrid.IsReadOnly = true;

                this.CancelPropertyGridBoundObjectAggregation();

                this.CancelLayerUpdate();

                if (this.EntityViewModel != null)
                {
                    this.ClearRemotePoint();
                }
                
                this.EntityViewModel = default;

                this.imageGroup = default;
            }
        }

        /// <summary>
        /// Picks the display layer before the base setup runs: abstract points get the default
        /// layer from the current perspective's layer factory, and anything else, including null,
        /// gets no layer.
        /// </summary>
        protected override void Setup(TechnicalPoint technicalPoint)
        {
            if (technicalPoint is IAbstractPoint)
            {
                // The cast requires the project's current perspective to be a ProjectPerspective;
                // any other perspective type makes it throw.
                this.EntityViewModel.DisplayLayer = ((ProjectPerspective)this.Project.CurrentPerspective).LayerFactory.GetDefaultLayer(technicalPoint);
            }
            else
            {
                this.EntityViewModel.DisplayLayer = default;
            }
            base.Setup(technicalPoint);
        }

        /// <summary>
        /// Keeps DisplayLayer in step with the technical point's own layer after a layer change,
        /// and only for abstract points, whose layer Setup took from the factory.
        /// </summary>
        private void LayerViewModelProvider_LayerPropertyViewModel_LayerChanged(object sender, EventArgs e)
        {
            if (this.EntityViewModel.TechnicalPoint is IAbstractPoint &&
                this.EntityViewModel.TechnicalPoint.Layer != 
                this.EntityViewModel.DisplayLayer
            ) {
                this.EntityViewModel.DisplayLayer = this.EntityViewModel.TechnicalPoint.Layer;
            }
        }

        /// <summary>
        /// Binds the presenter to a new stereo pair. Nothing past the capture happens when the
        /// group or its master is missing. The remote point must exist before UpdateImagesAsync
        /// reads it, and SetImageGroup runs only after images and observations have been rebuilt.
        /// </summary>
        protected override async Task ContextModelChanged(IStereoPair stereoPair)
        {
            this.imageGroup = stereoPair.ImageGroup;

            if (this.imageGroup != null &&
                this.imageGroup.Master != null)
            {
                // An existing remote point is reused and keeps its state; only a missing one is
                // created, with the project's image station manager.
                if (this.imageGroup.RemotePoint == null)
                {
                    this.imageGroup.RemotePoint = new RemotePoint {
                        ImageStationManager = this.project.ImageStationManager
                    };
                }

                // The logger name is refreshed on every model change, even for a reused remote
                // point.
                this.imageGroup.RemotePoint.LoggerName =
                    this.EntityViewModel.Name.Get<ImageGroup>();


                this.Log().Debug(AsyncTaskAffinityBranching.lapStopwatch.ElapsedMilliseconds
                    + "ms setting up UI on "
                    + nameof(StereoPairPresenter)
                );

                await this.UpdateImagesAsync();

                this.imageGroup.RemotePoint.SetImageGroup(
                    this.imageGroup,
                    queryCache: this.EntityViewModel.QueryCache
                );
                // Hands over the timestamp definition created in InitializePropertyDefinitions,
                // whatever value the view model holds for it at this moment.
                this.imageGroup.RemotePoint.TimestampPropertyDefinition =
                    this.EntityViewModel.TimestampPropertyDefinition;
            }
        }

        /// <summary>
        /// Maps the interaction mode onto the remote point's calculation mode: false-select gives
        /// Manual, and sketch setup, set position or set height give Approximate and enable
        /// remote-point actions. Any other mode changes nothing, so the previous calculation mode
        /// stays.
        /// </summary>
        protected override void HandleInteractionModeChanged(object sender, EventArgs e)
        {
            switch (this.interactionMode.Mode)
            {
                case Mode.Manager_FalseSelect:
                    {
                        var remotePoint = this.imageGroup.RemotePoint;
                        if (remotePoint != null)
                        {
                            remotePoint.CalculationMode = RemotePointCalculationMode.Manual;
                        }
                    };
                    break;
                default:
                    // The switch expression folds the three approximate modes into one flag;
                    // default for bool is false, so every other mode skips the block below.
                    var approximate = this.interactionMode.Mode switch {
                        Mode.Manager_SketchSetup
                        or Mode.Manager_SetPosition
                        or Mode.Manager_SetHeight => true,
                        _ => default
                    };
                    if (approximate)
                    {
                        var remotePoint = this.imageGroup.RemotePoint;
                        if (remotePoint != null)
                        {
                            remotePoint.CalculationMode = RemotePointCalculationMode.Approximate;
                        }
                        // CanRemotePoint is enabled in these modes even when the group has no
                        // remote point.
                        this.EntityViewModel.CanRemotePoint = true;
                    } break;
            }
        }

        /// <summary>
        /// Rebuilds everything the grid shows for the current image group: layer tracking, remote
        /// point and annotation, the background preparation, the observation list with its
        /// projected images, and finally the code information. It runs after ContextModelChanged
        /// and after matching model messages, and it expects imageGroup and the view model to be
        /// set.
        /// </summary>
        private async Task UpdateImagesAsync()
        {
            this.Log().Debug(AsyncTaskAffinityBranching.lapStopwatch.ElapsedMilliseconds
                + .0
                + "ms LayerViewModelProvider.LayerPropertyViewModel.LayerChanged = "
                + nameof(LayerViewModelProvider.LayerPropertyViewModel)
                + "={set}"
            );
            // The handler is attached on every call; it keeps DisplayLayer in step with the
            // technical point's layer.
            this.EntityViewModel.LayerViewModel.LayerChanged += LayerViewModelProvider_LayerPropertyViewModel_LayerChanged;

            // Only a remotable group receives a remote point here; for other groups RemotePoint
            // may stay null, and that value is what the annotation below receives.
            if (this.imageGroup.IsRemotable())
            {
                if (this.imageGroup.RemotePoint == null)
                {
                    this.imageGroup.RemotePoint = new RemotePoint {
                        ImageStationManager = this.project.ImageStationManager
                    };
                }
            }
            // Applies the current interaction mode right away, so the calculation mode and
            // CanRemotePoint fit the new group before any mode change occurs.
            this.HandleMode(this.interactionMode);

            this.EntityViewModel.PointAnnotation.Update(this.imageGroup.RemotePoint);

            this.Log().Debug(AsyncTaskAffinityBranching.lapStopwatch.ElapsedMilliseconds
                + .0
                + "ms refreshing "
                + nameof(StereoPairPresenter)
                + " Image Group"
            );

            // RefreshImageGroup is async void and is not awaited; the yield that follows returns
            // control once before the observation work starts.
            this.RefreshImageGroup();
            //
            await Task.Yield();

            this.Log().Debug(AsyncTaskAffinityBranching.lapStopwatch.ElapsedMilliseconds
                + .0
                + "ms projecting "
                + nameof(StereoPairPresenter)
                + " Entity"
            );

            {
                // The display-kind callback is replaced by a no-op while observations are added
                // and is put back afterwards, so the adds do not trigger it one by one.
                var action =
                    this.EntityViewModel.HandleCoordinateQualityDisplayKindUpdate;
                this.EntityViewModel.HandleCoordinateQualityDisplayKindUpdate =
                    () => { };

                // The tuple list is rebuilt from scratch; each observation is awaited in order and
                // followed by a yield, so the UI stays responsive during long lists.
                this.EntityViewModel.ObservationTuples.Clear();

                foreach (var observation in this.imageGroup.ObservationCollection)
                {
                    this.Log().Trace(
                        AsyncTaskAffinityBranching.lapStopwatch.ElapsedMilliseconds +
                        " ms projecting observation"
                    );
                    await this.EntityViewModel.AddImageObservationAsync(observation);
                    //
                    await Task.Yield();
                }

                // ForEach does not await the async lambda, so adjunct loading for images without
                // an orientation continues after this block moves on; an image that must load
                // first is projected only after its load completes.
                this.imageGroup.ObservationCollection.ForEach(async observation => {
                    if (observation.GetImageOrientation() == null)
                    {
                        await this.EntityViewModel.LoadAdjunctEntitiesAsync(observation.Image);
                    }
                    this.EntityViewModel.ProjectImage(observation.Image);
                });

                // The saved callback is restored here, possibly before every projection started
                // above has finished.
                this.EntityViewModel.HandleCoordinateQualityDisplayKindUpdate = action;
            }

            {
                // The code container is read through an as-cast and used without a null check, so
                // it must implement ICodeContainerViewModel.
                var codeContainerViewModel =
                    this.EntityViewModel.CodeContainerViewModel.Value as ICodeContainerViewModel;

                var codeInfoViewModels = codeContainerViewModel.CodePaneViewModel.CodeInfoViewModels;

                var removeCodeTagNames = default(ICollection);

                // Only the first code entry is compared with the master's setup; when it belongs
                // to another setup, the entries are copied, validated on the UI thread, and the
                // layer names of the copy become the tags to remove.
                if (codeInfoViewModels.Count != 0)
                {
                    var codeInfoViewModel = codeInfoViewModels.First();
                    if (!codeInfoViewModel.DomainViewModel.Is(this.EntityViewModel.ImageGroup.Master.Setup))
                    {
                        var removedCodeInfoViewModels = codeInfoViewModels.ToList<ICodeInfoViewModel>();
                        await Execute.OnUIThreadAsync(
                            () => CodeInfoViewModel.ValidateCode(codeContainerViewModel)
                        );
                        removeCodeTagNames = 
                            removedCodeInfoViewModels.Select(
                                ci => ci.Code.Layer.Name
                            ).ToList();
                    }
                }

                // Pushes a fresh code instance from the master's setup together with the settings,
                // layers and display layer; removeCodeTagNames stays null when there were no
                // entries or the first entry already matched the setup.
                this.EntityViewModel.Update(
                    this.imageGroup.Master.Setup.CreateCodeInstance(),
                    this.EntityViewModel.Project.Settings,
                    this.EntityViewModel.LayerViewModel.Source,
                    this.EntityViewModel.DisplayLayer,
                    removeCodeTagNames
                );
            }
        }
    }
}

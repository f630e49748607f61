/*
 * Builds the property-grid rows for an image view model and keeps them in step with later model,
 * settings and quality-display changes. GetPropertyDefinitions picks row groups from the image's
 * state: transient, georeferenced, camera-pose setup, owners, camera focal length, attitude and
 * technical point. It stores the technical-point coordinate and quality groups in fields, which
 * FilterProperties, OnProjectSettingsChanged and OnQualityDisplayKindChanged later reuse, so it
 * must run before them. Once attached, the presenter listens on the event aggregator and rebuilds
 * the georeferenced image's display layer when layers or generic settings change. It also binds
 * the send-to-global-catalog command.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended.Imaging;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Windows.Controls;
using Telerik.Windows.Controls.Data.PropertyGrid;
using TelerikGrid = Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Model;
    using System;

    internal partial class ImagePresenter : EntityPresenter<IImage>, Caliburn.Micro.IHandle<ModelChangedEventArgs>
    {
        #region Fields

        /// <summary>
        /// Used in OnPresenterAttached to subscribe this presenter, so that
        /// IHandle&lt;ModelChangedEventArgs&gt;.Handle receives model change messages.
        /// </summary>
        private readonly Caliburn.Micro.IEventAggregator eventAggregator;

        /// <summary>
        /// Stays null until GetPropertyDefinitions finds a camera pose with a technical point, and
        /// FilterProperties skips its ordinate-visibility refresh while it is null. Each rebuild
        /// replaces it with a new instance.
        /// </summary>
        private CoordinatePropertyDefinitions coordinateProperties = null;

        /// <summary>
        /// The coordinate-quality, standard-deviation and stochastics lists below each hold one row
        /// group per coordinate system. They are filled only when the technical point's position
        /// carries quality, and otherwise stay null. They are shared by
        /// SetPositionQualityReadonlyFlags and UpdatePositionQualityDisplay.
        /// </summary>
        private List<TelerikGrid.PropertyDefinition> coordinateQualityLocalCartesianProperties = null;
        private List<TelerikGrid.PropertyDefinition> coordinateQualityLocalEllipsodialProperties = null;

        private List<TelerikGrid.PropertyDefinition> coordinateQualityLocalGridProperties = null;
        private List<TelerikGrid.PropertyDefinition> coordinateQualityWgs84CartesianProperties = null;
        private List<TelerikGrid.PropertyDefinition> coordinateQualityWgs84EllipsodialProperties = null;
        /// <summary>
        /// The easting and northing rows are kept in fields and also placed, in the order easting,
        /// northing, height, in the local-grid coordinate list.
        /// </summary>
        private TelerikGrid.PropertyDefinition eastingProperty = null;

        /// <summary>
        /// Set by an as-cast, so it is null for view models of any other type. OnPresenterAttached
        /// fills it if it is still null, and RefreshLayer does nothing while it is null.
        /// </summary>
        private GeoreferencedImageViewModel georeferencedImageViewModel = null;
        /// <summary>
        /// Rebuilt on every GetPropertyDefinitions call. It is the argument for the georeferencing
        /// wizard button and the global-catalog command, so before the first build those commands
        /// receive null.
        /// </summary>
        private ImageParameters imageParameters = null;
        private TelerikGrid.PropertyDefinition northingProperty = null;
        /// <summary>
        /// Added to the grid ahead of the quality groups. UpdateCoordinateQualityDisplayKinds hides
        /// it when only one display kind is offered.
        /// </summary>
        private TelerikGrid.PropertyDefinition positionQualityOutputSelector = null;
        /// <summary>
        /// Remembers whose quality display manager currently has our handlers attached. A rebuild
        /// can then detach them before attaching to a new one, and OnQualityDisplayKindChanged
        /// refreshes against this same object.
        /// </summary>
        private IHaveQualityDisplayManager subscribedQualityDisplayManager = null;
        private List<TelerikGrid.PropertyDefinition> standardDeviationLocalCartesianProperties = null;
        private List<TelerikGrid.PropertyDefinition> standardDeviationLocalEllipsoidalProperties = null;
        private List<TelerikGrid.PropertyDefinition> standardDeviationLocalGridPropertiesEastingNorthing = null;
        private List<TelerikGrid.PropertyDefinition> standardDeviationLocalGridPropertiesNorthingEasting = null;
        private List<TelerikGrid.PropertyDefinition> standardDeviationWgs84CartesianProperties = null;
        private List<TelerikGrid.PropertyDefinition> standardDeviationWgs84EllipsoidalProperties = null;
        private List<TelerikGrid.PropertyDefinition> stochasticsLocalCartesianProperties = null;
        private List<TelerikGrid.PropertyDefinition> stochasticsLocalEllipsoidalProperties = null;
        private List<TelerikGrid.PropertyDefinition> stochasticsLocalGridProperties = null;
        private List<TelerikGrid.PropertyDefinition> stochasticsWgs84CartesianProperties = null;
        private List<TelerikGrid.PropertyDefinition> stochasticsWgs84EllipsoidalProperties = null;

        #endregion


        #region Methods

        /// <summary>
        /// Runs the base filtering first, then re-applies ordinate visibility to the
        /// technical-point coordinate rows, but only if GetPropertyDefinitions built them.
        /// </summary>
        public override void FilterProperties()
        {
            IHaveCoordinateDisplayManager coordinateSystemViewModel = null;

            base.FilterProperties();

            if (this.coordinateProperties != null)
            {
                // If the object returned by SetupTechnicalPoint does not expose a coordinate
                // display manager, no visibility refresh is done.
                coordinateSystemViewModel = this.ViewModel.SetupTechnicalPoint() as IHaveCoordinateDisplayManager;
                if (coordinateSystemViewModel != null)
                {
                    this.RefreshOrdinateVisibility(coordinateSystemViewModel, this.coordinateProperties);
                }
            }
        }

        /// <summary>
        /// Yields a single binding, which wires the routed command to the execute and can-execute
        /// callbacks below.
        /// </summary>
        public override IEnumerable<CommandBinding> GetCommandBindings()
        {
            yield return new CommandBinding(Commands.SendImageToGlobalCatalog, this.SendImageToGlobalCatalog, this.CanSendImageToGlobalCatalog);
        }

        /// <summary>
        /// Rows are appended in a fixed order, so where a group is added decides where it appears.
        /// Conditional groups are simply left out when their test fails. The method also registers
        /// category buttons and flyouts, and subscribes to quality display events as a side effect.
        /// </summary>
        public override List<TelerikGrid.PropertyDefinition> GetPropertyDefinitions()
        {
            IHaveQualityDisplayManager haveQualityDisplayManager = null;

            var imageViewModel = this.ViewModel;

            // This as-cast yields null for non-georeferenced view model types. For that reason
            // isGeoreferencedImage requires both the flag and this type.
            this.georeferencedImageViewModel = this.ViewModel as GeoreferencedImageViewModel;

            // The direct cast throws InvalidCastException if the view model is not an
            // ImageViewModel.
            this.imageParameters = new ImageParameters(this.DocumentContext, Workspace.ObjectProvider<Dom.Imaging.Image>.TryCreate(((ImageViewModel)this.ViewModel).BoxedObject));

            var isCameraPoseSetup = this.ViewModel.InstrumentSetup is ITPSInstrumentSetup;
            // A null Owners collection counts the same as an empty one.
            var hasOwners = this.ViewModel.Owners?.Any() ?? false;
            var isGeoreferencedImage = imageViewModel.IsGeoreferenced() && this.georeferencedImageViewModel != null;
            // True only for a camera-pose setup whose attitude differs from Matrix4D.Identity. An
            // identity attitude counts as no attitude, so the attitude rows are omitted.
            var hasAttitude = imageViewModel.InstrumentSetup is Dom.Imaging.ICameraPose cameraPose && cameraPose.Attitude != Matrix4D.Identity;
            // A setup that is not a camera pose gives null through ?., and so false.
            var setupHasTechnicalPoint = (imageViewModel.InstrumentSetup as Dom.Imaging.ICameraPose)?.TechnicalPoint != null;

            // Transient view models start from the "TransientOrNotReadOnly" group, all others from
            // "Header"; every later group is appended to this list.
            List<TelerikGrid.PropertyDefinition> propertyDefinitions = ViewModel.IsTransientNoThrow() ? this.GetPropertyDefinitions("TransientOrNotReadOnly") : this.GetPropertyDefinitions("Header");



            // Only georeferenced images get the license number row and the wizard button in their
            // category.
            if (isGeoreferencedImage)
            {
                propertyDefinitions.Add(this.GetPropertyDefinition("CreatorLicenseNumber"));

                this.RegisterCategoryButton(Windows.ApplicationCommand.Create("OpenGeoreferencingWizard" /* executeRelatedUiAction: false — the built Create has no such parameter */), this.imageParameters, 1, null, Resources.Tooltip_OpenGeoreferencingWizard);
            }

            if (isCameraPoseSetup)
            {
                propertyDefinitions.AddRange(this.GetPropertyDefinitions("CameraPoseReadOnly"));
            }

            if (hasOwners)
            {
                propertyDefinitions.AddRange(this.GetPropertyDefinitions(nameof(ImageViewModel.Owners)));
            }

            // These two groups are added for every image, whatever its kind.
            propertyDefinitions.AddRange(this.GetPropertyDefinitions("ResolutionUnit"));
            propertyDefinitions.AddRange(this.GetPropertyDefinitions("RawWidth"));
          
            // Georeferenced images show layer rows, plus MVS rows when a processing result exists.
            // All other images may show camera rows instead.
            if (isGeoreferencedImage)
            {
                propertyDefinitions.AddRange(this.GetPropertyDefinitions("LayerGroup"));
                if (this.georeferencedImageViewModel.MvsProcessingResult != null)
                {
                    propertyDefinitions.AddRange(this.GetPropertyDefinitions(nameof(ImageViewModel.MvsProcessingResult)));
                }
            }
            else
            {
                // CreateExtended may give null, which is checked below. A focal length that is
                // almost zero also suppresses the camera group.
                var extendedImage = ((ImageViewModel)this.ViewModel).CreateExtended<Alrinor.Sprout.Dom.Extended.Imaging.ExtendedImage>(this.DocumentContext.Perspective);

                if (extendedImage != null && !MathPrecision.AlmostZero(extendedImage.FocalLength))
                {
                    var cameraProperties = this.GetPropertyDefinitions("CameraReadOnly");
                    propertyDefinitions.AddRange(cameraProperties);
                    if (imageViewModel.InteriorOrientation != null)
                    {
                        // The calibration flyout is registered only if the principal point has no
                        // NaN part, neither X nor Y is almost zero, and the calibration is valid.
                        // For example, a principal point of (0, 12.5) fails on X, so no flyout is
                        // registered.
                        if (!imageViewModel.InteriorOrientation.PrincipalPoint.IsPartialNaN
                            && !MathPrecision.AlmostZero(imageViewModel.InteriorOrientation.PrincipalPoint.X)
                            && !MathPrecision.AlmostZero(imageViewModel.InteriorOrientation.PrincipalPoint.Y)
                            && imageViewModel.HasValidCameraCalibration())
                        {
                            this.RegisterCategoryFlyout("CameraCalibrationValues", new EnhancedFlyout() { Title = Resources.FlyoutTitle_CameraCalibrationValues }, new CameraDetailsFlyoutViewModel(this.DocumentContext, this.ViewModel), Resources.Image_GroupName_Camera, "ShowCameraCalibrationFlyout", Resources.Tooltip_Show_CameraCalibrationValues);
                        }
                    }
                }
            }

            // Attitude rows depend only on the attitude test above, so they apply to georeferenced
            // and plain images alike.
            if (hasAttitude)
            {
                propertyDefinitions.AddRange(this.GetPropertyDefinitions("InstrumentSetupReadOnly"));
            }
            
            if (setupHasTechnicalPoint)
            {
                // A fresh definitions object replaces any earlier one, so FilterProperties always
                // works on the rows from the latest build.
                this.coordinateProperties = new CoordinatePropertyDefinitions();
                this.eastingProperty = this.GetPropertyDefinition("ImageSetupTPLocalGridEasting");
                this.northingProperty = this.GetPropertyDefinition("ImageSetupTPLocalGridNorthing");
                this.coordinateProperties.LocalGridGeoidSeparationProperty = this.GetPropertyDefinition("ImageSetupTPLocalGridGeoidSeparation");
                this.coordinateProperties.LocalGridEllipsoidalHeightProperty = this.GetPropertyDefinition("ImageSetupTPLocalGridEllipsoidalHeight");
                this.coordinateProperties.LocalGridProperties = new List<TelerikGrid.PropertyDefinition>()
                {
                    eastingProperty,
                    northingProperty,
                    this.GetPropertyDefinition("ImageSetupTPLocalGridHeight")
                };

                this.coordinateProperties.LocalPositionSelector = this.GetPropertyDefinition("ImageSetupTPLocalPositionSelector");
                this.coordinateProperties.LocalGeodeticProperties = this.GetPropertyDefinitions("ImageSetupTPLocalGeodetic");
                this.coordinateProperties.LocalCartesianProperties = this.GetPropertyDefinitions("ImageSetupTPLocalCartesian");

                this.coordinateProperties.WGS84PositionSelector = this.GetPropertyDefinition("ImageSetupTPWGS84PositionSelector");
                this.coordinateProperties.WGS84GeodeticProperties = this.GetPropertyDefinitions("ImageSetupTPWGS84Geodetic");
                this.coordinateProperties.WGS84CartesianProperties = this.GetPropertyDefinitions("ImageSetupTPWGS84Cartesian");

                // Marked read-only before the rows are added, so the grid never shows them as
                // editable.
                this.coordinateProperties.SetAllReadOnly();

                // The definitions object decides the order in which its coordinate rows appear.
                propertyDefinitions.AddRange(this.coordinateProperties.AllOrderedProperties);
                
                // The cast succeeds because setupHasTechnicalPoint was only true for an
                // ICameraPose setup.
                ITechnicalPoint technicalPoint = ((ICameraPose)imageViewModel.InstrumentSetup).TechnicalPoint;

                var haveCoordinateDisplayManager = technicalPoint as IHaveCoordinateDisplayManager;
                if (haveCoordinateDisplayManager != null)
                {
                    // Only points that expose a coordinate display manager get their coordinate
                    // display changes tracked.
                    this.TrackCoordinateDisplayChanges(haveCoordinateDisplayManager, this.coordinateProperties);
                }

                // The whole quality block, including selector, boresight row and all sixteen
                // lists, appears only when the position carries quality.
                if (technicalPoint?.Position.Quality != null)
                {
                    this.standardDeviationLocalGridPropertiesNorthingEasting = this.GetPropertyDefinitions("SetupTPSdEnhancedImageLocalGrid");
                    this.standardDeviationLocalGridPropertiesEastingNorthing = this.GetPropertyDefinitions("SetupTPSdEnhancedImageLocalGrid");

                    this.standardDeviationLocalCartesianProperties = this.GetPropertyDefinitions("SetupTPSdEnhancedImageLocalCartesian");
                    this.standardDeviationLocalEllipsoidalProperties = this.GetPropertyDefinitions("SetupTPSdEnhancedImageLocalGeographic");
                    this.standardDeviationWgs84EllipsoidalProperties = this.GetPropertyDefinitions("SetupTPSdEnhancedImageWGS84Geographic");
                    this.standardDeviationWgs84CartesianProperties = this.GetPropertyDefinitions("SetupTPSdEnhancedImageWGS84Cartesian");

                    this.coordinateQualityLocalGridProperties = this.GetPropertyDefinitions("SetupTPEnhancedImageLocalGrid");
                    this.coordinateQualityLocalCartesianProperties = this.GetPropertyDefinitions("SetupTPEnhancedImageLocalCartesian");
                    this.coordinateQualityLocalEllipsodialProperties = this.GetPropertyDefinitions("SetupTPEnhancedImageLocalGeographic");
                    this.coordinateQualityWgs84EllipsodialProperties = this.GetPropertyDefinitions("SetupTPEnhancedImageWGS84Geographic");
                    this.coordinateQualityWgs84CartesianProperties = this.GetPropertyDefinitions("SetupTPEnhancedImageWGS84Cartesian");

                    this.stochasticsLocalGridProperties = this.GetPropertyDefinitions("SetupTPStochasticImageLocalGrid");
                    this.stochasticsWgs84EllipsoidalProperties = this.GetPropertyDefinitions("SetupTPStochasticImageWGS84Geographic");
                    this.stochasticsWgs84CartesianProperties = this.GetPropertyDefinitions("SetupTPStochasticImageWGS84Cartesian");
                    this.stochasticsLocalEllipsoidalProperties = this.GetPropertyDefinitions("SetupTPStochasticImageLocalGeographic");
                    this.stochasticsLocalCartesianProperties = this.GetPropertyDefinitions("SetupTPStochasticImageLocalCartesian");

                    // The selector and boresight rows are added before the groups, so they appear
                    // above the quality values.
                    this.positionQualityOutputSelector = this.GetPropertyDefinition("ImageSetupTPImageQualityOutputSelector");
                    propertyDefinitions.Add(this.positionQualityOutputSelector);

                    PropertyDefinition boreSightErrorSupport = this.GetPropertyDefinition("BoreSightErrorSupport");
                    propertyDefinitions.Add(boreSightErrorSupport);

                    propertyDefinitions.AddRange(this.standardDeviationLocalGridPropertiesNorthingEasting);
                    propertyDefinitions.AddRange(this.standardDeviationLocalGridPropertiesEastingNorthing);
                    propertyDefinitions.AddRange(this.standardDeviationLocalCartesianProperties);
                    propertyDefinitions.AddRange(this.standardDeviationLocalEllipsoidalProperties);
                    propertyDefinitions.AddRange(this.standardDeviationWgs84EllipsoidalProperties);
                    propertyDefinitions.AddRange(this.standardDeviationWgs84CartesianProperties);

                    propertyDefinitions.AddRange(this.coordinateQualityLocalGridProperties);
                    propertyDefinitions.AddRange(this.coordinateQualityLocalCartesianProperties);
                    propertyDefinitions.AddRange(this.coordinateQualityLocalEllipsodialProperties);
                    propertyDefinitions.AddRange(this.coordinateQualityWgs84EllipsodialProperties);
                    propertyDefinitions.AddRange(this.coordinateQualityWgs84CartesianProperties);

                    propertyDefinitions.AddRange(this.stochasticsLocalGridProperties);
                    propertyDefinitions.AddRange(this.stochasticsLocalEllipsoidalProperties);
                    propertyDefinitions.AddRange(this.stochasticsLocalCartesianProperties);
                    propertyDefinitions.AddRange(this.stochasticsWgs84EllipsoidalProperties);
                    propertyDefinitions.AddRange(this.stochasticsWgs84CartesianProperties);

                    // Must follow the fetches above, because it walks the same fields.
                    this.SetPositionQualityReadonlyFlags();

                    // If the position has no quality display manager, the groups still show, but
                    // no display kinds are set and no events are subscribed.
                    haveQualityDisplayManager = technicalPoint.Position as IHaveQualityDisplayManager;
                    if (haveQualityDisplayManager != null)
                    {
                        // Kinds come first because that call resets the selected kind to the first
                        // entry, and the display refresh then reflects that selection.
                        this.UpdateCoordinateQualityDisplayKinds(haveQualityDisplayManager);

                        this.UpdatePositionQualityDisplay(haveQualityDisplayManager);

                        var qdm = haveQualityDisplayManager.QualityDisplayManager;
                        // Handlers are removed from the previously subscribed manager, so repeated
                        // builds do not leave this presenter listening to stale objects. Both
                        // events share one handler.
                        if (this.subscribedQualityDisplayManager != null)
                        {
                            this.subscribedQualityDisplayManager.QualityDisplayManager.CoordinateQualityKindChanged -= this.OnQualityDisplayKindChanged;
                            this.subscribedQualityDisplayManager.QualityDisplayManager.QualityKindChanged -= this.OnQualityDisplayKindChanged;
                        }

                        this.subscribedQualityDisplayManager = haveQualityDisplayManager;
                        qdm.CoordinateQualityKindChanged += this.OnQualityDisplayKindChanged;
                        qdm.QualityKindChanged += this.OnQualityDisplayKindChanged;
                    }
                }
            }

            return propertyDefinitions;
        }

        /// <summary>
        /// Reload messages are ignored. A change to any layer or to generic settings rebuilds the
        /// display layer.
        /// </summary>
        void Caliburn.Micro.IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            if (message.Reload)
            {
                return;
            }

            if (message.AnyChangesOfType<Dom.Features.Layer>() || message.AnyChangesOfType<GenericSettings>())
            {
                this.RefreshLayer();
            }
        }

        /// <summary>
        /// Fills the georeferenced view model if attach happens before any build. It always
        /// subscribes to the aggregator, but refreshes the layer only for georeferenced images.
        /// </summary>
        protected override void OnPresenterAttached()
        {
            base.OnPresenterAttached();

            if (this.ViewModel.IsGeoreferenced() && this.georeferencedImageViewModel == null)
            {
                this.georeferencedImageViewModel = this.ViewModel as GeoreferencedImageViewModel;
            }

            this.eventAggregator.Subscribe(this);

            if (this.georeferencedImageViewModel == null)
            {
                return;
            }

            this.RefreshLayer();
        }

        /// <summary>
        /// Reads the manager again from the current position rather than using
        /// subscribedQualityDisplayManager. It returns quietly when the setup has no technical
        /// point or no quality manager.
        /// </summary>
        protected override void OnProjectSettingsChanged()
        {
            IHaveQualityDisplayManager haveQualityDisplayManager = null;
            ITechnicalPoint technicalPoint = (this.ViewModel.InstrumentSetup as ICameraPose)?.TechnicalPoint;

            haveQualityDisplayManager = technicalPoint?.Position as IHaveQualityDisplayManager;
            if (haveQualityDisplayManager == null)
            {
                return;
            }

            // update the enum kinds based on the project settings
            this.UpdateCoordinateQualityDisplayKinds(haveQualityDisplayManager);
            this.UpdatePositionQualityDisplay(haveQualityDisplayManager);
        }

        #endregion


        #region Callbacks 

        /// <summary>
        /// ContinueRouting is set to false, so the query stops here. The command is enabled only if
        /// SendToGlobalCatalog accepts imageParameters and a project is active; a new command
        /// instance is created for each query.
        /// </summary>
        private void CanSendImageToGlobalCatalog(object sender, CanExecuteRoutedEventArgs canExecuteRoutedEventArgs)
        {
            canExecuteRoutedEventArgs.ContinueRouting = false;
            canExecuteRoutedEventArgs.CanExecute = Windows.ApplicationCommand.Create("SendToGlobalCatalog", true).CanExecute(this.imageParameters) && this.ActiveProject != null;
        }

        /// <summary>
        /// Copies the visibility from the layer view model onto its layer and saves just that one
        /// layer. It does nothing unless the perspective is a ProjectPerspective and the sender is
        /// a LayerPropertyViewModel.
        /// </summary>
        private void LayerSettingsChanged(object sender, EventArgs e)
        {
            var perspective_local = this.DocumentContext?.Perspective as Workspace.Project.ProjectPerspective;
            if (perspective_local == null)
            {
                return;
            }

            var layerPropertyViewModel = sender as LayerViewModelProvider.LayerPropertyViewModel;
            if (layerPropertyViewModel != null)
            {
                // The direct cast throws if the wrapped layer is not an ILayer.
                var layer = (Dom.Features.ILayer)layerPropertyViewModel.Layer;
                layer.IsVisible = layerPropertyViewModel.IsVisible;

                perspective_local.LayerProvider.SaveChanges(null, new List<Dom.Features.ILayer>() { layer }, null);
            }
        }

        /// <summary>
        /// Replaces the display layer with a new view model around the image's default layer. The
        /// handler is detached from the old view model first, so only the current one triggers
        /// LayerSettingsChanged and its save.
        /// </summary>
        private void RefreshLayer()
        {
            LayerViewModelProvider.LayerPropertyViewModel selectedModel = null;

            if (this.georeferencedImageViewModel == null)
            {
                return;
            }

            var perspective = this.DocumentContext?.Perspective as Workspace.Project.ProjectPerspective;
            if (perspective == null)
            {
                return;
            }

            if (this.georeferencedImageViewModel.DisplayLayer != null)
            {
                selectedModel = this.georeferencedImageViewModel.DisplayLayer as LayerViewModelProvider.LayerPropertyViewModel;
                if (selectedModel != null)
                {
                    selectedModel.LayerChanged -= this.LayerSettingsChanged;
                }
            }

            // The default layer is looked up by treating the view model as an IGeoreferencedImage.
            selectedModel = new LayerViewModelProvider.LayerPropertyViewModel((Dom.Features.ILayer)perspective.LayerFactory.GetDefaultLayer((IGeoreferencedImage)this.georeferencedImageViewModel));
            this.georeferencedImageViewModel.DisplayLayer = selectedModel;

            selectedModel.LayerChanged += this.LayerSettingsChanged;
        }

        /// <summary>
        /// The sender is ignored; the refresh always uses the manager recorded during the last
        /// build.
        /// </summary>
        private void OnQualityDisplayKindChanged(object sender, EventArgs e)
        {
            this.UpdatePositionQualityDisplay(this.subscribedQualityDisplayManager);
        }

        /// <summary>
        /// Runs the same command that CanSendImageToGlobalCatalog queried, with the same
        /// parameters.
        /// </summary>
        private void SendImageToGlobalCatalog(object sender, ExecutedRoutedEventArgs executedRoutedEventArgs)
        {
            Windows.ApplicationCommand.Create("SendToGlobalCatalog", true).Execute(this.imageParameters);
        }

        /// <summary>
        /// Marks all sixteen quality lists read-only: five coordinate-quality, six
        /// standard-deviation and five stochastics lists. It must run after GetPropertyDefinitions
        /// has fetched them.
        /// </summary>
        private void SetPositionQualityReadonlyFlags()
        {
            this.SetReadOnlyFlagValue(this.coordinateQualityLocalGridProperties, true);
            this.SetReadOnlyFlagValue(this.coordinateQualityLocalCartesianProperties, true);
            this.SetReadOnlyFlagValue(this.coordinateQualityLocalEllipsodialProperties, true);
            this.SetReadOnlyFlagValue(this.coordinateQualityWgs84EllipsodialProperties, true);
            this.SetReadOnlyFlagValue(this.coordinateQualityWgs84CartesianProperties, true);

            this.SetReadOnlyFlagValue(this.standardDeviationLocalGridPropertiesEastingNorthing, true);
            this.SetReadOnlyFlagValue(this.standardDeviationLocalGridPropertiesNorthingEasting, true);
            this.SetReadOnlyFlagValue(this.standardDeviationLocalEllipsoidalProperties, true);
            this.SetReadOnlyFlagValue(this.standardDeviationLocalCartesianProperties, true);
            this.SetReadOnlyFlagValue(this.standardDeviationWgs84EllipsoidalProperties, true);
            this.SetReadOnlyFlagValue(this.standardDeviationWgs84CartesianProperties, true);

            this.SetReadOnlyFlagValue(this.stochasticsLocalGridProperties, true);
            this.SetReadOnlyFlagValue(this.stochasticsLocalEllipsoidalProperties, true);
            this.SetReadOnlyFlagValue(this.stochasticsLocalCartesianProperties, true);
            this.SetReadOnlyFlagValue(this.stochasticsWgs84EllipsoidalProperties, true);
            this.SetReadOnlyFlagValue(this.stochasticsWgs84CartesianProperties, true);
        }

        /// <summary>
        /// Rebuilds the offered display kinds from the project's coordinate system settings.
        /// LocalGrid is always first, followed by each kind the settings enable. The cast throws if
        /// the active project is not a ProjectPerspective.
        /// </summary>
        private void UpdateCoordinateQualityDisplayKinds(IHaveQualityDisplayManager haveQualityDisplayManager)
        {
            var coordinateSystemSettings = ((Workspace.Project.ProjectPerspective)this.ActiveProject).ProjectSettings.Current.CoordinateSystemSettings;

            using (var coordinateQualityDisplayKinds = new BindableCollectionAppender<EnumValue>(haveQualityDisplayManager.QualityDisplayManager.CoordinateQualityDisplayKinds))
            {
                // Clearing first means the list holds only the kinds that the current settings
                // allow.
                coordinateQualityDisplayKinds.Clear();

                coordinateQualityDisplayKinds.Add(new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.LocalGrid));

                if (coordinateSystemSettings.ShowLocalGeodetic)
                {
                    coordinateQualityDisplayKinds.Add(new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.LocalGeodetic));
                }

                if (coordinateSystemSettings.ShowLocalCartesian)
                {
                    coordinateQualityDisplayKinds.Add(new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.LocalCartesian));
                }

                if (coordinateSystemSettings.ShowWGS84Geodetic)
                {
                    coordinateQualityDisplayKinds.Add(new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Geodetic));
                }

                if (coordinateSystemSettings.ShowWGS84Cartesian)
                {
                    coordinateQualityDisplayKinds.Add(new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Cartesian));
                }
            }

            ((PropertyGridViewModel)this.PropertyViewModel).SetVisibility(this.positionQualityOutputSelector, haveQualityDisplayManager.QualityDisplayManager.CoordinateQualityDisplayKinds.Count != 1);

            // Selection is reset to the first kind, LocalGrid, on every call. For example, with
            // all four Show flags off there is one kind and the selector is hidden; with two flags
            // on there are three kinds and it is shown.
            haveQualityDisplayManager.QualityDisplayManager.SelectedCoordinateQualityDisplayKind = haveQualityDisplayManager.QualityDisplayManager.CoordinateQualityDisplayKinds.First();
        }

        /// <summary>
        /// Passes all sixteen lists by position. The order here (grid, ellipsoidal, Cartesian, then
        /// WGS84 ellipsoidal and Cartesian within each family) differs from the field order, so it
        /// must match RefreshQualityDisplay's parameters exactly.
        /// </summary>
        private void UpdatePositionQualityDisplay(IHaveQualityDisplayManager haveQualityDisplayManager)
        {
            this.RefreshQualityDisplay(haveQualityDisplayManager, this.coordinateQualityLocalGridProperties, this.coordinateQualityLocalEllipsodialProperties, this.coordinateQualityLocalCartesianProperties, this.coordinateQualityWgs84EllipsodialProperties, this.coordinateQualityWgs84CartesianProperties, this.standardDeviationLocalGridPropertiesEastingNorthing, this.standardDeviationLocalGridPropertiesNorthingEasting, this.standardDeviationLocalEllipsoidalProperties, this.standardDeviationLocalCartesianProperties, this.standardDeviationWgs84EllipsoidalProperties, this.standardDeviationWgs84CartesianProperties, this.stochasticsLocalGridProperties, this.stochasticsLocalEllipsoidalProperties, this.stochasticsLocalCartesianProperties, this.stochasticsWgs84EllipsoidalProperties, this.stochasticsWgs84CartesianProperties);
        }

        #endregion
    }
}

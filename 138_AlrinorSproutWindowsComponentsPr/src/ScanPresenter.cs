/*
 * Presents a scan in the property grid and writes the user's edits back to the scan and its point
 * cloud. GetPropertyDefinitions builds the property list for the current scan and stores several
 * definitions in fields. OnPresenterAttached then reads those fields to set up colors, visibility
 * and coordinate order, so the definitions must be built first. Flyout choices reach
 * HandleAcceptedFlyout, which records the chosen station or image. IsModified, ApplyModifications
 * and CreateOperation compare the view model with the point cloud's color schema and the starting
 * image, then apply or package the changes. Attach subscribes to view-model and model-change
 * events, and detach removes those subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Dom.Windows.Imaging;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Pcl;
using Alrinor.Sprout.Pcl;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Workspace;
using Telerik.Windows.Controls.Data.PropertyGrid;
using LicenseManager = Alrinor.Sprout.Licensing.LicenseManager;
using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    // Handles IScan instances in the property grid.
    internal partial class ScanPresenter : EntityPresenter<IScan>, IHandle<ModelChangedEventArgs>
    {
        /// <summary>
        /// Resolved once in the constructor; the presenter subscribes to it on attach and
        /// unsubscribes on detach to receive ModelChangedEventArgs.
        /// </summary>
        private readonly IEventAggregator eventAggregator;
        /// <summary>
        /// Kept so RefreshCoordinateProperties can show or hide the height when the coordinate
        /// display setting changes.
        /// </summary>
        private PropertyDefinition ellipsoidalHeightProperty;
        private PropertyDefinition geoidSeparationProperty;
        /// <summary>
        /// Compared with selectedImage by IsModified and CreateOperation; the old image's ownership
        /// is released when a different image is chosen.
        /// </summary>
        private IImage initialImage;
        /// <summary>
        /// Color-ramp selector definition, shown only for the Snr and Intensity modes.
        /// </summary>
        private PropertyDefinition multipleColorModeProperty;
        /// <summary>
        /// Hidden when created and made visible once an image is accepted in the images flyout.
        /// </summary>
        private PropertyDefinition scanImageProperty;
        /// <summary>
        /// The easting and northing of the picked point are kept so UpdateCoordinateOrder can swap
        /// them; they are assigned only when a pick point exists.
        /// </summary>
        private PropertyDefinition scanPointEastingProperty;
        private PropertyDefinition scanPointNorthingProperty;
        /// <summary>
        /// Typed copy of ViewModel, assigned on first use by whichever entry point runs first.
        /// </summary>
        private ScanViewModel scanViewModel;
        /// <summary>
        /// Image accepted in the images flyout; GetPropertyDefinitions resets it to null, so a
        /// rebuilt grid starts with no pending image change.
        /// </summary>
        private IImage selectedImage;
        /// <summary>
        /// Kept so OnPropertyChanged can push CurrentImage changes into the flyout.
        /// </summary>
        private SelectImageFlyoutViewModel selectImageFlyoutViewModel;
        /// <summary>
        /// Fixed-color definition, shown only for the SingleColor and FeatureHierarchy modes.
        /// </summary>
        private PropertyDefinition singleColorModeProperty;
        /// <summary>
        /// Station easting and northing definitions, taken from the first two location entries and
        /// reordered by UpdateCoordinateOrder.
        /// </summary>
        private PropertyDefinition stationEastingProperty;
        private PropertyDefinition stationNorthingProperty;

        public ScanPresenter(PropertyGridViewModel propertyViewModel) : base(propertyViewModel)
        {
            eventAggregator = ServiceProvider.Current
                                             .GetExport<IEventAggregator>()
                                             .Value;
        }

        #region IHandle<ModelChangedEventArgs>

        /// <summary>
        /// Reacts to model changes by refreshing the layer shown for the scan.
        /// </summary>
        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            // Reload messages are ignored here.
            if (message.Reload)
            {
                return;
            }

            // Layer changes and generic-settings changes both rebuild the layer color and the
            // display layer.
            if (message.AnyChangesOfType<Layer>())
            {
                RefreshLayer();
            }
            else if (message.AnyChangesOfType<GenericSettings>())
            {
                RefreshLayer();
            }
        }

        #endregion IHandle<ModelChangedEventArgs>

        /// <summary>
        /// Writes the color choices straight into the point cloud's ColorSchema instead of building
        /// operations, so both paths return null. Shapes that are not point clouds are left
        /// untouched.
        /// </summary>
        public override ICollection<Operation> ApplyModifications()
        {
            if (scanViewModel == null)
            {
                scanViewModel = (ScanViewModel)ViewModel;
            }

            var pointCloud       = ViewModel.Shape as PointCloud;
            if (pointCloud == null)
            {
                return null;
            }
            
            // Assumes ColorMode has been set by PrepareViewModel; its selected value becomes the
            // schema's mode before the mode-specific values are copied.
            var pointCloudColorMode = (PointCloudColorMode)scanViewModel.ColorMode.SelectedItem.Value;
            pointCloud.ColorSchema.ColorMode = pointCloudColorMode;

            switch (pointCloudColorMode)
            {
                case PointCloudColorMode.SingleColor:
                case PointCloudColorMode.FeatureHierarchy:
                    var style   = scanViewModel.Style;
                    // The cast to a nullable enum gives null when the value source is not a
                    // SelectorValueSource, so every comparison below is false.
                    var strokeColorSource = scanViewModel.StrokeColorValueSource as SelectorValueSource?;

                    if (strokeColorSource == SelectorValueSource.Template)
                    {
                        pointCloud.ColorSchema.SingleColorSource = FeatureStyleSource.Template;
                    }

                    // Custom color with no style: a new style carrying the chosen color is created
                    // and boxed onto the view model. The local style is now non-null, so the next
                    // block also runs. For example, with style null and source Custom, the scan
                    // gets a new style and SingleColorSource ends as Scan.
                    if (style == null && strokeColorSource == SelectorValueSource.Custom)
                    {
                        style = new FeatureStyle
                        {
                            StrokeColor = scanViewModel.SelectedStrokeColor
                        };

                        var boxedStyle = scanViewModel.TryBoxAdditional<IFeatureStyle>(style);
                        scanViewModel.Style = boxedStyle;
                    }

                    // With an existing style, Custom keeps the style and copies the chosen color
                    // into it. Any other source removes the style and falls back to the template.
                    // Style null with source Template only reaches the assignment at the top and
                    // skips both blocks.
                    if (style != null)
                    {
                        if (strokeColorSource == SelectorValueSource.Custom)
                        {
                            scanViewModel.Style.StrokeColor = scanViewModel.SelectedStrokeColor;
                            pointCloud.ColorSchema.SingleColorSource = FeatureStyleSource.Scan;
                        }
                        else
                        {
                            scanViewModel.Style = null;
                            pointCloud.ColorSchema.SingleColorSource = FeatureStyleSource.Template;
                        }
                    }

                    // The chosen color is stored in the schema for both the single-color and
                    // feature-hierarchy modes, whatever the style outcome.
                    pointCloud.ColorSchema.SingleColor = scanViewModel.SelectedStrokeColor;
                    
                    break;

                // Ramp modes copy each ramp item's color and position into a new position list; a
                // null ramp leaves the stored ramp unchanged.
                case PointCloudColorMode.Snr:
                    var snrColorRamp = scanViewModel.SelectedColorRamp;
                    if (snrColorRamp != null)
                    {
                        pointCloud.ColorSchema.SnrColorRamp = snrColorRamp.Select(
                            colorRampItem => new PointCloudColorRampPosition
                            {
                                Color    = colorRampItem.Color,
                                Position = colorRampItem.Position
                            }).ToList();
                    }

                    break;

                // Any mode not handled in this switch, such as LayerColor, only gets the ColorMode
                // assignment above.
                case PointCloudColorMode.Intensity:
                    var intensityColorRamp = scanViewModel.SelectedColorRamp;
                    if (intensityColorRamp != null)
                    {
                        pointCloud.ColorSchema.IntensityColorRamp = intensityColorRamp.Select(
                            colorRampItem => new PointCloudColorRampPosition
                            {
                                Color    = colorRampItem.Color,
                                Position = colorRampItem.Position
                            }).ToList();
                    }

                    break;
            }

            return null;
        }

        /// <summary>
        /// Collects the pending scan and image changes as operations and returns them through the
        /// factory as a single or composite operation; non-point-cloud shapes give null.
        /// </summary>
        public override Operation CreateOperation()
        {
            if (scanViewModel == null)
            {
                scanViewModel = (ScanViewModel)ViewModel;
            }

            if (!(ViewModel.Shape is PointCloud))
            {
                return null;
            }

            var operations = new List<Operation>();
            // Dirty scan edits are committed to the view model before the modify operation that
            // records them is created.
            if (scanViewModel.IsDirty)
            {
                scanViewModel.Commit();
                operations.Add(Operation.Factory.NewModifyOperation(scanViewModel));
            }

            // Runs only when an image was chosen and it differs from the starting one. The old
            // image loses the scan as owner, the new boxed image gains it, and each is committed
            // and recorded as a modify operation.
            if (selectedImage != null &&
                !selectedImage.IsIdentical(initialImage))
            {
                var image = initialImage as ImageViewModel;
                if (image != null)
                {
                    image.RemoveOwner(scanViewModel);
                    image.Commit();
                    operations.Add(Operation.Factory.NewModifyOperation(image));
                }

                var boxedImage = scanViewModel.TryBoxAdditional<IImage>(selectedImage) as ImageViewModel;
                if (boxedImage != null)
                {
                    boxedImage.AddOwner(scanViewModel);
                    boxedImage.Commit();
                    operations.Add(Operation.Factory.NewModifyOperation(boxedImage));
                }

                // If the selected image belongs to a panorama, a texture operation is added for
                // the scan and that panorama.
                var panorama = DocumentContext.QueryCache.ImageToPanorama[selectedImage];
                if (panorama != null)
                {
                    operations.Add(new TextureScanOperation(scanViewModel, panorama));
                }
            }
            
            return Operation.Factory.NewSingleOrCompositeOperation(operations);
        }

        /// <summary>
        /// Rebuilds the whole property list for the current scan. The shown sections depend on
        /// registration, reference times, pick point, license, setup, panoramas and the
        /// distance-filter kind.
        /// </summary>
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            // Re-reads the view model and recreates its ColorMode on every build.
            scanViewModel = (ScanViewModel)ViewModel;
            PrepareViewModel(scanViewModel);
            selectedImage = null;

            var propertyDefinitions = GetPropertyDefinitions("EntityPresenter-General");
            
            propertyDefinitions.Add(GetPropertyDefinition("EntityPresenter-General-Station"));
            // A scan counts as registered when it has an MVS processing result.
            var isRegistered = scanViewModel.MvsProcessingResult != null;

            // Sparse registered scans show the registered-without-position and reference-scan
            // entries instead of the interpolation method and reference time.
            if (isRegistered && scanViewModel.MvsProcessingResult.IsSparse)
            {
                propertyDefinitions.Add(GetPropertyDefinition("EntityPresenter-General-Interpolation-RegisteredWithoutPosition"));
                propertyDefinitions.Add(GetPropertyDefinition("EntityPresenter-General-Interpolation-ReferenceScan"));
            }
            else
            {
                var interpolationMethodProperty   = GetPropertyDefinition("EntityPresenter-General-Interpolation-Method");
                if (interpolationMethodProperty != null)
                {
                    propertyDefinitions.Add(interpolationMethodProperty);

                    var selectSetupFlyout = new EnhancedFlyout { Title = Resources.FlyoutTitle_SelectionStation };
                    // The station flyout lists only setups without transformation parameters, and
                    // its result is handled in HandleAcceptedFlyout.
                    RegisterPropertyFlyout("SelectStationFlyout", selectSetupFlyout, new SelectSetupFlyoutViewModel(DocumentContext, x => !x.HasTransformationParam()), interpolationMethodProperty);
                }

                // Reference times are shown only when both start and end are set, that is not
                // DateTime.MinValue; otherwise the empty reference-time entry is used.
                if (scanViewModel.StartDateTime != DateTime.MinValue &&
                    scanViewModel.EndDateTime != DateTime.MinValue)
                {
                    propertyDefinitions.AddRange(GetPropertyDefinitions("EntityPresenter-General-Interpolation-ReferenceTime"));
                }
                else
                {
                    propertyDefinitions.Add(GetPropertyDefinition("EntityPresenter-General-Interpolation-EmptyReferenceTime"));
                }
            }

            propertyDefinitions.Add(GetPropertyDefinition("EntityPresenter-Geometry-ColorMode"));

            // Pick Point
            var selectedItem = DocumentContext.SelectionManager.SelectedItems.FirstOrDefault();
            // A pick point exists only when the first selected item's selection extension is an
            // IPoint3.
            if (selectedItem != null)
            {
                var pickPoint = selectedItem.SelectionExtension as IPoint3;
                if (pickPoint != null)
                {
                    scanViewModel.PickedPoint = pickPoint;

                    var scanPickPointProperties = GetPropertyDefinitions("EntityPresenter-Geometry-PickPoint");
                    
                    // Entries 1 and 2 of the pick-point group are kept for reordering, so this
                    // group needs at least three entries.
                    scanPointEastingProperty  = scanPickPointProperties[1];
                    scanPointNorthingProperty = scanPickPointProperties[2];

                    propertyDefinitions.AddRange(scanPickPointProperties);
                }
            }

            // The color-mode editors are added only for point clouds when the scanning feature
            // license can be checked out; their definition fields are assigned only here.
            if (scanViewModel.Shape is PointCloud && LicenseManager.Instance.TryCheckOut(Product.Features.Scanning))
            {
                propertyDefinitions.Add(GetPropertyDefinition("EntityPresenter-Geometry-ColorMode-LayerColor"));

                singleColorModeProperty = GetPropertyDefinition("EntityPresenter-Geometry-ColorMode-FixedColor");
                propertyDefinitions.Add(singleColorModeProperty);

                multipleColorModeProperty = GetPropertyDefinition("EntityPresenter-Geometry-ColorMode-ColorSelector");
                propertyDefinitions.Add(multipleColorModeProperty);
            }

            propertyDefinitions.Add(GetPropertyDefinition("EntityPresenter-Geometry-DistanceFilter"));

            // Image entries are shown for registered scans that are not sparse.
            if (isRegistered && !scanViewModel.MvsProcessingResult.IsSparse)
            {
                propertyDefinitions.AddRange(GetPropertyDefinitions("EntityPresenter-General-Images"));
            }

            var setup = scanViewModel.Setup;
            var parameters = scanViewModel.Parameters;

            // Without a setup the list ends here, so the station, location and height definitions
            // are not built for this scan.
            if (setup == null)
            {
                return propertyDefinitions;
            }

            // The selected-image section and its flyout are added only when the query cache maps
            // at least one setup to a panorama.
            if (DocumentContext.QueryCache.SetupToPanorama.Count > 0)
            {
                propertyDefinitions.Add(GetPropertyDefinition("EntityPresenter-General-SelectedImages"));

                scanImageProperty = GetPropertyDefinition("EntityPresenter-General-SelectedImages-SelectedImage");
                PropertyViewModel.SetPropertyVisibility(scanImageProperty, false);
                propertyDefinitions.Add(scanImageProperty);

                var selectImageFlyout = new EnhancedFlyout { Title = Resources.FlyoutTitle_SelectImage };
                // The flyout offers only flat images whose instrument setup equals this scan's
                // setup.
                selectImageFlyoutViewModel = new SelectImageFlyoutViewModel(DocumentContext, image => SetupMetadata.AreEqual(image.InstrumentSetup, setup) && image.ImageKind == ImageKind.Flat);
                // The index argument is 1 without a pick point and 2 with one, because the
                // pick-point group was added above.
                RegisterCategoryFlyout("ImagesFlyout", selectImageFlyout, selectImageFlyoutViewModel, scanViewModel.PickedPoint == null ? 1 : 2, "EntityPresenter-General-SelectedImages", Resources.FlyoutTitle_SelectImage);
            }

            // Station
            var stationProperties = GetPropertyDefinitions("EntityPresenter-General-Station");
            // The fourth station entry becomes read-only for TPS setups that report a read-only
            // station height.
            var stationOverwriteProperty = stationProperties[3];
            var tpsSetup = setup as TPSInstrumentSetupViewModel;
            if (tpsSetup != null && tpsSetup.IsStationHeightReadOnly)
            {
                stationOverwriteProperty.IsReadOnly = true;
            }

            propertyDefinitions.AddRange(stationProperties);

            if (parameters != null)
            {
                // Station Offset
                propertyDefinitions.AddRange(GetPropertyDefinitions("EntityPresenter-General-Station-Offset"));

                var scanDistanceFilterKind = parameters.ScanDistanceFilterKind;
                // AlwaysApplyPoints and AlwaysRemovePoints each add their own limit,
                // ApplyPointsBeyond adds both limits, and any other kind adds neither.
                switch (scanDistanceFilterKind)
                {
                    case ScanDistanceFilterKind.AlwaysApplyPoints:
                        var alwaysApplyStationaryLimitProperty = GetPropertyDefinition("EntityPresenter-General-Station-Offset-AlwaysApplyDistanceFilter");
                        propertyDefinitions.Add(alwaysApplyStationaryLimitProperty);
                        break;
                    case ScanDistanceFilterKind.AlwaysRemovePoints:
                        var alwaysRemoveStationaryLimitProperty = GetPropertyDefinition("EntityPresenter-General-Station-Offset-AlwaysRemoveDistanceFilter");
                        propertyDefinitions.Add(alwaysRemoveStationaryLimitProperty);
                        break;
                    case ScanDistanceFilterKind.ApplyPointsBeyond:
                        var upperLimitProperty =
                            GetPropertyDefinition("EntityPresenter-General-Station-Offset-AlwaysApplyDistanceFilter");
                        propertyDefinitions.Add(upperLimitProperty);

                        var lowerLimitProperty =
                            GetPropertyDefinition("EntityPresenter-General-Station-Offset-AlwaysRemoveDistanceFilter");
                        propertyDefinitions.Add(lowerLimitProperty);
                        break;
                }
            }

            var locationProperty = GetPropertyDefinitions("EntityPresenter-General-Location");

            // The first two location entries are kept so UpdateCoordinateOrder can swap easting
            // and northing.
            stationEastingProperty       = locationProperty[0];
            stationNorthingProperty      = locationProperty[1];

            propertyDefinitions.AddRange(locationProperty);

            geoidSeparationProperty     = GetPropertyDefinition("EntityPresenter-General-Location-GeoidSeparation");
            ellipsoidalHeightProperty   = GetPropertyDefinition("EntityPresenter-General-Location-EllipsoidalHeight");

            // Both height entries are always added; RefreshCoordinateProperties later decides
            // whether they are visible.
            propertyDefinitions.Add(ellipsoidalHeightProperty);
            propertyDefinitions.Add(geoidSeparationProperty);

            return propertyDefinitions;
        }

        /// <summary>
        /// Applies the result of an accepted flyout, either the station setup or the scan image.
        /// </summary>
        public override void HandleAcceptedFlyout(string flyoutId, object viewModel)
        {
            var domainViewModel = ViewModel as ISproutDomainViewModel;
            
            // Station
            if (flyoutId == "SelectStationFlyout")
            {
                // The direct cast throws if another flyout type arrives under this id; a null view
                // model is handled by the check below.
                var setupFlyout = (SelectSetupFlyoutViewModel)viewModel;
                
                if (setupFlyout != null && setupFlyout.SelectedSetup != null && domainViewModel != null)
                {
                    // The selected setup is boxed onto the domain view model before it becomes the
                    // scan's setup.
                    ViewModel.Setup = domainViewModel.TryBoxAdditional<ISetup>(setupFlyout.SelectedSetup);
                }
            }
            // Image
            else if (flyoutId == "ImagesFlyout")
            {
                var imageFlyout = (SelectImageFlyoutViewModel)viewModel;
                // Stops unless the domain view model, the flyout and its selected item are all
                // present.
                if (domainViewModel == null || imageFlyout == null || imageFlyout.SelectedItem == null) { return; }

                scanViewModel.CurrentImage = scanViewModel.TryBoxAdditional<IImage>(imageFlyout.SelectedImage);

                // Reveals the selected-image property, which was hidden when the definitions were
                // built.
                PropertyViewModel.SetPropertyVisibility(this, scanImageProperty, true);

                // Recording the choice makes IsModified report a change and lets CreateOperation
                // move image ownership.
                selectedImage = (IImage)imageFlyout.SelectedImage;
            }
        }

        /// <summary>
        /// Checks for changes in order: color mode, mode-specific color, style, then image. Shapes
        /// that are not point clouds never count as modified.
        /// </summary>
        public override bool IsModified()
        {
            var scan        = ViewModel;
            var pointCloud  = scan.Shape as PointCloud;
            if (pointCloud == null)
            {
                return false;
            }

            var scanModel = (ScanViewModel)scan;
            var pointCloudColorMode = (PointCloudColorMode)scanModel.ColorMode.SelectedItem.Value;
            if (pointCloud.ColorSchema.ColorMode != pointCloudColorMode)
            {
                return true;
            }

            if (IsColorModified(scanModel))
            {
                return true;
            }

            if (IsStyleModified(scanModel))
            {
                return true;
            }

            // With a starting image, the result depends only on whether the selection matches it
            // in metadata.
            if (initialImage != null)
            {
                return !ImageMetadata.AreEqual(initialImage, selectedImage);
            }

            // Without a starting image, any selection counts as a change.
            if (selectedImage != null)
            {
                return true;
            }

            return !ImageMetadata.AreEqual(initialImage, selectedImage);
        }

        /// <summary>
        /// Used as the ColorMode display predicate, so a mode is offered only when the cloud holds
        /// the data it needs. FeatureHierarchy and any other unlisted mode give false.
        /// </summary>
        internal static bool ColorModeFilter(PointCloudColorMode colorMode, PointCloud pointCloud)
        {
            switch (colorMode)
            {
                case PointCloudColorMode.Snr:
                    return pointCloud.HasSnr;

                case PointCloudColorMode.Intensity:
                    return pointCloud.HasIntensity;

                case PointCloudColorMode.LayerColor:
                    return pointCloud.HasColor;

                case PointCloudColorMode.SingleColor:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Converts stored ramp positions back to a predefined ramp by comparing items in sequence,
        /// returning the shared predefined instance so a known ramp is recognised. A ramp that
        /// matches none of the five gives null, as does null input.
        /// </summary>
        internal static ColorRamp GetColorRamp(IEnumerable<PointCloudColorRampPosition> pointCloudColorRamp)
        {
            if (pointCloudColorRamp == null)
            {
                return null;
            }

            var colorRamp = pointCloudColorRamp.Select(p => ColorRampItem.FromColorAndPosition(p.Color, p.Position)).ToList();

            if (colorRamp.SequenceEqual(ColorRamps.MultiHue))
            {
                return ColorRamps.MultiHue;
            }

            if (colorRamp.SequenceEqual(ColorRamps.GreyScale))
            {
                return ColorRamps.GreyScale;
            }

            if (colorRamp.SequenceEqual(ColorRamps.RedScale))
            {
                return ColorRamps.RedScale;
            }

            if (colorRamp.SequenceEqual(ColorRamps.GreenScale))
            {
                return ColorRamps.GreenScale;
            }

            if (colorRamp.SequenceEqual(ColorRamps.BlueScale))
            {
                return ColorRamps.BlueScale;
            }

            return null;
        }

        /// <summary>
        /// Initializes the view model for display: starts image loading, sets the stroke color and
        /// value source, picks the ramp and visibility for the current mode, then subscribes to
        /// events.
        /// </summary>
        protected override void OnPresenterAttached()
        {
            base.OnPresenterAttached();

            if (scanViewModel == null)
            {
                scanViewModel = (ScanViewModel)ViewModel;
            }
 
            // Images load on a background task that is not awaited, and its errors are only
            // logged.
            var task = Task.Factory.StartNew(() => LoadImages(scanViewModel));
            task.ContinueWithErrorLogging();

            // Color Ramp 
            var layer    = ActiveProject.LayerFactory.GetLayer((IFeature)scanViewModel.BoxedObject, out _);
            // The layer's stroke color is stored for the by-layer choice.
            scanViewModel.ByLayerStrokeColor    = layer.Style.StrokeColor;

            // An existing style means a custom color taken from it; otherwise the layer color is
            // used and the source is Template.
            if (scanViewModel.Style != null)
            {
                scanViewModel.SelectedStrokeColor       = scanViewModel.Style.StrokeColor;
                scanViewModel.StrokeColorValueSource    = SelectorValueSource.Custom;
            }
            else
            {
                scanViewModel.SelectedStrokeColor       = scanViewModel.ByLayerStrokeColor;
                scanViewModel.StrokeColorValueSource    = SelectorValueSource.Template;
            }

            // PrepareViewModel sets ColorMode only for point clouds. Without it, this early return
            // skips the event subscriptions, the coordinate refresh and the aggregator
            // subscription.
            if (scanViewModel.ColorMode == null)
            {
                return;
            }

            switch ((PointCloudColorMode)scanViewModel.ColorMode.SelectedItem.Value)
            {
                case PointCloudColorMode.SingleColor:
                case PointCloudColorMode.FeatureHierarchy:
                    InitializeSingleColorRamp();
                    break;

                case PointCloudColorMode.Snr:
                    InitializeSnrColorRamp();
                    break;

                case PointCloudColorMode.Intensity:
                    InitializeIntensityColorRamp();
                    break;

                default:
                    InitializeDefaultColorRamp();
                    break;
            }

            // These handlers are removed in OnPresenterDetached.
            scanViewModel.PropertyChanged += OnPropertyChanged;
            ((INotifyPropertyChanged)scanViewModel.ColorMode).PropertyChanged += OnColorModePropertyChanged;

            RefreshCoordinateProperties(ActiveProject.ProjectSettings.Current);
            RefreshLayer();

            // Subscribing after the initial RefreshLayer means model-change messages only refresh
            // a layer that was already set up.
            eventAggregator.Subscribe(this);

            UpdateCoordinateOrder(ActiveProject.ProjectSettings.Current);
        }

        /// <summary>
        /// Unhooks the handlers added on attach. Null checks cover the case where attach returned
        /// early, and the aggregator unsubscribe always runs.
        /// </summary>
        protected override void OnPresenterDetached()
        {
            base.OnPresenterDetached();

            if (scanViewModel != null)
            {
                scanViewModel.PropertyChanged -= OnPropertyChanged;

                if (scanViewModel.ColorMode != null)
                {
                    ((INotifyPropertyChanged)scanViewModel.ColorMode).PropertyChanged -= OnColorModePropertyChanged;
                }
            }

            eventAggregator.Unsubscribe(this);
        }

        protected override void OnProjectSettingsChanged()
        {
            // The settings are read before the base handler runs and then passed to both
            // refreshes.
            var projectSettings = ActiveProject.ProjectSettings.Current;
            base.OnProjectSettingsChanged();
            RefreshCoordinateProperties(projectSettings);
            UpdateCoordinateOrder(projectSettings);
        }

        private void InitializeDefaultColorRamp()
        {
            PropertyViewModel.SetPropertyVisibility(this, singleColorModeProperty, false);
            PropertyViewModel.SetPropertyVisibility(this, multipleColorModeProperty, false);
        }

        /// <summary>
        /// Picks the intensity ramp and shows the ramp selector. Without a point cloud or intensity
        /// data it returns early and leaves visibility unchanged.
        /// </summary>
        private void InitializeIntensityColorRamp()
        {
            if (!(scanViewModel.Shape is PointCloud pointCloud))
            {
                return;
            }

            if (!pointCloud.HasIntensity)
            {
                return;
            }

            var intensityColorRamp = pointCloud.ColorSchema.IntensityColorRamp;
            // A stored, non-empty ramp is mapped through GetColorRamp, which gives null for a
            // non-predefined ramp; an empty or missing ramp defaults to MultiHue.
            if (intensityColorRamp != null &&
                intensityColorRamp.Count != 0)
            {
                scanViewModel.SelectedColorRamp = GetColorRamp(intensityColorRamp);
            }
            else
            {
                scanViewModel.SelectedColorRamp = ColorRamps.MultiHue;
            }

            PropertyViewModel.SetPropertyVisibility(this, singleColorModeProperty, false);
            PropertyViewModel.SetPropertyVisibility(this, multipleColorModeProperty, true);
        }

        private void InitializeSingleColorRamp()
        {
            PropertyViewModel.SetPropertyVisibility(this, singleColorModeProperty, true);
            PropertyViewModel.SetPropertyVisibility(this, multipleColorModeProperty, false);
        }

        /// <summary>
        /// Works like the intensity version but uses the SNR data and ramp.
        /// </summary>
        private void InitializeSnrColorRamp()
        {
            if (!(scanViewModel.Shape is PointCloud pointCloud))
            {
                return;
            }

            if (!pointCloud.HasSnr)
            {
                return;
            }

            var snrColorRamp = pointCloud.ColorSchema.SnrColorRamp;
            if (snrColorRamp != null &&
                snrColorRamp.Count != 0)
            {
                scanViewModel.SelectedColorRamp = GetColorRamp(snrColorRamp);
            }
            else
            {
                scanViewModel.SelectedColorRamp = ColorRamps.MultiHue;
            }

            PropertyViewModel.SetPropertyVisibility(this, singleColorModeProperty, false);
            PropertyViewModel.SetPropertyVisibility(this, multipleColorModeProperty, true);
        }

        /// <summary>
        /// Compares the selected ramp with the ramp the Initialize methods would have chosen, using
        /// the same MultiHue fallback for an empty stored ramp. FeatureHierarchy and other modes
        /// report no color change here.
        /// </summary>
        private bool IsColorModified(ScanViewModel viewModel)
        {
            if (!(viewModel.Shape is PointCloud pointCloud))
            {
                return false;
            }

            var colorMode = (PointCloudColorMode)viewModel.ColorMode.SelectedItem.Value;
            var selectedColorRamp = viewModel.SelectedColorRamp;

            switch (colorMode)
            {
                case PointCloudColorMode.Snr:
                    return !selectedColorRamp.SequenceEqual(pointCloud.ColorSchema.SnrColorRamp?.Count > 0
                        ? GetColorRamp(pointCloud.ColorSchema.SnrColorRamp)
                        : ColorRamps.MultiHue);

                case PointCloudColorMode.Intensity:
                    return !selectedColorRamp.SequenceEqual(pointCloud.ColorSchema.IntensityColorRamp?.Count > 0
                        ? GetColorRamp(pointCloud.ColorSchema.IntensityColorRamp)
                        : ColorRamps.MultiHue);

                case PointCloudColorMode.SingleColor:
                    // Single color is modified when the schema's color differs from the chosen
                    // stroke color.
                    return pointCloud.ColorSchema.SingleColor != scanViewModel.SelectedStrokeColor;

                default:
                    return false;
            }
        }

        /// <summary>
        /// No style: modified only if Custom is chosen, because applying it would create a style.
        /// Style present but source not Custom: modified, because applying it would remove the
        /// style. Otherwise it is modified when the colors differ.
        /// </summary>
        private bool IsStyleModified(ScanViewModel viewModel)
        {
            var style = viewModel.Style as IFeatureStyle;
            // A value source that is not a SelectorValueSource is treated as the enum default.
            var strokeColorSource = viewModel.StrokeColorValueSource is SelectorValueSource source ? source : default(SelectorValueSource);

            if (style == null)
            {
                return strokeColorSource == SelectorValueSource.Custom;
            }

            if (strokeColorSource != SelectorValueSource.Custom)
            {
                return true;
            }

            return style.StrokeColor != viewModel.SelectedStrokeColor;
        }

        /// <summary>
        /// Copies the visibility and lock flags from the layer property view model onto its layer
        /// and saves only that layer.
        /// </summary>
        private void LayerSettingsChanged(object sender, EventArgs e)
        {
            var layerProperty = sender as LayerViewModelProvider.LayerPropertyViewModel;
            if (layerProperty == null)
            {
                return;
            }

            var layer = layerProperty.Layer;
            layer.IsVisible   = layerProperty.IsVisible;
            layer.IsLocked    = layerProperty.IsLocked;

            ActiveProject.LayerProvider.SaveChanges(null, new List<ILayer> { layer }, null);
        }

        /// <summary>
        /// Reacts only to "Value" changes from an EnumViewModel. The mode is read on the calling
        /// thread, then the matching ramp setup runs on a background task while a busy ticket is
        /// held.
        /// </summary>
        private void OnColorModePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "Value")
            {
                return;
            }

            if (!(sender is EnumViewModel))
            {
                return;
            }
           
            var pointCloudColorMode = (PointCloudColorMode)scanViewModel.ColorMode.SelectedItem.Value;

            Task.Run(() =>
                     {
                         using (BusyManager.Instance.GetTicket(GetType(), Resources.Busy_Generic))
                         {
                             switch (pointCloudColorMode)
                             {
                                 case PointCloudColorMode.SingleColor:
                                 case PointCloudColorMode.FeatureHierarchy:
                                     InitializeSingleColorRamp();
                                     break;

                                 case PointCloudColorMode.Intensity:
                                     InitializeIntensityColorRamp();
                                     break;

                                 case PointCloudColorMode.Snr:
                                     InitializeSnrColorRamp();
                                     break;

                                 default:
                                     InitializeDefaultColorRamp();
                                     break;
                             }
                         }
                     });
        }

        /// <summary>
        /// Keeps the image flyout's Image in step with the scan's CurrentImage, for example after
        /// HandleAcceptedFlyout sets it.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CurrentImage" &&
                selectImageFlyoutViewModel != null)
            {
                selectImageFlyoutViewModel.Image = scanViewModel.CurrentImage;
            }
        }

        /// <summary>
        /// Gives point-cloud scans a fresh color-mode selector that starts at the schema's mode and
        /// offers only modes that pass ColorModeFilter; other shapes keep their ColorMode.
        /// </summary>
        private void PrepareViewModel(ScanViewModel scan)
        {
            var pointCloud = scan.Shape as PointCloud;
            if (pointCloud == null)
            {
                return;
            }

            scan.ColorMode = new EnumViewModel(typeof(PointCloudColorMode), pointCloud.ColorSchema.ColorMode)
                                 {
                                     DisplayPredicate = o => ColorModeFilter((PointCloudColorMode)o, pointCloud)
                                 };
        }

        // Shows the geoid separation and ellipsoidal height only for transformed coordinates.
        private void RefreshCoordinateProperties(ProjectSettings settings)
        {
            // Without a setup, the height definitions are not built for this scan, so there is
            // nothing to toggle.
            if (ViewModel.Setup == null)
            {
                return;
            }

            if (settings.CoordinateSystemSettings.CoordinateDisplay != CoordinateDisplay.Transformed)
            {
                PropertyViewModel.SetPropertyVisibility(this, geoidSeparationProperty, false);
                PropertyViewModel.SetPropertyVisibility(this, ellipsoidalHeightProperty, false);
            }
            else
            {
                PropertyViewModel.SetPropertyVisibility(this, geoidSeparationProperty, true);
                PropertyViewModel.SetPropertyVisibility(this, ellipsoidalHeightProperty, true);
            }
        }

        /// <summary>
        /// Reloads the layer's stroke color and replaces DisplayLayer with a new layer property
        /// view model whose changes are saved by LayerSettingsChanged. It runs on attach and on
        /// each layer or settings change.
        /// </summary>
        private void RefreshLayer()
        {
            var scan = (ScanViewModel)ViewModel;
            var layer = ActiveProject.LayerFactory.GetLayer((IFeature)scan.BoxedObject, out _);
            scan.ByLayerStrokeColor = layer.Style.StrokeColor;

            var layerProperty = new LayerViewModelProvider.LayerPropertyViewModel(layer);
            scan.DisplayLayer = layerProperty;

            layerProperty.LayerChanged += LayerSettingsChanged;
        }

        // Changes the order of the easting and northing fields depending on the coordinate settings.
        private void UpdateCoordinateOrder(ProjectSettings settings)
        {
            // Any order setting other than NorthingEasting uses the northing-first argument order
            // for both the station pair and the pick-point pair.
            if (settings.CoordinateSystemSettings.CoordinateOrder != CoordinateOrder.NorthingEasting)
            {
                EnsurePropertyOrder(stationNorthingProperty, stationEastingProperty);
                EnsurePropertyOrder(scanPointNorthingProperty, scanPointEastingProperty);
            }
            else
            {
                EnsurePropertyOrder(stationEastingProperty, stationNorthingProperty);
                EnsurePropertyOrder(scanPointEastingProperty, scanPointNorthingProperty);
            }
        }
    }
}

/*
 * Lets a user edit a group of point-cloud scans at once: the color mode, single stroke color,
 * intensity or SNR color ramp, the selected scan's setup and the scan layer's lock and visibility.
 * On attach, the presenter derives group-wide values from the scans and listens to the view model,
 * its color-mode selector and aggregator messages. GetPropertyDefinitions builds the selector and
 * property rows and caches the rows whose visibility later changes. ApplyModifications writes the
 * chosen values back into every point cloud's color schema, and IsModified compares the same
 * values against the scans.
 */
namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;

    using global::Caliburn.Micro;

    using Alrinor.Sprout.Branding;
    using Alrinor.Sprout.ComponentModel.Validation;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Scanning;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Windows;
    using Alrinor.Sprout.Dom.Windows.Features;
    using Alrinor.Sprout.Dom.Windows.Scanning;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Licensing;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Pcl;
    using Alrinor.Sprout.Pcl.Shapes;
    using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
    using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
    using Alrinor.Sprout.Windows.Controls;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;

    using Telerik.Windows.Controls.Data.PropertyGrid;
    using LicenseManager = Alrinor.Sprout.Licensing.LicenseManager;

    /// <summary>
    /// An entity presenter for <see cref="IScanGroup"/> entities that lets a user modify the 
    /// style, color mode, color ramps, etc of the <see cref="IScan"/> wrapped in the <see cref="ScanGroupViewModel"/>.
    /// </summary>
    internal partial class ScanGroupPresenter : EntityPresenter<IScanGroup>, IHandle<ModelChangedEventArgs>
    {
        /// <summary>
        /// Used only to subscribe on attach and unsubscribe on detach, so that model-change
        /// messages reach the IHandle implementation while the presenter is attached.
        /// </summary>
        private readonly IEventAggregator eventAggregator;
        /// <summary>
        /// Image rows of the current scan. They are assigned only when the group has scans, start
        /// hidden and are shown by OnPropertyChanged once the current scan turns out to have
        /// images.
        /// </summary>
        private List<PropertyDefinition> currentScanImageProperty;
        /// <summary>
        /// Ramp row, shown for Intensity and Snr. It is assigned only when the scanning licence
        /// check-out succeeds.
        /// </summary>
        private PropertyDefinition multipleColorModeProperty;
        /// <summary>
        /// Cached cast of ViewModel. It is set on attach, in GetPropertyDefinitions and lazily in
        /// ApplyModifications; the null checks elsewhere guard calls that arrive before any of
        /// these.
        /// </summary>
        private ScanGroupViewModel scanGroupViewModel;
        /// <summary>
        /// Stroke-color row, shown only for SingleColor. It is assigned under the same licence
        /// condition as the ramp row.
        /// </summary>
        private PropertyDefinition singleColorModeProperty;

        /// <summary>
        /// Applies the changes to the entity.
        /// </summary>
        /// <returns>
        /// The operations.
        /// </returns>
        public override ICollection<Operation> ApplyModifications()
        {
            // ApplyModifications can run without a prior attach or GetPropertyDefinitions, so the
            // cast is done here if needed.
            if (this.scanGroupViewModel == null)
            {
                this.scanGroupViewModel = (ScanGroupViewModel)this.ViewModel;
            }

            // Every point cloud in the group receives this one mode. Scans whose Shape is not a
            // PointCloud are left untouched.
            var colorMode = (PointCloudColorMode)this.scanGroupViewModel.ColorMode.SelectedItem.Value;

            // update all scans
            foreach (var scanViewModel in this.scanGroupViewModel.Scans.OfType<ScanViewModel>())
            {
                var pointCloud = scanViewModel.Shape as PointCloud;
                if (pointCloud != null)
                {
                    // Rgb and Feature fall through the switch below, so for them only the mode
                    // itself is written.
                    pointCloud.ColorSchema.ColorMode = colorMode;

                    // Update FeatureStyle and color to single color
                    IFeatureStyle style;
                    switch (colorMode)
                    {
                        case PointCloudColorMode.SingleColor:
                            style = scanViewModel.Style;
                            // StrokeColorValueSource is an object, so anything other than a boxed
                            // SelectorValueSource is read as the enum's default. The default is
                            // neither ByLayer nor Custom.
                            var selectedStrokeColorValueSource = this.scanGroupViewModel.StrokeColorValueSource is SelectorValueSource ? (SelectorValueSource)this.scanGroupViewModel.StrokeColorValueSource : default(SelectorValueSource);

                            // ByLayer sets the source here. The branch further down sets it again
                            // only for scans that carry a style.
                            if (Equals(selectedStrokeColorValueSource, SelectorValueSource.ByLayer))
                            {
                                pointCloud.ColorSchema.SingleColorSource = FeatureStyleSource.Layer;
                            }

                            // A Custom color on a scan without a style needs a new style. It is
                            // boxed through the scan view model first, so Style receives the
                            // wrapped form rather than the raw FeatureStyle.
                            if (style == null && Equals(selectedStrokeColorValueSource, SelectorValueSource.Custom))
                            {
                                style = new FeatureStyle()
                                {
                                    StrokeColor = this.scanGroupViewModel.SelectedStrokeColor,
                                };

                                IFeatureStyle newStyle = scanViewModel.TryBoxAdditional<IFeatureStyle>(style);
                                scanViewModel.Style = newStyle;
                            }

                            // After the previous block, style is non-null for every Custom scan.
                            // So Custom always ends in ByFeature with the selected color on the
                            // style. With ByLayer or default, an existing style is removed and the
                            // source is set to Layer; a scan with no style keeps its source unless
                            // ByLayer was chosen.
                            if (style != null)
                            {
                                if (Equals(selectedStrokeColorValueSource, SelectorValueSource.Custom))
                                {
                                    scanViewModel.Style.StrokeColor = this.scanGroupViewModel.SelectedStrokeColor;
                                    pointCloud.ColorSchema.SingleColorSource = FeatureStyleSource.ByFeature;
                                }
                                else
                                {
                                    scanViewModel.Style = null;
                                    pointCloud.ColorSchema.SingleColorSource = FeatureStyleSource.Layer;
                                }
                            }

                            // Make sure the color gets set if we don't have a style
                            pointCloud.ColorSchema.SingleColor = this.scanGroupViewModel.SelectedStrokeColor;
                            break;
                        case PointCloudColorMode.Intensity:
                            var intensityColorRamp = this.scanGroupViewModel.SelectedColorRamp;
                            // A null ramp means the scans disagreed when the ramp was initialised
                            // and the user has not picked one. Breaking here keeps each cloud's
                            // stored ramp instead of overwriting it.
                            if (intensityColorRamp == null)
                            {
                                break;
                            }

                            // Each ramp item is copied into a new position object with the same
                            // Color and Position, so the schema never holds the view model's ramp
                            // items themselves.
                            pointCloud.ColorSchema.IntensityColorRamp = intensityColorRamp.Select(
                                colorRampItem => new PointCloudColorRampPosition
                                {
                                    Color = colorRampItem.Color,
                                    Position = colorRampItem.Position
                                }).ToList();
                            break;
                        case PointCloudColorMode.Snr:
                            // Same handling as Intensity, written to SnrColorRamp instead.
                            var snrColorRamp = this.scanGroupViewModel.SelectedColorRamp;
                            if (snrColorRamp == null)
                            {
                                break;
                            }

                            pointCloud.ColorSchema.SnrColorRamp = snrColorRamp.Select(
                                colorRampItem => new PointCloudColorRampPosition
                                {
                                    Color = colorRampItem.Color,
                                    Position = colorRampItem.Position
                                }).ToList();
                            break;
                    }
                }
            }
            
            // No operations are returned. The changes are made directly on the point clouds and
            // view models above.
            return null;

            // nothing is directly saved/retained, so nothing to undo...
        }

        /// <summary>
        /// Gets all <see cref="CommandBinding"/>s for this <see cref="EntityPresenter{TEntity}"/>.
        /// </summary>
        /// <returns>
        /// The <see cref="CommandBinding"/>s for this <see cref="EntityPresenter{TEntity}"/>.
        /// </returns>
        public override IEnumerable<CommandBinding> GetCommandBindings() 
        {
            // The handlers are private members of this presenter. Enabling is decided per query by
            // CanRemoveFromScanGroup.
            yield return new CommandBinding(Commands.RemoveFromScanGroup, this.RemoveFromScanGroup, this.CanRemoveFromScanGroup);
        }

        /// <summary>
        /// Gets the <see cref="PropertyDefinition"/>s describing the <see cref="IEntity"/>.
        /// </summary>
        /// <returns>
        /// The associated <see cref="List{PropertyDefinition}"/>.
        /// </returns>
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            // From this point forward there should always be a valid ViewModel...
            this.scanGroupViewModel = (ScanGroupViewModel)this.ViewModel;
            // Replaces the group's ColorMode selector and each point-cloud scan's selector with
            // new instances before the rows that bind to them are built.
            this.PrepareViewModel(this.scanGroupViewModel);

            var properties = this.GetPropertyDefinitions(PropertyDefinitionKeys.CategoryGeneral);

            // Without a successful check-out the three color-mode rows are left out, and the two
            // cached mode rows keep whatever value they had before.
            if (LicenseManager.Instance.TryCheckOut(Product.Features.Scanning))
            {
                properties.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.ColorModeProperty));

                this.singleColorModeProperty = this.GetPropertyDefinition(PropertyDefinitionKeys.SingleColorModeProperty);
                properties.Add(this.singleColorModeProperty);
                this.multipleColorModeProperty = this.GetPropertyDefinition(PropertyDefinitionKeys.MultipleColorModeProperty);
                properties.Add(this.multipleColorModeProperty);
            }

            // The ramp row is added whether or not the licence check-out succeeds.
            properties.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.SelectedColorRamp));

            if (this.scanGroupViewModel.HasScans)
            {
                // start a new category (ScanGroup)
                var selectionProperties = this.GetPropertyDefinitions(PropertyDefinitionKeys.CategoryScanGroup);
                properties.AddRange(selectionProperties);

                // Select the setup for this flyout
                var flyout = new EnhancedFlyout() { Title = Properties.Resources.FlyoutTitle_SelectionStation };

                // The setup flyout is attached to the third definition of the ScanGroup category,
                // so that category must yield at least three definitions. The flyout lists only
                // setups for which HasTransformationParam is false.
                this.RegisterPropertyFlyout(PropertyDefinitionKeys.NameSelectionSetup, flyout, new SelectSetupFlyoutViewModel(this.DocumentContext, s => !s.HasTransformationParam()), selectionProperties[2]);

                this.currentScanImageProperty = this.GetPropertyDefinitions(PropertyDefinitionKeys.LocationScanImage);
                // Hidden until OnPropertyChanged finds images for the current scan.
                PropertyViewModel.SetPropertyVisibility(this.currentScanImageProperty, false);
                properties.AddRange(this.currentScanImageProperty);

                // Both null-conditionals mean no scan loses its validations when the view model
                // has no boxing or validation context.
                ValidationContext validationContext = this.scanGroupViewModel?.BoxingContext?.ValidationContext;
                if (validationContext != null)
                {
                    // Only scans that implement IDataValidator have their "Setup" validations
                    // cleared.
                    foreach (IDataValidator validator in this.scanGroupViewModel.Scans.OfType<IDataValidator>())
                    {
                        // clear all previous validations on setup
                        validationContext.ClearValidationsOnTarget(validator, "Setup");
                    }
                }
            }

            return properties;
        }

        /// <summary>
        /// Handles the accepted Flyout.
        /// </summary>
        /// <param name="flyoutId">The name of the PropertyGridPresenters flyout.</param>
        /// <param name="viewModel">The flyout view model.</param>
        public override void HandleAcceptedFlyout(string flyoutId, object viewModel)
        {
            // A flyout can be accepted before the view model is cached. Each guard below ends
            // quietly rather than throwing.
            if (this.scanGroupViewModel == null) return;

            // Do nothing if there are no scans
            if (this.scanGroupViewModel.CurrentScan == null)
            {
                return;
            }

            // Only the setup-selection flyout registered in GetPropertyDefinitions is handled
            // here.
            if (flyoutId != PropertyDefinitionKeys.NameSelectionSetup)
            {
                return;
            }

            SelectSetupFlyoutViewModel flyoutViewModel = viewModel as SelectSetupFlyoutViewModel;

            if (flyoutViewModel == null || flyoutViewModel.SelectedSetup == null)
            {
                return;
            }

            var scan = this.scanGroupViewModel.CurrentScan as ScanViewModel;

            if (scan == null)
            {
                return;
            }

            // The chosen setup is boxed through the scan before assignment, in the same way
            // ApplyModifications boxes a new style.
            scan.Setup = scan.TryBoxAdditional<ISetup>(flyoutViewModel.SelectedSetup);
        }
        
        /// <summary>
        /// Whether the entity managed by this <see cref="IEntityPresenter"/> instance has been modified.
        /// </summary>
        /// <returns>
        /// True if the entity has been modified, false otherwise.
        /// </returns>
        public override bool IsModified()
        {
            // Casts ViewModel afresh instead of using the cached field, so this works even if
            // attach never ran.
            IScanGroup scanGroup = (IScanGroup)this.ViewModel;
            ScanGroupViewModel scanGroupViewModel = (ScanGroupViewModel)scanGroup;

            var selectedColorMode = (PointCloudColorMode)scanGroupViewModel.ColorMode.SelectedItem.Value;

            // Checks run from cheapest to most involved and stop at the first difference. Example:
            // clouds in Intensity and Rgb while the selector shows Rgb gives true at once, because
            // one cloud differs.
            if (scanGroup.Scans.Select(scan => scan.Shape).OfType<PointCloud>().Any(pointCloud => pointCloud.ColorSchema.ColorMode != selectedColorMode))
            {
                return true;
            }

            // Changes made directly on a scan view model, such as a setup picked in the flyout,
            // show up through IsDirty.
            if (scanGroup.Scans.OfType<ScanViewModel>().Any(scanViewModel => scanViewModel.IsDirty))
            {
                return true;
            }

            if (this.IsStyleModified(scanGroupViewModel))
            {
                return true;
            }

            return this.IsColorRampModified(scanGroupViewModel);
        }

        /// <summary>
        /// Handles the message.
        /// </summary>
        /// <param name="message">The message.</param>
        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            // Reload messages are ignored. Otherwise the layer is rebuilt only when a Layer or
            // GenericSettings change is reported.
            if (message.Reload)
            {
                return;
            }

            if (!message.AnyChangesOfType<Layer>() && !message.AnyChangesOfType<GenericSettings>())
            {
                return;
            }

            // Rebuilds the DisplayLayer wrapper, so the lock, visibility and by-layer color shown
            // match the model.
            this.RefreshLayer();
        }

        /// <summary>
        /// Handles the attached event.
        /// </summary>
        protected override void OnPresenterAttached()
        {
            // The base presenter attaches first. The view model is then cast from ViewModel and
            // cached.
            base.OnPresenterAttached();

            this.scanGroupViewModel = (ScanGroupViewModel)this.ViewModel;

            // The handler is subscribed before CurrentScan is set below, so that assignment can
            // already trigger the image lookup if the view model raises PropertyChanged for it.
            this.scanGroupViewModel.PropertyChanged += this.OnPropertyChanged;

            if (this.scanGroupViewModel.HasScans)
            {
                // The first scan becomes current, so the per-scan rows and the remove command have
                // a target.
                this.scanGroupViewModel.CurrentScan = this.scanGroupViewModel.Scans.FirstOrDefault();
            }

            var layer = (ILayer)this.ActiveProject.PredefinedLayers.Scan;

            // The layer's stroke color is needed before the stroke-source branches below, because
            // the ByLayer branch copies it into SelectedStrokeColor.
            this.scanGroupViewModel.ByLayerStrokeColor = layer.Style.StrokeColor;

            // Empty groups are checked first. Enumerable.All is true for an empty sequence, so an
            // empty Scans would otherwise enter the Custom branch, where FirstOrDefault() returns
            // null.
            if (this.scanGroupViewModel.ScanCount <= 0)
            {
                this.scanGroupViewModel.StrokeColorValueSource = default(SelectorValueSource);
            }
            else if (this.scanGroupViewModel.Scans.All(scan => scan.Style != null))
            {
                var strokeColor = this.scanGroupViewModel.Scans.FirstOrDefault().Style.StrokeColor;
                // SelectedStrokeColor is set only when every styled scan shares the first scan's
                // color. Example: red, red, blue keeps the source Custom but leaves the previous
                // SelectedStrokeColor unchanged.
                if (this.scanGroupViewModel.Scans.All(scan => scan.Style.StrokeColor == strokeColor))
                {
                    this.scanGroupViewModel.SelectedStrokeColor = strokeColor;
                }

                this.scanGroupViewModel.StrokeColorValueSource = SelectorValueSource.Custom;
            }
            else if (this.scanGroupViewModel.Scans.All(scan => scan.Style == null))
            {
                this.scanGroupViewModel.SelectedStrokeColor = this.scanGroupViewModel.ByLayerStrokeColor;
                this.scanGroupViewModel.StrokeColorValueSource = SelectorValueSource.ByLayer;
            }
            else
            {
                // A mix of styled and unstyled scans gives the default source. IsStyleModified
                // then reports no style change, and ApplyModifications only removes existing
                // styles.
                this.scanGroupViewModel.StrokeColorValueSource = default(SelectorValueSource);
            }

            PointCloudColorMode colorMode = (PointCloudColorMode)this.scanGroupViewModel.ColorMode.SelectedItem.Value;
            // The initial selection decides which ramp rows are visible and, for Intensity or Snr,
            // which common ramp is preselected.
            switch (colorMode)
            {
                case PointCloudColorMode.SingleColor:
                    this.InitializeSingleColorRamp();
                    break;
                case PointCloudColorMode.Intensity:
                    this.InitializeIntensityColorRamp();
                    break;
                case PointCloudColorMode.Snr:
                    this.InitializeSnrColorRamp();
                    break;
                default:
                    this.InitializeDefaultColorRamp();
                    break;
            }

            // The handler goes onto the selector that ColorMode holds at this moment. A later
            // PrepareViewModel call replaces that selector with a new instance. Subscribing after
            // the switch above keeps the initial setup from running twice.
            this.scanGroupViewModel.ColorMode.PropertyChanged += this.OnColorModePropertyChanged;

            this.RefreshLayer();

            // Subscribed last, so a model-change message cannot reach RefreshLayer before the view
            // model is set up.
            this.eventAggregator.Subscribe(this);
        }

        /// <summary>
        /// Handles the detached event.
        /// </summary>
        protected override void OnPresenterDetached()
        {
            // Detach may run when attach never completed, so each unsubscription checks for null
            // first.
            base.OnPresenterDetached();
            
            if (this.scanGroupViewModel != null)
            {
                this.scanGroupViewModel.PropertyChanged -= this.OnPropertyChanged;
                if (this.scanGroupViewModel.ColorMode != null)
                {
                    this.scanGroupViewModel.ColorMode.PropertyChanged -= this.OnColorModePropertyChanged;
                }
            }

            // Stops IHandle from receiving model-change messages once the presenter is detached.
            this.eventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// Predefined filter predicate.
        /// </summary>
        /// <param name="colorMode">The color mode.</param>
        /// <param name="scanGroup">The scan group.</param>
        /// <returns>
        /// True if the point cloud feature is to be displayed in the color mode combo box.
        /// </returns>
        private static bool ColorModeFilter(PointCloudColorMode colorMode, object scanGroup)
        {
            // Used as the group selector's display predicate. A mode is offered when at least one
            // scan's cloud has the matching data.
            switch (colorMode)
            {
                case PointCloudColorMode.Rgb:
                    // Rgb is offered only when some point cloud reports HasColor. Scans with a
                    // null Shape are skipped.
                    return ((IScanGroup)scanGroup).Scans.Any(scan => scan.Shape != null && ((PointCloud)scan.Shape).HasColor);
                case PointCloudColorMode.SingleColor:
                    // Makes no sense to exclude single if available
                    return true;
                case PointCloudColorMode.Intensity:
                    return ((IScanGroup)scanGroup).Scans.Any(scan => scan.Shape != null && ((PointCloud)scan.Shape).HasIntensity);
                case PointCloudColorMode.Snr:
                    return ((IScanGroup)scanGroup).Scans.Any(scan => scan.Shape != null && ((PointCloud)scan.Shape).HasSnr);
            }

            // Any mode not listed above, Feature included, is never displayed by the group
            // selector.
            return false;
        }

        /// <summary>
        /// Determines whether the current scan can be removed from the scan group.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="canExecuteRoutedEventArgs">The event args.</param>
        private void CanRemoveFromScanGroup(object sender, CanExecuteRoutedEventArgs canExecuteRoutedEventArgs)
        {
            // Stops the query at this handler, so no other binding further up decides whether the
            // command can run.
            canExecuteRoutedEventArgs.ContinueRouting = false;

            // Enabled only when the cached view model exists and has a current scan.
            // RemoveFromScanGroup repeats both checks.
            canExecuteRoutedEventArgs.CanExecute =
                this.scanGroupViewModel != null
                && this.scanGroupViewModel.CurrentScan != null;
        }

        /// <summary>
        /// Used for Rgb, Feature and any other mode: it hides both the stroke-color row and the
        /// ramp row.
        /// </summary>
        private void InitializeDefaultColorRamp()
        {
            this.PropertyViewModel.SetPropertyVisibility(this, this.singleColorModeProperty, false);
            this.PropertyViewModel.SetPropertyVisibility(this, this.multipleColorModeProperty, false);
        }

        /// <summary>
        /// Shows the ramp row and preselects the ramp only if all intensity-bearing scans agree on
        /// it. A cloud with no stored positions counts as MultiHue, so an unedited scan matches one
        /// explicitly set to MultiHue. If no scan has intensity, the selection ends up null.
        /// </summary>
        private void InitializeIntensityColorRamp()
        {
            this.PropertyViewModel.SetPropertyVisibility(this, this.singleColorModeProperty, false);
            this.PropertyViewModel.SetPropertyVisibility(this, this.multipleColorModeProperty, true);

            ColorRamp colorRamp = null;
            foreach (var scanViewModel in this.scanGroupViewModel.Scans.OfType<ScanViewModel>())
            {
                var pointCloud = scanViewModel.Shape as PointCloud;
                if (pointCloud == null || !pointCloud.HasIntensity)
                {
                    continue;
                }

                List<PointCloudColorRampPosition> colorRampPositions = pointCloud.ColorSchema.IntensityColorRamp;

                ColorRamp scanColorRamp = colorRampPositions != null && colorRampPositions.Count != 0
                    ? ScanPresenter.GetColorRamp(colorRampPositions)
                    : ColorRamps.MultiHue;

                if (colorRamp == null)
                {
                    colorRamp = scanColorRamp;
                    continue;
                }

                // Ramps are compared item by item in order. The first mismatch clears the
                // selection, which ApplyModifications then treats as "leave each cloud's ramp".
                if (!colorRamp.SequenceEqual(scanColorRamp))
                {
                    // The scans use different color ramps
                    this.scanGroupViewModel.SelectedColorRamp = null;
                    return;
                }
            }

            this.scanGroupViewModel.SelectedColorRamp = colorRamp;
        }

        /// <summary>
        /// SingleColor has no ramp. Only the stroke-color row is shown, and SelectedColorRamp keeps
        /// its current value.
        /// </summary>
        private void InitializeSingleColorRamp()
        {
            this.PropertyViewModel.SetPropertyVisibility(this, this.singleColorModeProperty, true);
            this.PropertyViewModel.SetPropertyVisibility(this, this.multipleColorModeProperty, false);
        }

        /// <summary>
        /// Mirrors InitializeIntensityColorRamp, using HasSnr and SnrColorRamp with the same
        /// MultiHue fallback and the same null result for mixed ramps.
        /// </summary>
        private void InitializeSnrColorRamp()
        {
            this.PropertyViewModel.SetPropertyVisibility(this, this.singleColorModeProperty, false);
            this.PropertyViewModel.SetPropertyVisibility(this, this.multipleColorModeProperty, true);

            ColorRamp colorRamp = null;
            foreach (var scanViewModel in this.scanGroupViewModel.Scans.OfType<ScanViewModel>())
            {
                var pointCloud = scanViewModel.Shape as PointCloud;
                if (pointCloud == null || !pointCloud.HasSnr)
                {
                    continue;
                }

                List<PointCloudColorRampPosition> colorRampPositions = pointCloud.ColorSchema.SnrColorRamp;

                ColorRamp scanColorRamp = colorRampPositions != null && colorRampPositions.Count != 0
                    ? ScanPresenter.GetColorRamp(colorRampPositions)
                    : ColorRamps.MultiHue;

                if (colorRamp == null)
                {
                    colorRamp = scanColorRamp;
                    continue;
                }

                if (!colorRamp.SequenceEqual(scanColorRamp))
                {
                    // The scans use different color ramps
                    this.scanGroupViewModel.SelectedColorRamp = null;
                    return;
                }
            }

            this.scanGroupViewModel.SelectedColorRamp = colorRamp;
        }

        /// <summary>
        /// Determines whether the color ramp has been modified.
        /// </summary>
        /// <param name="viewModel">
        /// The view model.
        /// </param>
        /// <returns>
        /// True if property has been modified; false otherwise.
        /// </returns>
        private bool IsColorRampModified(ScanGroupViewModel viewModel)
        {
            // A null ramp means either no common ramp or none chosen, and ApplyModifications
            // writes nothing in that case. So the check reports no change.
            var currentColorRamp = viewModel.SelectedColorRamp;
            var colorMode = (PointCloudColorMode)viewModel.ColorMode.SelectedItem.Value;

            if (currentColorRamp == null)
            {
                return false;
            }

            // Iterates every scan, not only ScanViewModel instances. The first scan without a
            // PointCloud shape ends the check with false, so scans after it are not compared.
            foreach (var scanViewModel in viewModel.Scans)
            {
                var pointCloud = scanViewModel.Shape as PointCloud;
                if (pointCloud == null)
                {
                    return false;
                }

                // Only Intensity and Snr compare ramps. For other modes the loop finds nothing to
                // report.
                switch (colorMode)
                {
                    case PointCloudColorMode.Intensity:
                        // GetScanColorRamp applies the same MultiHue fallback as initialisation.
                        // An untouched scan without stored positions therefore matches a
                        // preselected MultiHue and is not reported as modified.
                        if (!currentColorRamp.SequenceEqual(
                                    GetScanColorRamp(pointCloud.ColorSchema.IntensityColorRamp)))
                        {
                            return true;
                        }

                        break;
                    case PointCloudColorMode.Snr:
                        if (!currentColorRamp.SequenceEqual(
                            GetScanColorRamp(pointCloud.ColorSchema.SnrColorRamp)))
                        {
                            return true;
                        }

                        break;
                }
            }

            return false;
        }

        /// <summary>
        /// Turns stored positions into a ColorRamp. A null or empty list yields MultiHue, matching
        /// the default used when ramps are initialised.
        /// </summary>
        private static ColorRamp GetScanColorRamp(List<PointCloudColorRampPosition> colorRampPositions)
        {
            return colorRampPositions != null && colorRampPositions.Count != 0
                ? ScanPresenter.GetColorRamp(colorRampPositions)
                : ColorRamps.MultiHue;
        }

        /// <summary>
        /// Determines whether the style has been modified.
        /// </summary>
        /// <param name="viewModel">
        /// The view model.
        /// </param>
        /// <returns>
        /// True if property has been modified; false otherwise.
        /// </returns>
        private bool IsStyleModified(ScanGroupViewModel viewModel)
        {
            // Styles are read from every scan in the group, in order. An empty group returns
            // false.
            List<IFeatureStyle> styles = viewModel.Scans.Select(scan => scan.Style).ToList();

            // Unboxed the same way as in ApplyModifications, so the two methods agree on what
            // counts as ByLayer, Custom or neither.
            var selectorValueSource = viewModel.StrokeColorValueSource is SelectorValueSource ? (SelectorValueSource)viewModel.StrokeColorValueSource : default(SelectorValueSource);

            foreach (IFeatureStyle style in styles)
            {
                // Under ByLayer, any scan that still carries a style means ApplyModifications
                // would remove it.
                if (Equals(selectorValueSource, SelectorValueSource.ByLayer))
                {
                    if (style != null)
                    {
                        return true;
                    }
                }
                else if (Equals(selectorValueSource, SelectorValueSource.Custom))
                {
                    // Special handling of null style pretty nasty but needed from a short term perspective
                    if (style == null)
                    {
                        return true;
                    }

                    if (style.StrokeColor != viewModel.SelectedStrokeColor)
                    {
                        return true;
                    }
                }
                else
                {
                    // For any other source the method stops at the first scan and reports no style
                    // change.
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Handles the property changed event from the <see cref="ScanGroupViewModel.ColorMode"/>.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void OnColorModePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of selection matters here. Other property notifications from the
            // selector are ignored.
            if (!string.Equals(e.PropertyName, "SelectedItem", StringComparison.Ordinal))
            {
                return;
            }

            if (sender is EnumViewModel)
            {
                // Runs the same switch as attach, so row visibility and the common ramp follow the
                // new mode. Switching to Intensity or Snr recomputes the ramp from the stored
                // cloud data, dropping any ramp picked for the previous mode.
                switch((PointCloudColorMode)this.scanGroupViewModel.ColorMode.SelectedItem.Value)
                {
                    case PointCloudColorMode.SingleColor:
                        this.InitializeSingleColorRamp();
                        break;
                    case PointCloudColorMode.Intensity:
                        this.InitializeIntensityColorRamp();
                        break;
                    case PointCloudColorMode.Snr:
                        this.InitializeSnrColorRamp();
                        break;
                    default:
                        this.InitializeDefaultColorRamp();
                        break;
                }
            }
        }

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of the current scan matters. Its images are loaded lazily on the first
            // visit.
            if (!string.Equals(e.PropertyName, "CurrentScan", StringComparison.Ordinal))
            {
                return;
            }

            // A direct cast: any non-null project that is not a ProjectPerspective throws here,
            // while a null project returns below.
            var projectPerspective = (ProjectPerspective)this.ActiveProject;
            var currentScan = this.scanGroupViewModel.CurrentScan as ScanViewModel;
            if (projectPerspective == null)
            {
                return;
            }

            if (currentScan == null)
            {
                return;
            }

            // A scan that already has images returns here, so the query cache is read at most once
            // per scan while its Images list is non-empty.
            if (currentScan.Images != null && currentScan.Images.Count != 0)
            {
                return;
            }

            // Images are looked up by the scan's boxed entity and stored on the scan view model
            // for later visits.
            currentScan.Images = projectPerspective.QueryCache.EntityToImage[(IEntity)currentScan.BoxedObject].OfType<IImage>().ToList();

            // The image rows are shown only when at least one image was found.
            this.PropertyViewModel.SetPropertyVisibility(this.currentScanImageProperty, currentScan.Images.Count > 0);
        }


        private void PrepareViewModel(ScanGroupViewModel viewModel)
        {
            // Falls back to a Feature selector when the group contains no point-cloud scan.
            var colorMode = new EnumViewModel(typeof(PointCloudColorMode), PointCloudColorMode.Feature);

            foreach (var scanViewModel in viewModel.Scans.OfType<ScanViewModel>())
            {
                if (scanViewModel.Shape is Alrinor.Sprout.Pcl.Shapes.PointCloud pointCloud)
                {
                    // Each point-cloud scan gets its own selector, starting at its own color mode
                    // and filtered by that cloud's data. The group selector ends up as the last
                    // such instance, so the group starts at the last cloud's mode.
                    var colorMode2 = new EnumViewModel(typeof(PointCloudColorMode), pointCloud.ColorSchema.ColorMode)
                    {
                        // filter on the point cloud colormode only
                        DisplayPredicate = o => ScanPresenter.ColorModeFilter((PointCloudColorMode)o, pointCloud)
                    };

                    scanViewModel.ColorMode = colorMode2;
                    colorMode = colorMode2;
                }                
            }

            // filter on the available color modes for all shapes within the dataset
            colorMode.DisplayPredicate = o => ColorModeFilter((PointCloudColorMode)o, viewModel);

            // Replaces the group's ColorMode. Any handler attached to the previous selector stays
            // on that old instance.
            viewModel.ColorMode = colorMode;
        }

        /// <summary>
        /// Uses the model from the current perspective to update the bound model.
        /// </summary>
        private void RefreshLayer()
        {
            // Uses a fresh cast rather than the cached field, so a message handled through IHandle
            // works from the current ViewModel.
            Alrinor.Sprout.Dom.Windows.Scanning.ScanGroupViewModel viewModel = (ScanGroupViewModel)this.ViewModel;
            var scanLayer = this.ActiveProject.PredefinedLayers.Scan;
            // Keeps the by-layer color shown for the group in step with the scan layer's style.
            viewModel.ByLayerStrokeColor = ((ILayer)scanLayer).Style.StrokeColor;

            // A new wrapper is built on every refresh and its LayerChanged event is wired, so lock
            // and visibility edits reach LayerSettingsChanged.
            var layerProperty = new LayerViewModelProvider.LayerPropertyViewModel((ILayer)scanLayer);
            viewModel.DisplayLayer = layerProperty;
            layerProperty.LayerChanged += this.LayerSettingsChanged;
        }

        /// <summary>
        /// Saves the changed visibility and lock settings of the layer.
        /// </summary>
        /// <param name="sender">The changed layer property view model.</param>
        /// <param name="e">Not used.</param>
        private void LayerSettingsChanged(object sender, EventArgs e)
        {
            // Only the layer property wrapper built in RefreshLayer is handled. Any other sender
            // is ignored.
            var changedLayer = sender as LayerViewModelProvider.LayerPropertyViewModel;
            if (changedLayer == null)
            {
                return;
            }

            var layer = (ILayer)changedLayer.Layer;
            // Copies the wrapper's lock and visibility onto the layer, then saves through the
            // project's layer provider with this one layer as the only changed item.
            layer.IsLocked = changedLayer.IsLocked;
            layer.IsVisible = changedLayer.IsVisible;
            this.ActiveProject.LayerProvider.SaveChanges(null, new List<ILayer> { layer }, null);
        }

        /// <summary>
        /// Removes the current scan from the scan group and applies the property view model.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="executedRoutedEventArgs">The event args.</param>
        private void RemoveFromScanGroup(object sender, ExecutedRoutedEventArgs executedRoutedEventArgs)
        {
            // Same guards as CanRemoveFromScanGroup, since the command can still be executed
            // directly.
            if (this.scanGroupViewModel == null)
            {
                return;
            }

            if (this.scanGroupViewModel.CurrentScan == null)
            {
                return;
            }

            // The properties are applied again only when RemoveScan reports success, so the scans
            // row rebuilds after an actual removal.
            if (this.scanGroupViewModel.RemoveScan((IScan)this.scanGroupViewModel.CurrentScan))
            {
                // refresh the (scan group) scans property
                this.PropertyViewModel.Apply();
            }
        }
    }

}

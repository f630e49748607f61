/*
 * Presents a GNSS baseline measurement in the project property grid. GetPropertyDefinitions builds
 * the rows: attachment, measurement, RTK, read-only coordinates, convention, quality, tilt and
 * image groups. It also registers flyouts and stores the coordinate, quality and point fields that
 * later methods read, so it has to run before the presenter is attached. PrepareViewModel fills
 * the target point's code list and adds a code validation rule. OnAbstractPointPropertyChanged
 * keeps the point's code instance in step with the selected code, and ApplyModifications writes
 * the code back. Attach subscribes to the event aggregator and to point changes, detach removes
 * both, and settings changes re-apply ordinate visibility and coordinate order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace.Project;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Alrinor.Sprout.Workspace;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Windows.Coding;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Controls;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Geomatics;
using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    /// <summary>
    /// The gnss baseline tab view model.
    /// </summary>
    internal sealed partial class GNSSBaselinePresenter : EntityPresenter<IGNSSBaseline>, IHandle<ModelChangedEventArgs>
    {
        #region Fields

        /// <summary>
        /// Fetched once in the constructor; this presenter subscribes on attach and unsubscribes on
        /// detach.
        /// </summary>
        private readonly IEventAggregator eventAggregator;
        /// <summary>
        /// Set in GetPropertyDefinitions; UpdateAvailableAntennas and HandleAcceptedFlyout return
        /// early while it is still null.
        /// </summary>
        private GNSSBaselineViewModel gnssBaselineViewModel;
        /// <summary>
        /// Holds the antenna height flyout view model; in GetPropertyDefinitions a local of the
        /// same name holds the EnhancedFlyout, so this field is reached through "this.".
        /// </summary>
        private GNSSAntennaHeightFlyoutViewModel antennaHeightFlyout;
        /// <summary>
        /// Derived in PrepareViewModel from the point's first code instance and the selected code,
        /// then used by PruneAttributes on code changes and by UpdateCode in ApplyModifications.
        /// </summary>
        private IDictionary<string, object> looseCodes;
        /// <summary>
        /// Easting and northing definitions are kept apart so UpdateCoordinateOrder can swap their
        /// order to match the project's coordinate order setting.
        /// </summary>
        private PropertyDefinition northingProperty;
        private PropertyDefinition eastingProperty;
        /// <summary>
        /// The three quality lists are filled only when the baseline has Quality;
        /// UpdatePositionQualityDisplay shows exactly one of them at a time.
        /// </summary>
        private List<PropertyDefinition> standardDeviationProperties;
        private List<PropertyDefinition> coordinateQualityProperties;
        private List<PropertyDefinition> coordinateQxxProperties;
        private EditCodeAttributesFlyoutViewModel editCodeAttributesFlyoutViewModel;
        /// <summary>
        /// Rebuilt on each GetPropertyDefinitions call and handed to RefreshOrdinateVisibility and
        /// TrackCoordinateDisplayChanges.
        /// </summary>
        private CoordinatePropertyDefinitions coordinateProperties;
        /// <summary>
        /// Filled only outside create-object mode, and added to the grid hidden.
        /// </summary>
        private List<PropertyDefinition> imageProperties;
        /// <summary>
        /// Cast from the baseline's target point at the end of GetPropertyDefinitions; visibility
        /// refreshes on attach, filter and settings change read it.
        /// </summary>
        private TechnicalPointViewModel technicalPointViewModel;

        #endregion

        public GNSSBaselinePresenter(ProjectPropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
            // The event aggregator comes from the shared service provider, not from the
            // constructor arguments.
            eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
        }

        #region Public methods

        /// <summary>
        /// Writes the loose code values together with the selected code onto the target point;
        /// returning null gives the caller no operations to run.
        /// </summary>
        public override ICollection<Operations.Operation> ApplyModifications()
        {
            CodeInfoViewModel.UpdateCode((ICodeContainer)gnssBaselineViewModel.Target.TechnicalPoint.AbstractPoint, looseCodes);
            return null;
        }

        public override bool CanOpenPropertyFlyout(string parameter)
        {
            // Only the edit-code-attributes flyout is gated; any other id returns true. It opens
            // only for a real selected code whose definition has attributes or whose entered
            // instance has attributes. Example: a selected code with no defined attributes and an
            // instance holding zero attributes gives false.
            if (string.Equals(parameter, Properties.Resources.FlyoutId_EditCodeAttributes))
            {
                var pointModel = (ICodeContainer)((IMeasurement)ViewModel).Target.TechnicalPoint.AbstractPoint;
                var selectedCode = (CodeInfoViewModel) pointModel.SelectedCode;

                if (selectedCode == null)
                    return false;

                if (selectedCode == CodeInfoViewModel.NoCode)
                    return false;

                // The lifted comparison gives false when the code info or its attribute list is
                // null.
                bool hasCodeAttributes = selectedCode.CodeInfo?.Code.Attributes?.Count > 0;

                var attributes = pointModel.CodeInstance?.Attributes;

                bool hasEnteredAttributes = attributes != null && pointModel.CodeInstance.Attributes.Count > 0;

                return hasCodeAttributes || hasEnteredAttributes;
            }

            return true;
        }

        /// <summary>
        /// Determines whether this view model can present the specified property.
        /// </summary>
        /// <param name="item">The property grid item to decide.</param>
        /// <returns>
        /// <c>true</c> if this view model can present the property; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanPresentItem(PropertyGridItem item)
        {
            if (base.CanPresentItem(item))
            {
                // Beyond the base checks, the item's leaf type must be exactly
                // GNSSBaselineViewModel.
                return item.ERef.LeafType == typeof(GNSSBaselineViewModel);
            }

            return false;
        }

        public override void FilterProperties()
        {
            base.FilterProperties();
            // Runs after base filtering, so coordinate rows end with the visibility chosen from
            // the point and the project settings.
            RefreshOrdinateVisibility(technicalPointViewModel, coordinateProperties);
        }

        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            // The cast view model is stored first because PrepareViewModel,
            // UpdateAvailableAntennas and the later flyouts all read the field.
            gnssBaselineViewModel = (GNSSBaselineViewModel)ViewModel;
            PrepareViewModel(gnssBaselineViewModel);

            UpdateAvailableAntennas();

            // The order of the groups added here matters: the RTK and satellite flyouts below
            // attach to fixed positions in this list, and the code attributes flyout to its last
            // element at that point.
            List<PropertyDefinition> propertyDefinitions = GetPropertyDefinitions(PropertyDefinitionKeys.Attachment);
            propertyDefinitions.AddRange(GetPropertyDefinitions(PropertyDefinitionKeys.Measurement));
            propertyDefinitions.AddRange(GetPropertyDefinitions(PropertyDefinitionKeys.Rtk));

            var targetGNSSInstrumentSetup = gnssBaselineViewModel.TargetGNSSInstrumentSetup;

            if (targetGNSSInstrumentSetup != null)
            {
                // In case of static we don't have continuous tracking time.
                // We have a base class containing dynamic intervals where we have tracking time as mandatory.
                // As dollar interval inherits base class we can't avoid this issue without touching base class.

                if (targetGNSSInstrumentSetup.Interval?.Track == null)
                {
                    // The row is found by comparing display names with a resource string; if none
                    // matches, nothing is removed.
                    var trackingTimePropertyDefinition = propertyDefinitions.FirstOrDefault(p => ((string)p.DisplayName).Equals(Properties.Resources.PropertyDefinitionName_GnssTrack_Antenna_IgsName));
                    if (trackingTimePropertyDefinition != null)
                    {
                        propertyDefinitions.Remove(trackingTimePropertyDefinition);
                    }
                }

                // In case of GNSS measurement created via MMT-L no attitude info was available;
                // In case of GNSS measurement created via DB parsing we may have attitude info available in ProcessCollector extended state.
                if (targetGNSSInstrumentSetup.AttitudeInfo != null)
                {
                    propertyDefinitions.AddRange(GetPropertyDefinitions(PropertyDefinitionKeys.Tilt));
                }
                else
                {
                    // Without attitude info, the antenna height offset row is removed instead of
                    // adding the tilt group.
                    var antennaHeightOffsetProperty = propertyDefinitions.FirstOrDefault(p => ((string)p.DisplayName).Equals(Properties.Resources.PropertyDefinitionName_AntennaHeightOffset));
                    if (antennaHeightOffsetProperty != null)
                    {
                        propertyDefinitions.Remove(antennaHeightOffsetProperty);
                    }
                }
            }

            // Only the first selected item is checked; when it comes from an adjustment result in
            // read-only mode, the baseline is disabled for editing.
            var selectedItem = DocumentContext.SelectionManager.SelectedItems?.FirstOrDefault();
            if (selectedItem?.SelectionExtension is AdjustmentResultSelectionExtension adjustmentResultselectionExtension)
            {
                gnssBaselineViewModel.IsEnabled = !adjustmentResultselectionExtension.IsReadOnlyMode;
            }

            // A new container each call, so stale definitions from a previous build are not
            // reused.
            coordinateProperties = new CoordinatePropertyDefinitions();
            // The ENU component 0 definition is treated as easting and component 1 as northing for
            // later reordering.
            eastingProperty = GetPropertyDefinition(Resources.PropertyDefinitionName_Baseline_Enu0);
            northingProperty = GetPropertyDefinition(Resources.PropertyDefinitionName_Baseline_Enu1);
            coordinateProperties.LocalGridGeoidSeparationProperty = GetPropertyDefinition(Resources.PropertyDefinitionName_Baseline_LocalGrid_GeoidSeparation);
            coordinateProperties.LocalGridEllipsoidalHeightProperty = GetPropertyDefinition(Resources.PropertyDefinitionName_Baseline_LocalGrid_EllipsoidalHeight);
            coordinateProperties.LocalGridProperties = new List<PropertyDefinition>
                                                           {
                                                               eastingProperty,
                                                               northingProperty,
                                                               GetPropertyDefinition(Resources.PropertyDefinitionName_Baseline_LocalGrid_Height)
                                                           };
            coordinateProperties.LocalPositionSelector = GetPropertyDefinition(Resources.PropertyDefinitionName_Baseline_Local_PositionSelector);
            // The plural lookup returns a list of definitions for a group, unlike the
            // single-definition lookups above.
            coordinateProperties.LocalGeodeticProperties = GetPropertyDefinitions(Resources.PropertyDefinitionName_Baseline_Local_Geodetic);

            coordinateProperties.LocalCartesianProperties = GetPropertyDefinitions(Resources.PropertyDefinitionName_Baseline_Local_Cartesian);

            coordinateProperties.WGS84PositionSelector = GetPropertyDefinition(Resources.PropertyDefinitionName_Baseline_Wgs84_PositionSelector);
            coordinateProperties.WGS84GeodeticProperties = GetPropertyDefinitions(Resources.PropertyDefinitionName_Baseline_Wgs84_Geodetic);
            coordinateProperties.WGS84CartesianProperties = GetPropertyDefinitions(Resources.PropertyDefinitionName_Baseline_Wgs84_Cartesian);

            // Every coordinate definition is made read-only before being appended in the
            // container's order.
            coordinateProperties.SetAllReadOnly();
            propertyDefinitions.AddRange(coordinateProperties.AllOrderedProperties);

            // Convention is the last group added before the code flyout registration, so the last
            // element is a convention definition at that moment.
            propertyDefinitions.AddRange(GetPropertyDefinitions(PropertyDefinitionKeys.Convention));

            var editCodeAttributesFlyout = new EnhancedFlyout
                                               {
                                                   Title = Properties.Resources.FlyoutTitle_EditCodeAttributes
                                               };

            // The flyout view model edits the target point's code attributes directly.
            editCodeAttributesFlyoutViewModel = new EditCodeAttributesFlyoutViewModel(((AbstractPointViewModel)ViewModel.Target.TechnicalPoint.AbstractPoint));
            RegisterPropertyFlyout(Properties.Resources.FlyoutId_EditCodeAttributes,
                                   editCodeAttributesFlyout,
                                   editCodeAttributesFlyoutViewModel,
                                   propertyDefinitions[propertyDefinitions.Count - 1]);

            // position quality display handling
            if (gnssBaselineViewModel.Quality != null)
            {
                // Adds the selector row that picks which quality group is visible.
                propertyDefinitions.Add(GetPropertyDefinition(Resources.FlyoutId_PositionQualityDisplayType));

                standardDeviationProperties = GetPropertyDefinitions(PropertyDefinitionKeys.StdDev);
                coordinateQualityProperties = GetPropertyDefinitions(PropertyDefinitionKeys.Confidence);
                coordinateQxxProperties = GetPropertyDefinitions(PropertyDefinitionKeys.Covariance);
                propertyDefinitions.AddRange(standardDeviationProperties);
                propertyDefinitions.AddRange(coordinateQualityProperties);
                propertyDefinitions.AddRange(coordinateQxxProperties);

                // Applies the initial visibility, then the handler keeps it in step with each
                // later change of quality kind.
                UpdatePositionQualityDisplay(gnssBaselineViewModel);
                gnssBaselineViewModel.QualityDisplayManager.QualityKindChanged += (s, a) => UpdatePositionQualityDisplay(gnssBaselineViewModel);
            }

            // The instrument setup is taken through the IMeasurement extension; its antenna values
            // are read below.
            var gnssInstrumentSetup = ((IMeasurement)gnssBaselineViewModel).TargetGNSSInstrumentSetup();

            if (gnssInstrumentSetup?.RtkRoverInfo != null)
            {
                var flyout = new EnhancedFlyout
                {
                    Title = Resources.FlyoutTitle_GNSS_RtkInfo
                };
                // Attaches to the definition at index 4, so it depends on how many rows the
                // attachment and measurement groups add ahead of it.
                RegisterPropertyFlyout(Resources.FlyoutId_GNSS_RtkInfo, flyout, new GNSSRtkRoverInfoFlyoutViewModel(gnssInstrumentSetup.RtkRoverInfo), propertyDefinitions[4]);
            }

            var antennaHeightFlyout = new EnhancedFlyout
                                          {
                                              Title = Properties.Resources.FlyoutTitle_AntennaHeight
                                          };

            this.antennaHeightFlyout = new GNSSAntennaHeightFlyoutViewModel(DocumentContext) {IsStaticInterval = true}; // IsStaticInterval is a workaround: in case of STATIC Interval with dynamic setup we don't want the Antenna Height Offset Panel to be displayed
            // Matched by display name; the result is null if no row carries that name.
            var antennaHeightPropertyDefinition = propertyDefinitions.Find(p => string.Equals((string)p.DisplayName, Properties.Resources.PropertyDefinitionName_AntennaHeight));
            this.antennaHeightFlyout.CarrierOffset = gnssInstrumentSetup.AntennaCarrierOffset;
            this.antennaHeightFlyout.HeightReading = gnssInstrumentSetup.AntennaHeight;
            // The offset panel is filled only when the setup is not tilt compensated and the
            // offset is a number; a NaN offset leaves it hidden.
            if (!gnssInstrumentSetup.IsTiltCompensated && !double.IsNaN(gnssInstrumentSetup.AntennaHeightOffset))
            {
                this.antennaHeightFlyout.AntennaHeightOffset = gnssInstrumentSetup.AntennaHeightOffset;
                this.antennaHeightFlyout.IsAntennaHeightOffsetVisible = true;
            }
            RegisterPropertyFlyout(Resources.FlyoutId_AntennaHeight, antennaHeightFlyout, this.antennaHeightFlyout, antennaHeightPropertyDefinition);

            if (gnssBaselineViewModel.HasSvInfo())
            {
                var flyout = new EnhancedFlyout
                {
                    Title = Resources.FlyoutTitle_GNSS_SatelliteSystems
                };
                // Attaches to the definition at index 9, which also depends on the row counts of
                // the groups added earlier.
                RegisterPropertyFlyout(Properties.Resources.FlyoutId_GNSS_SatelliteSystems, flyout, new GNSSSvInfoFlyoutViewModel(gnssBaselineViewModel, gnssBaselineViewModel.SystemUsed), propertyDefinitions[9]);
            }

            // Registered on the quality category rather than on a row. It needs a single DOP or
            // both bounds: with DOP null, MinDOP set and MaxDOP null, no flyout is added.
            if (gnssBaselineViewModel.DOP != null || (gnssBaselineViewModel.MinDOP != null && gnssBaselineViewModel.MaxDOP != null))
            {
                var flyoutDop = new EnhancedFlyout
                {
                    Title = Resources.FlyoutTitle_DOP
                };
                RegisterCategoryFlyout(Resources.FlyoutId_DOP,
                                       flyoutDop,
                                       new GNSSDopFlyoutViewModel(gnssBaselineViewModel.DOP, gnssBaselineViewModel.MinDOP, gnssBaselineViewModel.MaxDOP, null),
                                       Resources.PropertyCategoryName_Baseline_Quality, PropertyDefinitionKeys.MetaInformation,
                                       Resources.Tooltip_Show_GNSS_DOP);
            }

            // handling for points with possibly different coordinate order

            technicalPointViewModel = (TechnicalPointViewModel)gnssBaselineViewModel.Target.TechnicalPoint;
            // Watches the technical point so the coordinate rows follow changes in its coordinate
            // display.
            TrackCoordinateDisplayChanges(technicalPointViewModel, coordinateProperties);

            if (!IsCreateObjectMode)
            {
                // Image rows are added hidden; RefreshImages starts loading images on attach.
                imageProperties = GetPropertyDefinitions(PropertyDefinitionKeys.Image);
                PropertyViewModel.SetPropertyVisibility(imageProperties, false);
                propertyDefinitions.AddRange(imageProperties);
            }
            return propertyDefinitions;
        }

        public override void HandleAcceptedFlyout(string flyoutId, object viewModel)
        {
            // Without an active project, accepted flyouts are ignored.
            if (ActiveProject == null)
                return;

            if (flyoutId == Properties.Resources.FlyoutId_EditCodeAttributes)
            {
                // After attribute edits, the summary is rebuilt and an error change is raised for
                // each validated property so the grid re-reads validation results.
                CodeInfoViewModel.RefreshCodeAttributeSummary((AbstractPointViewModel)ViewModel.Target.TechnicalPoint.AbstractPoint);

                var container = (IDataValidator)ViewModel.Target.TechnicalPoint.AbstractPoint;
                if (container == null)
                    return;

                foreach (string propertyName in ((ValidationContext)((IValidationAggregator)container).ValidationContext).GetValidatedProperties(container))
                {
                    ((INotifyDataErrorInfoEx)container).NotifyOfErrorChange(propertyName);
                }
                return;
            }

            if (flyoutId == Properties.Resources.FlyoutId_AntennaHeight)
            {
                var antennaHeightViewModel = viewModel as GNSSAntennaHeightFlyoutViewModel;

                if (gnssBaselineViewModel == null)
                    return;

                // Only the height reading and carrier offset are copied back; the antenna height
                // offset in the flyout is not applied here.
                gnssBaselineViewModel.HeightReading = antennaHeightViewModel.HeightReading;
                gnssBaselineViewModel.CarrierOffset = antennaHeightViewModel.CarrierOffset;
            }
        }

        public override bool IsModified()
        {
            // The baseline view model is refreshed first, but the result rests only on the code
            // comparison.
            var entity = this.ViewModel;

            if (entity is GNSSBaselineViewModel)
            {
                ((GNSSBaselineViewModel)entity).Refresh();
            }

            return IsCodeModified(entity);
        }

        public void PrepareViewModel(IGNSSBaseline entity)
        {
            // The point's code list always starts with NoCode, followed by the point codes sorted
            // by name.
            var abstractPointViewModel = (AbstractPointViewModel)entity.Target.TechnicalPoint.AbstractPoint;

            var codeInstance = entity.Target.TechnicalPoint.AbstractPoint.CodeInstances?.FirstOrDefault();

            var availableCodes = new List<object> { CodeInfoViewModel.NoCode };
            availableCodes.AddRange(CodeViewModelProvider.Instance.PointCodes.OrderBy(c => (string)c.Name));
            abstractPointViewModel.AvailableCodes = availableCodes;

            if (codeInstance != null)
            {
                // The selection is matched by code name against the first instance's code id.
                abstractPointViewModel.SelectedCode = abstractPointViewModel.AvailableCodes.FirstOrDefault(ci => ((CodeInfoViewModel)ci).Name.Equals(codeInstance.CodeId));

                if (abstractPointViewModel.SelectedCode == null)
                {
                    // A code id that is not in the list is added as a new entry so it stays
                    // selected. Example: an instance with id "X" and no "X" in the list gets a new
                    // CodeInfoViewModel("X") appended and selected.
                    var unknownCode = new CodeInfoViewModel(codeInstance.CodeId);
                    abstractPointViewModel.AvailableCodes.Add(unknownCode);
                    abstractPointViewModel.SelectedCode = unknownCode;
                }
            }
            else
                abstractPointViewModel.SelectedCode = CodeInfoViewModel.NoCode;

            // Computed after the selection is settled, because the loose codes depend on both the
            // instance and the chosen code.
            looseCodes = CodeInfoViewModel.GetLooseCodes(codeInstance, (CodeInfoViewModel)abstractPointViewModel.SelectedCode);

            CodeInfoViewModel.RefreshCodeAttributeSummary((AbstractPointViewModel)ViewModel.Target.TechnicalPoint.AbstractPoint);

            // The path leads from the measurement to its abstract point, so the rule's results are
            // reported on that point's listed properties.
            var codeContext = new ValidationTargetPath(ObjectPath.Create<IMeasurement, IAbstractPoint>(m => m.Target.TechnicalPoint.AbstractPoint));
            codeContext.AddProperty("Attributes");
            codeContext.AddProperty("SelectedCode");
            codeContext.AddProperty("");
            codeContext.AddProperty("");
            codeContext.AddProperty("");
            codeContext.AddProperty("");

            // The rule calls ValidateCode; each PrepareViewModel call adds one more rule to the
            // point's validation context.
            var validationRule = new ValidationRuleContainer(ViewModel,
                                                             ValidateCode,
                                                             codeContext);

            ((ValidationContext)(((DomainViewModelBase)abstractPointViewModel).BoxingContext.ValidationContext)).ValidationRules.Add(validationRule);
        }

        #endregion

        #region Protected overrides

        protected override void OnPresenterAttached()
        {
            base.OnPresenterAttached();

            // Uses coordinateProperties and technicalPointViewModel, which GetPropertyDefinitions
            // sets.
            RefreshOrdinateVisibility(technicalPointViewModel, coordinateProperties);

            // Applies the current project's coordinate order to the easting and northing rows.
            UpdateCoordinateOrder(((ProjectPerspective)ActiveProject).ProjectSettings.Current);

            eventAggregator.Subscribe(this);

            var abstractPointViewModel = (AbstractPointViewModel)ViewModel.Target.TechnicalPoint.AbstractPoint;
            // Watches code selection changes on the point; OnPresenterDetached removes this
            // handler.
            abstractPointViewModel.PropertyChanged += OnAbstractPointPropertyChanged;

            RefreshLayer();

            if (IsCreateObjectMode)
                return;

            // Images load only outside create-object mode, after the layer is set.
            RefreshImages();
        }

        protected override void OnPresenterDetached()
        {
            var gnssBaseline = ViewModel;
            // The null-conditional chain lets detach run even when the view model or its point is
            // gone.
            var abstractpointViewModel = (AbstractPointViewModel)gnssBaseline?.Target?.TechnicalPoint?.AbstractPoint;

            if (abstractpointViewModel != null)
                abstractpointViewModel.PropertyChanged -= OnAbstractPointPropertyChanged;

            base.OnPresenterDetached();

            eventAggregator.Unsubscribe(this);
        }

        protected override void OnProjectSettingsChanged()
        {
            // The settings are read before the base handler runs and are then used for the
            // coordinate order.
            var settings = ((ProjectPerspective)ActiveProject).ProjectSettings.Current;

            base.OnProjectSettingsChanged();

            // update coordinate display visibility
            RefreshOrdinateVisibility(technicalPointViewModel, coordinateProperties);

            // update coordinate order
            UpdateCoordinateOrder(settings);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Builds antenna info from every non-null cached antenna, boxes each one through the
        /// interval view model, and removes duplicates with the antenna comparer.
        /// </summary>
        private HashSet<IGNSSAntennaInfo> GetAntennaInfos(ISproutDomainViewModel gnssIntervalViewModel)
        {
            return new HashSet<IGNSSAntennaInfo>(
                DocumentContext.QueryCache.GNSSAntennas.WhereNotNull().Select(a =>
                                                                                  {
                                                                                      var antennaInfo = new GNSSAntennaInfo { IGSName = a.IGSName, SerialNumber = a.SerialNumber };
                                                                                      return gnssIntervalViewModel.TryBoxAdditional<IGNSSAntennaInfo>((IGNSSAntennaInfo)antennaInfo);
                                                                                  }), GNSSAntennaInfoComparer.Instance);
        }

        /// <summary>
        /// Compares the selected code with the point's first code instance. No instance means
        /// modified unless NoCode is selected. An instance with NoCode selected means modified.
        /// Otherwise it compares names. Example: instance "A" with "B" selected gives true.
        /// </summary>
        private bool IsCodeModified(IMeasurement entity)
        {
            var abstractPoint = entity.Target.TechnicalPoint.AbstractPoint;
            if (abstractPoint == null)
                return false;

            var codeInstance = abstractPoint.CodeInstances?.FirstOrDefault();
            var codeInfo = (CodeInfoViewModel)((AbstractPointViewModel)abstractPoint).SelectedCode;

            if (codeInstance == null)
                return codeInfo != CodeInfoViewModel.NoCode;

            if (codeInfo == CodeInfoViewModel.NoCode)
                return true;

            var codesDiffer = codeInfo.Name != codeInstance.CodeId;

            return codesDiffer;
        }

        private void LayerSettingsChanged(object sender, EventArgs e)
        {
            var viewModel = sender as LayerViewModelProvider.LayerPropertyViewModel;
            if (viewModel == null)
                return;

            // Copies the layer row's visibility and lock onto the layer and saves just that one
            // layer through the project's layer provider.
            var layer = (ILayer)viewModel.Layer;
            layer.IsVisible = viewModel.IsVisible;
            layer.IsLocked = viewModel.IsLocked;
            ((ProjectPerspective)ActiveProject).LayerProvider.SaveChanges(null, new List<ILayer> { layer }, null);
        }

        private void OnAbstractPointPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var model = (AbstractPointViewModel)ViewModel.Target.TechnicalPoint.AbstractPoint;
            // Only changes of the selected code are handled; other property changes return at
            // once.
            if (e.PropertyName != "SelectedCode")
                return;

            var codeInfoModel = (CodeInfoViewModel)model.SelectedCode;

            if (codeInfoModel != null && codeInfoModel != CodeInfoViewModel.NoCode)
            {
                // A real code selected on a point with no instances gets a fresh boxed instance
                // named after that code.
                if (model.CodeInstances == null || model.CodeInstances.Count == 0)
                    model.CodeInstances = new List<ICodeInstance> { model.TryBoxAdditional<ICodeInstance>(new CodeInstance((string)codeInfoModel.Name)) };

                var code = codeInfoModel.CodeInfo?.Code;
                if (code != null)
                {
                    // Attributes outside the code are pruned using the loose codes, then the
                    // code's fixed attribute values are applied.
                    CodeInstance.PruneAttributes(code, model.CodeInstance, looseCodes);
                    CodeInstance.ApplyFixedAttributes(code, model.CodeInstance);
                }
            }

            model.NotifyOfPropertyChange("Attributes");
            model.NotifyOfPropertyChange("");

            // The attribute summary is rebuilt last, after the instance and attributes have been
            // updated.
            CodeInfoViewModel.RefreshCodeAttributeSummary(model);
        }

        private void RefreshImages()
        {
            // Images load on a background task; any exception is logged rather than surfaced.
            Task.Factory.StartNew(() => LoadImages(gnssBaselineViewModel)).ContinueWithErrorLogging();
        }

        private void RefreshLayer()
        {
            var factory = ((ProjectPerspective)ActiveProject).LayerFactory;
            var viewModel = (MeasurementEntityViewModel)ViewModel;

            if (viewModel == null)
                return;

            // The display layer is the factory's default layer for this measurement, wrapped in a
            // row view model.
            var layerModel = new LayerViewModelProvider.LayerPropertyViewModel((ILayer)factory.GetDefaultLayer(viewModel));
            viewModel.DisplayLayer = layerModel;

            // Edits to the layer row are written back through LayerSettingsChanged.
            layerModel.LayerChanged += LayerSettingsChanged;
        }

        private void UpdateAvailableAntennas()
        {
            // Runs only when the setup's interval is a GNSSIntervalViewModel; otherwise the
            // antenna list is left unchanged.
            var trackingInterval = ViewModel.TargetGNSSInstrumentSetup()?.Interval as GNSSIntervalViewModel;
            if (trackingInterval == null)
                return;

            var availableAntennasSet = new HashSet<IGNSSAntennaInfo>(GNSSAntennaInfoComparer.Instance);
            // The current track antenna is added first so it is offered even if the cache lacks
            // it; the comparer drops duplicates.
            availableAntennasSet.AddIfNotNull(trackingInterval.Track?.AntennaInfo);
            availableAntennasSet.AddRange(GetAntennaInfos(trackingInterval));

            if (this.gnssBaselineViewModel == null)
                return;

            // Sorted by IGS name with a natural string order, so "ANT2" comes before "ANT10".
            this.gnssBaselineViewModel.AvailableAntennas = availableAntennasSet.OrderBy(a => a.IGSName, Alrinor.Sprout.Utility.Comparer.NaturalStringComparer.DefaultInstance);
        }

        private void UpdateCoordinateOrder(ProjectSettings settings)
        {
            // Easting-northing order puts easting first; every other setting puts northing first.
            if (settings.CoordinateSystemSettings.CoordinateOrder == CoordinateOrder.EastingNorthing)
            {
                EnsurePropertyOrder(eastingProperty, northingProperty);
                return;
            }
            EnsurePropertyOrder(northingProperty, eastingProperty);
        }

        private void UpdatePositionQualityDisplay(IHaveQualityDisplayManager positionViewModel)
        {
            // The selected kind is read from an EnumValue; covariance and any value not listed
            // show the Qxx group.
            switch ((QualityDisplayManager.QualityDisplayKind)((EnumValue)positionViewModel.QualityDisplayManager.SelectedQualityKind).Value)
            {
                case QualityDisplayManager.QualityDisplayKind.Confidence:
                    PropertyViewModel.SetPropertyVisibility(coordinateQualityProperties, true);
                    PropertyViewModel.SetPropertyVisibility(standardDeviationProperties, false);
                    PropertyViewModel.SetPropertyVisibility(coordinateQxxProperties, false);
                    break;
                case QualityDisplayManager.QualityDisplayKind.StandardDeviation:
                    PropertyViewModel.SetPropertyVisibility(coordinateQualityProperties, false);
                    PropertyViewModel.SetPropertyVisibility(standardDeviationProperties, true);
                    PropertyViewModel.SetPropertyVisibility(coordinateQxxProperties, false);
                    break;
                case QualityDisplayManager.QualityDisplayKind.Covariance:
                default:
                    PropertyViewModel.SetPropertyVisibility(coordinateQualityProperties, false);
                    PropertyViewModel.SetPropertyVisibility(standardDeviationProperties, false);
                    PropertyViewModel.SetPropertyVisibility(coordinateQxxProperties, true);
                    break;
            }
        }

        private string ValidateCode()
        {
            // Validation is done by CodeInfoViewModel against the target point acting as code
            // container.
            return CodeInfoViewModel.ValidateCode((ICodeContainer)ViewModel.Target.TechnicalPoint.AbstractPoint);
        }

        #endregion
    }
}

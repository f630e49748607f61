/*
 * Backs a ribbon group that controls how point clouds are shown: color mode, color ramp, stroke
 * color, point size, reduction filter and clipping. User choices become application commands.
 * Color changes go through "SetColorMode" with a ColorModeCommandParameter, filtering goes through
 * "PointCloudReduce", and clipping goes through one shared "ClipPointCloud" command. The
 * constructor needs an active session and subscribes to user settings and to the project manager's
 * event aggregator. Each document context change moves the clip-constraint subscription to the new
 * document. Model changes, context changes and settings events all recompute HasPointClouds,
 * AreClippingsApplied and the by-layer stroke color, then refresh the bindings.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Pcl;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.ContextMenu;
using Alrinor.Sprout.Windows.Components.RibbonTabs;
using Alrinor.Sprout.Windows.Components.Scanning.Properties;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Windows.Components.Scanning.RibbonTab
{
    using Resources = Alrinor.Sprout.Windows.Components.Scanning.Properties.Resources;
    /// <summary>
    /// Handles two aggregator messages (model changes and point size) and listens for two settings
    /// change events (user settings and clip constraints), keeping the ribbon state in step with
    /// the document.
    /// </summary>
    public sealed class RibbonTabScanningGroupViewViewModel : RibbonGroupWithDocumentContextViewModel,
                                                              IHandle<ModelChangedEventArgs>,
                                                              IHandle<SetPointSizeEventArgs>,
                                                              IWeakEventListener<ISettingsChangedEventArgs<UserSettings>>,
                                                              IWeakEventListener<ISettingsChangedEventArgs<ClipConstraintSettings>>
    {
        /// <summary>
        /// The three clip parameter objects are built once for the type and shared by every
        /// instance. The same references go to CanExecute, Execute and the LastClipMethod
        /// descriptors.
        /// </summary>
        private static readonly ClipPointCloudParameters ClipBoxCommandParameters;
        private static readonly ClipPointCloudParameters ClipPlaneCommandParameters;
        private static readonly ClipPointCloudParameters ClipSliceCommandParameters;
        /// <summary>
        /// Created once per instance and shared by NewClipBox, NewClipPlane and NewClipSlice. It is
        /// also exposed as the Command member of each LastClipMethod descriptor.
        /// </summary>
        private readonly ICommand                                    clipPointCloudCommand;
        private readonly ISettingGovernor<UserSettings> settingsGovernor;
        private          PointCloudColorMode                         colorMode;
        private          EnumViewModel                               colorRampMode;
        /// <summary>
        /// Only 10, 25, 50 and 75 have their own titles and images. Any other parsed value falls
        /// back to the 100 labels.
        /// </summary>
        private          int                                         currentFilterValue;
        private          bool                                        hasPointClouds;
        private          double                                      pointSize;
        private          ColorRamp                                   selectedColorRamp;
        private          Color                                       selectedStrokeColor;
        /// <summary>
        /// While this equals SelectorValueSource.ByLayer, model and context changes overwrite
        /// selectedStrokeColor with the scan layer's stroke color. Any other value keeps the user's
        /// color.
        /// </summary>
        private          object                                      strokeColorValueSource;
        private          bool                                        areClippingsApplied;
        private readonly Point                                       centerPointSizeRepresentation = new Point(12, 12);
        private readonly BindableCollection<ColorRamp>              colorRamps;
        /// <summary>
        /// Holds an anonymous object with Text, Image, Command, CommandParameters and Title.
        /// Because it is typed as object, bindings reach those members by name.
        /// </summary>
        private          object                                      lastClipMethod;

        static RibbonTabScanningGroupViewViewModel()
        {
            // The factory result is cast. A result of another type would throw during type
            // initialization, so no instance could be created.
            ClipBoxCommandParameters = (ClipPointCloudParameters)CommandParametersFactory.NewClipPointCloudParameters(PointCloudClippingMethod.Box);
            ClipPlaneCommandParameters = (ClipPointCloudParameters)CommandParametersFactory.NewClipPointCloudParameters(PointCloudClippingMethod.Plane);
            ClipSliceCommandParameters = (ClipPointCloudParameters)CommandParametersFactory.NewClipPointCloudParameters(PointCloudClippingMethod.Slice);
        }

        public RibbonTabScanningGroupViewViewModel(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
            this.Text = Resources.RibbonTab_Scanning_Group_View;
            this.ImageKey = "GroupScanningIcon";

            // Assigned to the field directly, so neither Refresh nor the SetColorMode command runs
            // during construction.
            this.colorMode = PointCloudColorMode.Rgb;

            // Starts at 100, so CurrentFilterTitle and both filter images show the 100 variants
            // until FilterPointCloud runs.
            this.currentFilterValue = 100;

            this.clipPointCloudCommand = ApplicationCommand.Create("ClipPointCloud", true);

            // Starts with the same box descriptor that NewClipBox builds, so the clip drop-down
            // shows box clipping before any clip is made.
            this.LastClipMethod = new
                {
                    Text = "Box_Clipping",
                    Image = "Box_Clipping",
                    Command = this.clipPointCloudCommand,
                    CommandParameters = ClipBoxCommandParameters,
                    Title = Properties.Resources.RibbonTabScanningGroupViewViewModel_Box_DropDown_Item
                };

            this.settingsGovernor = SettingGovernor.Get<UserSettings>();

            // This subscription is what routes UserSettings changes to the Listen handler below.
            this.settingsGovernor.EventAggregator.Subscribe(this);

            // The basic ramps are copied into a bindable collection for the view. MultiHue is
            // chosen as the initial ramp without checking that it is in that collection.
            this.colorRamps = new BindableCollection<ColorRamp>(global::Alrinor.Sprout.Media.ColorRamps.BasicColorRamps);
            this.selectedColorRamp = global::Alrinor.Sprout.Media.ColorRamps.MultiHue;

            // ByLayerStrokeColor falls back to the default layer style when Project is null, so
            // this always yields a color.
            this.selectedStrokeColor = this.ByLayerStrokeColor;
            this.strokeColorValueSource = SelectorValueSource.ByLayer;

            // A missing settings object gives a point size of 1.
            this.pointSize = this.settingsGovernor.Current?.PointSize ?? 1;

            var activeSession = SessionManager.Instance.ActiveSession;

            // No session means no project manager to subscribe to, so construction fails with
            // ActiveSessionRequiredException.
            if (activeSession == null)
            {
                throw new ActiveSessionRequiredException();
            }

            // The two IHandle implementations can receive messages through this aggregator.
            activeSession.ProjectManager.EventAggregator.Subscribe(this);

            this.Bind();
        }

        /// <summary>
        /// The setter raises no change notification. Callers either raise ToggleClipSmallImage
        /// themselves or call Refresh afterwards.
        /// </summary>
        public bool AreClippingsApplied
        {
            get
            {
                return this.areClippingsApplied;
            }

            set
            {
                this.areClippingsApplied = value;
            }
        }

        public string ToggleClipSmallImage
        {
            get
            {
                if (!this.AreClippingsApplied)
                {
                    return "Show_Clipping_Boundaries";
                }

                return "Clear_All_Clippings";
            }
        }

        /// <summary>
        /// Built fresh on every read from the current document context, and null when there is
        /// none.
        /// </summary>
        public GenericCommandParameters BasicCommandParameters
        {
            get
            {
                if (this.DocumentContext == null)
                {
                    return null;
                }

                return new GenericCommandParameters(this.DocumentContext);
            }
        }

        /// <summary>
        /// The scan layer's stroke color from the project, or the default predefined layers when no
        /// project is loaded.
        /// </summary>
        public Color ByLayerStrokeColor
        {
            get
            {
                if (this.Project != null)
                {
                    return this.Project.PredefinedLayers.Scan.Style.StrokeColor;
                }

                return PredefinedLayers.Default.Scan.Style.StrokeColor;
            }
        }

        /// <summary>
        /// True only with point clouds present and the mode set to Snr or Intensity. Rgb and
        /// SingleColor disable ramp selection.
        /// </summary>
        public bool CanSelectColorRamp
        {
            get
            {
                if (!this.hasPointClouds)
                {
                    return false;
                }

                return this.colorMode == PointCloudColorMode.Snr
                       || this.colorMode == PointCloudColorMode.Intensity;
            }
        }

        public bool CanSelectSingleColor
        {
            get
            {
                if (!this.hasPointClouds)
                {
                    return false;
                }

                return this.colorMode == PointCloudColorMode.SingleColor;
            }
        }

        public Point CenterPointSizeRepresentation
        {
            get
            {
                return this.centerPointSizeRepresentation;
            }
        }

        public PointCloudColorMode ColorMode
        {
            get
            {
                return this.colorMode;
            }

            // Refresh re-raises every binding, because the images, title and both Can* flags all
            // depend on the mode. The setter does not send the color command; SetColorMode(string)
            // does that afterwards.
            private set
            {
                this.colorMode = value;
                this.Refresh();
            }
        }

        public string ColorModeLargeImage
        {
            get
            {
                return GetColorModeLargeImage(this.colorMode);
            }
        }

        public string ColorModeSmallImage
        {
            get
            {
                return GetColorModeSmallImage(this.colorMode);
            }
        }

        /// <summary>
        /// Raises a notification only when the new value differs by Equals.
        /// </summary>
        public EnumViewModel ColorRampMode
        {
            get
            {
                return this.colorRampMode;
            }

            set
            {
                if (!Equals(this.colorRampMode, value))
                {
                    this.colorRampMode = value;
                    this.NotifyOfPropertyChange("ColorRampMode");
                }
            }
        }

        public BindableCollection<ColorRamp> ColorRamps
        {
            get
            {
                return this.colorRamps;
            }
        }

        public string CurrentColorMode
        {
            get
            {
                return GetSelectedColorModeTitle(this.colorMode);
            }
        }

        /// <summary>
        /// A new parameter is built on each read, carrying the current filter value and the
        /// document context. It is null without a context.
        /// </summary>
        public ReduceCloudsCommandParameter CurrentFilter
        {
            get
            {
                if (this.DocumentContext == null)
                {
                    return null;
                }

                return new ReduceCloudsCommandParameter(this.DocumentContext, this.currentFilterValue, true);
            }
        }

        /// <summary>
        /// The default branch covers both 100 and any unexpected value.
        /// </summary>
        public string CurrentFilterTitle
        {
            get
            {
                switch (this.currentFilterValue)
                {
                    case 10:
                        return Resources.RibbonTab_Scanning_View_Filter_10;

                    case 25:
                        return Resources.RibbonTab_Scanning_View_Filter_25;

                    case 50:
                        return Resources.RibbonTab_Scanning_View_Filter_50;

                    case 75:
                        return Resources.RibbonTab_Scanning_View_Filter_75;

                    default:
                        return Resources.RibbonTab_Scanning_View_Filter_100;
                }
            }
        }

        public string FilterLargeImage
        {
            get
            {
                switch (this.currentFilterValue)
                {
                    case 10:
                        return "Filter_10";

                    case 25:
                        return "Filter_25";

                    case 50:
                        return "Filter_50";

                    case 75:
                        return "Filter_75";

                    default:
                        return "Filter_100";
                }
            }
        }

        public string FilterSmallImage
        {
            get
            {
                switch (this.currentFilterValue)
                {
                    case 10:
                        return "Filter10_16";

                    case 25:
                        return "Filter25_16";

                    case 50:
                        return "Filter50_16";

                    case 75:
                        return "Filter75_16";

                    default:
                        return "Filter100_16";
                }
            }
        }

        /// <summary>
        /// Also notifies CanSelectColorRamp and CanSelectSingleColor, because both return false
        /// while there are no point clouds.
        /// </summary>
        public bool HasPointClouds
        {
            get
            {
                return this.hasPointClouds;
            }

            set
            {
                this.hasPointClouds = value;
                this.NotifyOfPropertyChange("HasPointClouds");
                this.NotifyOfPropertyChange("CanSelectColorRamp");
                this.NotifyOfPropertyChange("CanSelectSingleColor");
            }
        }

        public object LastClipMethod
        {
            get
            {
                return this.lastClipMethod;
            }

            private set
            {
                this.lastClipMethod = value;
            }
        }

        /// <summary>
        /// The setter publishes SetPointSizeEventArgs as a float. If this instance receives that
        /// message back, Handle assigns the same size. The AlmostEqual guard then returns early,
        /// provided the float-rounded value compares almost equal, so no second publish occurs.
        /// </summary>
        public double PointSize
        {
            get
            {
                return this.pointSize;
            }

            set
            {
                if (MathPrecision.AlmostEqual(this.pointSize, value))
                {
                    return;
                }

                this.pointSize = value;
                this.NotifyOfPropertyChange("PointSize");
                this.NotifyOfPropertyChange("RadiusPointSizeRepresentation");
                this.EventAggregator.Publish(new SetPointSizeEventArgs((float)this.pointSize));
            }
        }

        /// <summary>
        /// Grows by a quarter per point size unit from a base of 2.5. For example, size 1 gives
        /// 2.75 and size 10 gives 5.0.
        /// </summary>
        public double RadiusPointSizeRepresentation
        {
            get
            {
                return 2.5 + this.pointSize * 0.25;
            }
        }

        /// <summary>
        /// A new ramp is sent straight to the "SetColorMode" command together with the current mode
        /// and stroke color.
        /// </summary>
        public ColorRamp SelectedColorRamp
        {
            get
            {
                return this.selectedColorRamp;
            }

            set
            {
                if (Equals(this.selectedColorRamp, value))
                {
                    return;
                }

                this.selectedColorRamp = value;
                this.NotifyOfPropertyChange("SelectedColorRamp");
                this.SetColorMode();
            }
        }

        /// <summary>
        /// A changed stroke color re-sends the whole color mode parameter, whatever the current
        /// mode is.
        /// </summary>
        public Color SelectedStrokeColor
        {
            get
            {
                return this.selectedStrokeColor;
            }

            set
            {
                if (this.selectedStrokeColor.Equals(value))
                {
                    return;
                }

                this.selectedStrokeColor = value;
                this.NotifyOfPropertyChange("SelectedStrokeColor");
                this.SetColorMode();
            }
        }

        /// <summary>
        /// Only notifies. Switching back to ByLayer does not recompute selectedStrokeColor until
        /// the next model or context change.
        /// </summary>
        public object StrokeColorValueSource
        {
            get
            {
                return this.strokeColorValueSource;
            }

            set
            {
                if (Equals(this.strokeColorValueSource, value))
                {
                    return;
                }

                this.strokeColorValueSource = value;
                this.NotifyOfPropertyChange("StrokeColorValueSource");
            }
        }

        /// <summary>
        /// Does nothing without a document. For example, "25" parses to 25, which is stored and
        /// then sent to "PointCloudReduce". A non-numeric string makes int.Parse throw before
        /// anything changes.
        /// </summary>
        public void FilterPointCloud(string parameter)
        {
            if (this.DocumentContext == null)
            {
                return;
            }

            // The value is stored before the command is looked up, so CurrentFilter reflects it
            // even when no command is returned.
            this.currentFilterValue = int.Parse(parameter, CultureInfo.InvariantCulture);

            var command = ApplicationCommand.Create("PointCloudReduce", false);

            if (command != null)
            {
                command.Execute(new ReduceCloudsCommandParameter(this.DocumentContext, this.currentFilterValue, true));
            }

            this.NotifyOfPropertyChange("CurrentFilter");
        }

        /// <summary>
        /// The command runs only if CanExecute allows it. LastClipMethod is updated either way, so
        /// the split button remembers the last choice.
        /// </summary>
        public void NewClipBox()
        {
            if (this.clipPointCloudCommand.CanExecute(ClipBoxCommandParameters))
            {
                this.clipPointCloudCommand.Execute(ClipBoxCommandParameters);
            }

            this.LastClipMethod = new
                {
                    Text = "Box_Clipping",
                    Image = "Box_Clipping",
                    Command = this.clipPointCloudCommand,
                    CommandParameters = ClipBoxCommandParameters,
                    Title = Resources.RibbonTabScanningGroupViewViewModel_Box_DropDown_Item
                };

            this.NotifyOfPropertyChange("LastClipMethod");
        }

        /// <summary>
        /// Same pattern as NewClipBox, using the plane parameters and plane descriptor.
        /// </summary>
        public void NewClipPlane()
        {
            if (this.clipPointCloudCommand.CanExecute(ClipPlaneCommandParameters))
            {
                this.clipPointCloudCommand.Execute(ClipPlaneCommandParameters);
            }

            this.LastClipMethod = new
                {
                    Text = "Plane_Clipping",
                    Image = "Plane_Clipping",
                    Command = this.clipPointCloudCommand,
                    CommandParameters = ClipPlaneCommandParameters,
                    Title = Resources.RibbonTabScanningGroupViewViewModel_Plane_DropDown_Item
                };

            this.NotifyOfPropertyChange("LastClipMethod");
        }

        /// <summary>
        /// Same pattern as NewClipBox, but the descriptor's Image is "Slice_Plane" while its Text
        /// is "Slice_Clipping".
        /// </summary>
        public void NewClipSlice()
        {
            if (this.clipPointCloudCommand.CanExecute(ClipSliceCommandParameters))
            {
                this.clipPointCloudCommand.Execute(ClipSliceCommandParameters);
            }

            this.LastClipMethod = new
                {
                    Text = "Slice_Clipping",
                    Image = "Slice_Plane",
                    Command = this.clipPointCloudCommand,
                    CommandParameters = ClipSliceCommandParameters,
                    Title = Resources.RibbonTabScanningGroupViewViewModel_Slice_DropDown_Item
                };

            this.NotifyOfPropertyChange("LastClipMethod");
        }

        /// <summary>
        /// The parameter must be an exact PointCloudColorMode name such as "Intensity". Enum.Parse
        /// is case-sensitive here and throws on unknown names. The ColorMode setter refreshes the
        /// bindings first, then the command applies the mode.
        /// </summary>
        public void SetColorMode(string parameter)
        {
            this.ColorMode = (PointCloudColorMode)Enum.Parse(typeof(PointCloudColorMode), parameter);
            this.SetColorMode();
        }

        /// <summary>
        /// The by-layer color is captured before Refresh so the refreshed bindings show it. Both
        /// flags become false when there is no document context.
        /// </summary>
        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            if (Equals(this.strokeColorValueSource, SelectorValueSource.ByLayer))
            {
                this.selectedStrokeColor = this.ByLayerStrokeColor;
            }

            this.HasPointClouds = this.DocumentContext?.QueryCache.Scans.Any(scan => scan.Shape != null) ?? false;

            this.AreClippingsApplied = this.DocumentContext?.ClipConstraintSettings.Current.ClipConstraints
                                           .Any(c => c.IsEnabled) ?? false;

            this.Refresh();
        }

        /// <summary>
        /// Assigning through PointSize keeps the AlmostEqual guard and republishes only real
        /// changes.
        /// </summary>
        void IHandle<SetPointSizeEventArgs>.Handle(SetPointSizeEventArgs message)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            this.PointSize = message.PointSize;
        }

        /// <summary>
        /// Only the clip-related state changes here, so just the two toggle bindings are notified
        /// instead of a full Refresh.
        /// </summary>
        void IWeakEventListener<ISettingsChangedEventArgs<ClipConstraintSettings>>.Listen(object sender, ISettingsChangedEventArgs<ClipConstraintSettings> message)
        {
            this.AreClippingsApplied = this.DocumentContext?.ClipConstraintSettings.Current.ClipConstraints
                                           .Any(c => c.IsEnabled) ?? false;

            this.NotifyOfPropertyChange("ToggleClipTitle");
            this.NotifyOfPropertyChange("ToggleClipSmallImage");
        }

        /// <summary>
        /// Going through the PointSize setter means a settings change is also published to other
        /// listeners.
        /// </summary>
        void IWeakEventListener<ISettingsChangedEventArgs<UserSettings>>.Listen(object sender, ISettingsChangedEventArgs<UserSettings> message)
        {
            this.PointSize = this.settingsGovernor.Current.PointSize;
        }

        /// <summary>
        /// The clip-constraint subscription moves from the old document to the new one, so Listen
        /// only reacts to the document being shown.
        /// </summary>
        protected override void OnDocumentContextChanged(IDocumentContext newContext, IDocumentContext oldContext)
        {
            if (oldContext != null)
            {
                oldContext.ClipConstraintSettings.EventAggregator.Unsubscribe(this);
            }

            if (newContext != null)
            {
                newContext.ClipConstraintSettings.EventAggregator.Subscribe(this);
            }

            if (Equals(this.strokeColorValueSource, SelectorValueSource.ByLayer))
            {
                this.selectedStrokeColor = this.ByLayerStrokeColor;
            }

            // Counts only scans that have a Shape, so a document whose scans lack shapes reports
            // no point clouds.
            this.HasPointClouds = newContext != null ? newContext.QueryCache.Scans.Any(scan => scan.Shape != null) : false;

            this.AreClippingsApplied = this.DocumentContext?.ClipConstraintSettings.Current.ClipConstraints
                                           .Any(c => c.IsEnabled) ?? false;

            this.Refresh();
        }

        /// <summary>
        /// Any mode outside the four handled cases yields an empty image key.
        /// </summary>
        private static string GetColorModeLargeImage(PointCloudColorMode colorMode)
        {
            switch (colorMode)
            {
                case PointCloudColorMode.Snr:
                    return "ColorRamps";

                case PointCloudColorMode.SingleColor:
                    return "SingleColor";

                case PointCloudColorMode.Intensity:
                    return "Intensity";

                case PointCloudColorMode.Rgb:
                    return "RGB";
            }

            return string.Empty;
        }

        /// <summary>
        /// Small-image counterpart of GetColorModeLargeImage, with the same empty-string fallback.
        /// </summary>
        private static string GetColorModeSmallImage(PointCloudColorMode colorMode)
        {
            switch (colorMode)
            {
                case PointCloudColorMode.Snr:
                    return "SNR_16";

                case PointCloudColorMode.SingleColor:
                    return "SingleColor_16";

                case PointCloudColorMode.Intensity:
                    return "Intensity_16";

                case PointCloudColorMode.Rgb:
                    return "RGB_16";
            }

            return string.Empty;
        }

        /// <summary>
        /// Resource title for each mode, with an empty string for any unhandled value.
        /// </summary>
        private static string GetSelectedColorModeTitle(PointCloudColorMode colorMode)
        {
            switch (colorMode)
            {
                case PointCloudColorMode.Snr:
                    return Resources.RibbonTab_Scanning_View_ColorMode_SNR;

                case PointCloudColorMode.SingleColor:
                    return Resources.RibbonTab_Scanning_View_ColorMode_Single;

                case PointCloudColorMode.Intensity:
                    return Resources.RibbonTab_Scanning_View_ColorMode_Intensity;

                case PointCloudColorMode.Rgb:
                    return Resources.RibbonTab_Scanning_View_ColorMode_RGB;
            }

            return string.Empty;
        }

        /// <summary>
        /// Sends the full current color state in one parameter: mode, stroke color, ramp and
        /// document. SelectedColorRamp must not be null here, because ToList enumerates it.
        /// </summary>
        private void SetColorMode()
        {
            var colorModeCommand = ApplicationCommand.Create("SetColorMode", true);

            // When no command is returned, the call silently does nothing and the view model keeps
            // its new values.
            if (colorModeCommand == null)
            {
                return;
            }

            var parameters = new ColorModeCommandParameter
                {
                    ColorMode = this.ColorMode,
                    StrokeColor = this.SelectedStrokeColor,
                    ColorRamp = this.SelectedColorRamp.ToList(),
                    DocumentContext = this.DocumentContext
                };

            colorModeCommand.Execute(parameters);
        }
    }
}

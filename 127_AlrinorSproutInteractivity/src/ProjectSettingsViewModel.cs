/*
 * Exposes the active project's unit, stakeout, infrastructure, imaging and GNSS settings as
 * bindable properties on one lazily created instance, and keeps bindings current through event
 * subscriptions. The constructor subscribes to the project manager's aggregator for activation and
 * deactivation messages, and also to the current project's aggregator for settings-changed
 * messages if a project is open. Activation and deactivation swap the tracked project, move that
 * second subscription and refresh every property. Settings-changed handlers raise notifications
 * for the settings object and for the changed property names, which update bindings only where
 * this class has a property of the same name. Each getter reads through the tracked project on
 * every call and falls back to a default when no project is tracked.
 */
namespace Alrinor.Sprout.Interactivity
{
    using System;
    using System.Linq;
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility.Events;
    using Alrinor.Sprout.Workspace.Project;
    using Alrinor.Sprout.Workspace.Session;
    using Math.Units;

    /// <summary>
    /// The view model for displaying/editing project setting information.
    /// </summary>
    public sealed class ProjectSettingsViewModel : PropertyChangedBase
                                                 , IWeakEventListener<ProjectPostActivatedEventArgs>
                                                 , IWeakEventListener<ProjectDeactivatingEventArgs>
                                                 , IWeakEventListener<ISettingsChangedEventArgs<ProjectSettings>>
                                                 , IWeakEventListener<ISettingsChangedEventArgs<GNSSSettings>>
                                                 , IWeakEventListener<ISettingsChangedEventArgs<StakeoutSettings>>
                                                 , IWeakEventListener<ISettingsChangedEventArgs<InfrastructureSettings>>
                                                 , IWeakEventListener<ISettingsChangedEventArgs<ImagingSettings>>
    {
        /// <summary>
        /// Lazy with a factory defaults to thread-safe, run-once creation, and it caches an
        /// exception thrown by the factory, so a failed first construction is rethrown on later
        /// reads of Value.
        /// </summary>
        private static readonly Lazy<ProjectSettingsViewModel> InstanceField = new Lazy<ProjectSettingsViewModel>(() => new ProjectSettingsViewModel());

        /// <summary>
        /// Null whenever no project is open; only the activation and deactivation handlers replace
        /// it after construction, and every getter reads it on each access.
        /// </summary>
        private ProjectPerspective activeProject;

        private ProjectSettingsViewModel()
        {
            // A session must already be active when Instance is first read, or construction fails.
            var session = SessionManager.Instance.ActiveSession ?? throw new ActiveSessionRequiredException();
            var manager = session.ProjectManager;

            // This subscription lasts for the instance's lifetime, so activations are heard even
            // when no project is open yet.
            manager.EventAggregator.Subscribe(this);

            this.activeProject = manager.ActiveProject;
            // With no open project, the project-level subscription is made later by the
            // post-activated handler.
            if (this.activeProject is null)
            {
                return;
            }

            this.activeProject.EventAggregator.Subscribe(this);
        }

        /// <summary>
        /// Gets the singleton instance of the <see cref="ProjectSettingsViewModel" /> class.
        /// </summary>
        public static ProjectSettingsViewModel Instance
        {
            get
            {
                // Returning null in design mode lets a designer bind without a running session, so
                // designer bindings see null rather than an instance.
                if (Execute.InDesignMode)
                {
                    return null;
                }

                // The first read runs the private constructor; later reads return the same object.
                return InstanceField.Value;
            }
        }

        /// <inheritdoc />
        public AngularUnit AngularUnit => this.Settings?.UnitSettings.AngularUnit ?? default(AngularUnit);

        /// <inheritdoc />
        public int AngularUnitPrecision => this.Settings?.UnitSettings.AngularUnitPrecision ?? 0;

        /// <inheritdoc />
        public AreaUnit AreaUnit => this.Settings?.UnitSettings.AreaUnit ?? default(AreaUnit);

        /// <inheritdoc />
        public int AreaUnitPrecision => this.Settings?.UnitSettings.AreaUnitPrecision ?? 0;

        /// <inheritdoc />
        public double ChainageTolerance => this.StakeoutSettings?.ChainageTolerance ?? 0.0;

        /// <inheritdoc />
        public DateTimeFormat DateTimeFormat => this.GNSSSettings?.DateTimeFormat;

        /// <inheritdoc />
        public LinearUnit DistanceUnit => this.Settings?.UnitSettings.DistanceUnit ?? default(LinearUnit);

        /// <inheritdoc />
        public int DistanceUnitPrecision => this.Settings?.UnitSettings.DistanceUnitPrecision ?? 0;

        /// <inheritdoc />
        public double EastingTolerance => this.StakeoutSettings?.EastingTolerance ?? 0.0;

        /// <summary>
        /// Gets the GNSS settings.
        /// </summary>
        public GNSSSettings GNSSSettings => this.activeProject?.GNSSSettings.Current;

        /// <inheritdoc />
        public SlopeUnit GradeUnit => this.Settings?.UnitSettings.GradeUnit ?? default(SlopeUnit);

        /// <inheritdoc />
        public int GradeUnitPrecision => this.Settings?.UnitSettings.GradeUnitPrecision ?? 0;

        /// <inheritdoc />
        public double HeightTolerance => this.StakeoutSettings?.HeightTolerance ?? 0.0;
        
        /// <inheritdoc />
        public double HorizontalDistanceTolerance => this.StakeoutSettings?.HorizontalDistanceTolerance ?? 0.0;

        /// <summary>
        /// Gets the imaging settings.
        /// </summary>
        public ImagingSettings ImagingSettings => this.activeProject?.ImagingSettings.Current;

        /// <summary>
        /// Gets the infrastructure settings.
        /// </summary>
        public InfrastructureSettings InfrastructureSettings => this.activeProject?.InfrastructureSettings.Current;

        /// <inheritdoc />
        public AngularUnit LatLongUnit => this.Settings?.UnitSettings.LatLongUnit ?? default(AngularUnit);

        /// <inheritdoc />
        public int LatLongUnitPrecision => this.Settings?.UnitSettings.LatLongUnitPrecision ?? 0;

        /// <inheritdoc />
        public double LowerHeightLimit => this.StakeoutSettings?.LowerHeightLimit ?? 0.0;

        /// <inheritdoc />
        public double NorthingTolerance => this.StakeoutSettings?.NorthingTolerance ?? 0.0;

        /// <inheritdoc />
        public double OffsetTolerance => this.StakeoutSettings?.OffsetTolerance ?? 0.0;

        /// <inheritdoc />
        public PressureUnit PressureUnit => this.Settings?.UnitSettings.PressureUnit ?? default(PressureUnit);

        /// <inheritdoc />
        public int PressureUnitPrecision => this.Settings?.UnitSettings.PressureUnitPrecision ?? 0;

        /// <inheritdoc />
        public double ImagingRMSEastingIndividualError => this.ImagingSettings?.RMSEastingIndividualError ?? double.NaN;

        /// <inheritdoc />
        public double ImagingRMSNorthingIndividualError => this.ImagingSettings?.RMSNorthingIndividualError ?? double.NaN;

        /// <inheritdoc />
        public double ImagingRMSHeightIndividualError => this.ImagingSettings?.RMSHeightIndividualError ?? double.NaN;

        /// <inheritdoc />
        public ProjectSettings Settings => this.activeProject?.ProjectSettings.Current;

        /// <inheritdoc />
        public double SlopeDistanceTolerance => this.StakeoutSettings?.SlopeDistanceTolerance ?? 0.0;

        /// <inheritdoc />
        public SlopeUnit SlopeUnit => this.Settings?.UnitSettings.SlopeUnit ?? default(SlopeUnit);

        /// <inheritdoc />
        public int SlopeUnitPrecision => this.Settings?.UnitSettings.SlopeUnitPrecision ?? 0;

        /// <summary>
        /// Gets the stakeout settings.
        /// </summary>
        public StakeoutSettings StakeoutSettings => this.activeProject?.StakeoutSettings.Current;

        /// <inheritdoc />
        public string StationLabelCharacter => this.InfrastructureSettings?.StationLabelCharacter ?? string.Empty;

        /// <inheritdoc />
        public StationLabelFormatKind StationLabelFormat => this.InfrastructureSettings?.StationLabelFormat ?? default(StationLabelFormatKind);

        /// <inheritdoc />
        public int StationLabelPrecision => this.InfrastructureSettings?.StationLabelPrecision ?? 0;

        /// <inheritdoc />
        public TemperatureUnit TemperatureUnit => this.Settings?.UnitSettings.TemperatureUnit ?? default(TemperatureUnit);

        /// <inheritdoc />
        public int TemperatureUnitPrecision => this.Settings?.UnitSettings.TemperatureUnitPrecision ?? 0;

        /// <inheritdoc />
        public TimeSpanFormat TimeSpanFormat => this.GNSSSettings?.TimeSpanFormat;

        /// <inheritdoc />
        public double UpperHeightLimit => this.StakeoutSettings?.UpperHeightLimit ?? 0.0;

        /// <inheritdoc />
        public VolumeUnit VolumeUnit => this.Settings?.UnitSettings.VolumeUnit ?? default(VolumeUnit);

        /// <inheritdoc />
        public int VolumeUnitPrecision => this.Settings?.UnitSettings.VolumeUnitPrecision ?? 0;

        /// <inheritdoc />
        void IWeakEventListener<ISettingsChangedEventArgs<GNSSSettings>>.Listen(object sender, ISettingsChangedEventArgs<GNSSSettings> message)
        {
            // GNSS changes raise a fixed set of names rather than forwarding ModifiedProperties.
            this.NotifyOfPropertyChange(nameof(this.DateTimeFormat));
            this.NotifyOfPropertyChange(nameof(this.TimeSpanFormat));
            this.NotifyOfPropertyChange(nameof(this.GNSSSettings));
        }

        /// <inheritdoc />
        void IWeakEventListener<ISettingsChangedEventArgs<ImagingSettings>>.Listen(object sender, ISettingsChangedEventArgs<ImagingSettings> message)
        {
            this.NotifyOfPropertyChange(nameof(this.ImagingSettings));
            // Each modified name is raised as-is, so it reaches a binding only where this class
            // has a property with exactly that name.
            message.ModifiedProperties.ForEach(this.NotifyOfPropertyChange);
        }

        /// <inheritdoc />
        void IWeakEventListener<ISettingsChangedEventArgs<InfrastructureSettings>>.Listen(object sender, ISettingsChangedEventArgs<InfrastructureSettings> message)
        {
            // Same pattern as the imaging handler: the whole object first, then each modified
            // name.
            this.NotifyOfPropertyChange(nameof(this.InfrastructureSettings));
            message.ModifiedProperties.ForEach(this.NotifyOfPropertyChange);
        }

        /// <inheritdoc />
        void IWeakEventListener<ISettingsChangedEventArgs<ProjectSettings>>.Listen(object sender, ISettingsChangedEventArgs<ProjectSettings> message)
        {
            // Settings is raised first for bindings to the whole object; the unit properties are
            // resolved by the helper below because they live one level down in UnitSettings.
            this.NotifyOfPropertyChange(nameof(this.Settings));
            // The changed name here would be UnitSettings itself, which this class does not
            // expose, so the helper diffs the nested object to find the individual unit properties
            // that changed.
            this.NotifyOfPropertyChange(nameof(ProjectSettings.UnitSettings), message);
        }

        /// <inheritdoc />
        void IWeakEventListener<ISettingsChangedEventArgs<StakeoutSettings>>.Listen(object sender, ISettingsChangedEventArgs<StakeoutSettings> message)
        {
            this.NotifyOfPropertyChange(nameof(this.StakeoutSettings));
            // For example, editing the chainage tolerance lists ChainageTolerance among the
            // modified names, which matches this class's ChainageTolerance property, so its
            // binding re-reads the new value through the active project.
            message.ModifiedProperties.ForEach(this.NotifyOfPropertyChange);
        }

        /// <inheritdoc />
        void IWeakEventListener<ProjectDeactivatingEventArgs>.Listen(object sender, ProjectDeactivatingEventArgs message)
        {
            // Unsubscribing from the project that is closing keeps its later settings messages
            // from reaching this instance.
            message.Project.EventAggregator.Unsubscribe(this);
            this.activeProject = null;
            // Refresh notifies all properties at once; with no tracked project they now return
            // their defaults, such as 0 for tolerances and NaN for imaging errors.
            this.Refresh();
        }

        /// <inheritdoc />
        void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(object sender, ProjectPostActivatedEventArgs message)
        {
            // The order is subscribe, then assign, then refresh, so bindings re-read values from
            // the new project, and later settings changes in it are heard.
            message.Project.EventAggregator.Subscribe(this);
            this.activeProject = message.Project;
            this.Refresh();
        }

        /// <summary>
        /// Turns a change to one nested settings object into notifications for the individual
        /// properties that differ inside it; nothing is raised when propertyName is not among the
        /// modified names.
        /// </summary>
        private void NotifyOfPropertyChange<T>(string propertyName, ISettingsChangedEventArgs<T> message)
            where T : DomainObject
        {
            if (message.ModifiedProperties.Contains(propertyName))
            {
                // The property accessor is looked up once through the old settings' metadata and
                // then used to read the nested value from both the old and the new settings.
                var propertyMetaInfo = message.OldSettings.Metadata.Properties[propertyName];

                // The predicate accepts every property, so all differences between the old and new
                // nested objects are collected; the comparison returns a flag that is ignored
                // here, and only the differences are used.
                DomainObject.AreDomainObjectsDeepEqual(
                    propertyMetaInfo.Get(message.OldSettings) as IMetadataProvider,
                    propertyMetaInfo.Get(message.NewSettings) as IMetadataProvider,
                    d => true,
                    out var differences);

                // For example, if only the distance precision changed inside UnitSettings, one
                // difference is found and DistanceUnitPrecision is raised, matching this class's
                // property of that name.
                differences.Select(d => d.Value.ModifiedProperty.Property.Name).ForEach(this.NotifyOfPropertyChange);
            }
        }
    }
}

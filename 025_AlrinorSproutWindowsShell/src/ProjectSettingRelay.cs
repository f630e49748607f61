/*
 * Keeps the shell-wide unit, ordinate and station-label relays in step with whichever project is
 * active. A single lazily built instance registers itself with the active session's project
 * manager aggregator. If a project is already active, it also subscribes to that project's
 * aggregator and pushes its current settings into the relays. Later settings-change messages are
 * filtered by modified property name, and only the matching parts are pushed again. Activation
 * repeats the full push for the new project. Deactivation unsubscribes from the old project's
 * aggregator and clears the tracked project.
 */
namespace Alrinor.Sprout.Windows.Shell
{
    using System;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Events;
    using Alrinor.Sprout.Windows.Controls;
    using Alrinor.Sprout.Windows.Controls.UnitAwareControls;
    using Alrinor.Sprout.Workspace.Project;
    using Alrinor.Sprout.Workspace.Session;

    /// <summary>
    /// This class defines the project setting relay.
    /// </summary>
    internal sealed class ProjectSettingRelay :
        IWeakEventListener<ISettingsChangedEventArgs<ProjectSettings>>,
        IWeakEventListener<ISettingsChangedEventArgs<InfrastructureSettings>>,
        IWeakEventListener<ProjectActivatedEventArgs>,
        IWeakEventListener<ProjectDeactivatingEventArgs>
    {
        #region Fields
        /// <summary>
        /// Lazy&lt;T&gt; with the default mode runs the private constructor once under a lock and
        /// caches a thrown exception. So if no session is active on the first access, every later
        /// access rethrows that same exception instead of trying again.
        /// </summary>
        private static readonly Lazy<ProjectSettingRelay> LazyInstance = new Lazy<ProjectSettingRelay>(() => new ProjectSettingRelay());
        /// <summary>
        /// Holds the project whose aggregator this instance is subscribed to; it is null between a
        /// deactivation and the next activation.
        /// </summary>
        private ProjectPerspective activeProjectPerspective;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectSettingRelay"/> class.
        /// </summary>
        /// <exception cref="ActiveSessionRequiredException">The exception that is thrown when <see cref="Session"/> required.</exception>
        private ProjectSettingRelay()
        {
            // The session must exist before anything is subscribed, so a failed construction
            // leaves no registration behind.
            var activeSession = SessionManager.Instance.ActiveSession;

            if (activeSession is null)
            {
                throw new ActiveSessionRequiredException();
            }

            var projectManager = activeSession.ProjectManager;

            // Registration with the project manager comes before the active-project check, so
            // activation messages still reach this instance when no project is open yet.
            projectManager.EventAggregator.Subscribe(this);

            this.activeProjectPerspective = projectManager.ActiveProject;

            if (this.activeProjectPerspective is null)
            {
                // With no active project, the relays keep their existing values until a project is
                // activated.
                return;
            }

            // This subscription is undone in the deactivating handler.
            this.activeProjectPerspective.EventAggregator.Subscribe(this);

            // The three pushes read the same Current snapshots that the activation handler uses,
            // so a project gets the same relay state whether it was open at startup or activated
            // later.
            UpdateUnitSettingsFrom(this.activeProjectPerspective.ProjectSettings.Current);

            UpdateOrdinateSettingFrom(this.activeProjectPerspective.ProjectSettings.Current);

            UpdateInfrastructureSettingFrom(this.activeProjectPerspective.InfrastructureSettings.Current);
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Create the instance.
        /// </summary>
        public static void CreateInstance()
        {
            _ = LazyInstance.Value;
        }
        #endregion Public methods

        #region IWeakEventListener<ISettingsChangedEventArgs<InfrastructureSettings>> methods
        void
        IWeakEventListener<ISettingsChangedEventArgs<InfrastructureSettings>>.Listen(
            object sender,
            ISettingsChangedEventArgs<InfrastructureSettings> message)
        {
            // Only the four station-label property names trigger a push. A message whose
            // ModifiedProperties lists only other names is ignored.
            if (message.ModifiedProperties.Contains("StationLabel") ||
                message.ModifiedProperties.Contains("StationLabelFormat") ||
                message.ModifiedProperties.Contains("StationLabelKind") ||
                message.ModifiedProperties.Contains("StationLabelPrecision"))
            {
                // The whole parameter is rebuilt from message.Settings, not just the property that
                // changed.
                UpdateInfrastructureSettingFrom(message.Settings);
            }
        }
        #endregion

        #region IWeakEventListener<ISettingsChangedEventArgs<ProjectSettings>> methods
        void IWeakEventListener<ISettingsChangedEventArgs<ProjectSettings>>.Listen(
            object sender,
            ISettingsChangedEventArgs<ProjectSettings> message)
        {
            // The two checks are independent, so a message listing both UnitSettings and
            // CoordinateSystemSettings updates both relays, units first.
            if (message.ModifiedProperties.Contains("UnitSettings"))
            {
                UpdateUnitSettingsFrom(message.Settings);
            }

            if (message.ModifiedProperties.Contains("CoordinateSystemSettings"))
            {
                UpdateOrdinateSettingFrom(message.Settings);
            }
        }
        #endregion

        #region IWeakEventListener<ProjectActivatedEventArgs> methods

        /// <inheritdoc/>
        void IWeakEventListener<ProjectActivatedEventArgs>.Listen(object sender, ProjectActivatedEventArgs message)
        {
            // The tracked project is replaced before its aggregator is subscribed to and its
            // settings are pushed.
            this.activeProjectPerspective = message.Project;

            message.Project.EventAggregator.Subscribe(this);

            UpdateUnitSettingsFrom(message.Project.ProjectSettings.Current);

            UpdateOrdinateSettingFrom(message.Project.ProjectSettings.Current);

            UpdateInfrastructureSettingFrom(message.Project.InfrastructureSettings.Current);
        }
        #endregion

        #region IWeakEventListener<ProjectDeactivatingEventArgs> methods

        /// <inheritdoc/>
        void IWeakEventListener<ProjectDeactivatingEventArgs>.Listen(object sender, ProjectDeactivatingEventArgs message)
        {
            // The old project's aggregator is unsubscribed before the field is cleared, so its
            // settings messages stop reaching this instance.
            message.Project.EventAggregator.Unsubscribe(this);

            this.activeProjectPerspective = null;
        }
        #endregion IWeakEventListener<ProjectDeactivatingEventArgs> methods

        #region Other methods
        /// <summary>
        /// Updates the ordinate settings from.
        /// </summary>
        /// <param name="settings">The project settings.</param>
        private static void UpdateOrdinateSettingFrom(Object settings)
        {
            // Coordinate order sets the first two headers. For XY, first gets DefaultFirstHeader
            // and second gets DefaultSecondHeader. For any other order, the two are swapped.
            var parameter = new OrdinateParameter
            {
                FirstLocalGridHeader = (settings as ProjectSettings).CoordinateSystemSettings.CoordinateOrder ==
            CoordinateOrder.XY ? Alrinor.Sprout.Workspace.Project.OrdinateProvider.DefaultFirstHeader
            : Alrinor.Sprout.Workspace.Project.OrdinateProvider.DefaultSecondHeader,

                SecondLocalGridHeader = (settings as ProjectSettings).CoordinateSystemSettings.CoordinateOrder ==
                CoordinateOrder.XY ? Alrinor.Sprout.Workspace.Project.OrdinateProvider.DefaultSecondHeader
                : Alrinor.Sprout.Workspace.Project.OrdinateProvider.DefaultFirstHeader,

                ThirdLocalGridHeader = Alrinor.Sprout.Workspace.Project.OrdinateProvider.DefaultThirdHeader,
            };

            // The parameter is sent to the ordinate relay as a whole, so every call sets all three
            // headers together.
            OrdinateSettingsRelay.Instance.Update(parameter);
        }

        /// <summary>
        /// Update infrastructure settings from.
        /// </summary>
        /// <param name="settings">The infrastructure settings.</param>
        private static void UpdateInfrastructureSettingFrom(Object settings)
        {
            var parameter = new InfrastructureParameter
            {
                StationLabelPrecision = (settings as InfrastructureSettings).StationLabelPrecision,
            };
            // The remaining fields are assigned after the initializer; the result is the same as
            // setting them inside it.
            parameter.StationLabelCharacter = (settings as InfrastructureSettings).StationLabelCharacter;
            parameter.StationLabelFormatKind = (settings as InfrastructureSettings).StationLabelFormat;
            // StationLabel receives the translated text for the enum value, not the enum value
            // itself.
            parameter.StationLabel =
                EnumTranslationProvider.GetTranslation((settings as InfrastructureSettings).StationLabelKind);

            // The parameter carries precision, character, format kind and translated label
            // together into the infrastructure relay.
            InfrastructureSettingsRelay.Instance.UpdateInfrastructureSettingsFrom(parameter);
        }

        /// <summary>
        /// Updates the unit settings from.
        /// </summary>
        /// <param name="settings">The project settings.</param>
        private static void UpdateUnitSettingsFrom(Object settings)
        {
            // The parameter is built from the settings' UnitSettings, where property names differ
            // in places. LatLongUnit fills LatitudeLongitudeUnit, and DistanceUnit fills
            // LinearUnit.
            var parameter = new UnitConverterParameter
            {
                AngularUnit = (settings as ProjectSettings).UnitSettings.AngularUnit,
                AngularUnitPrecision = (settings as ProjectSettings).UnitSettings.AngularUnitPrecision,
                AreaUnit = (settings as ProjectSettings).UnitSettings.AreaUnit,
                AreaUnitPrecision = (settings as ProjectSettings).UnitSettings.AreaUnitPrecision,
                GradeUnit = (settings as ProjectSettings).UnitSettings.GradeUnit,
                GradeUnitPrecision = (settings as ProjectSettings).UnitSettings.GradeUnitPrecision,
                LatitudeLongitudeUnit = (settings as ProjectSettings).UnitSettings.LatLongUnit,
            };
            // Each unit is copied together with its precision.
            parameter.LatitudeLongitudeUnitPrecision = (settings as ProjectSettings).UnitSettings.LatLongUnitPrecision;
            parameter.LinearUnit = (settings as ProjectSettings).UnitSettings.DistanceUnit;
            parameter.LinearUnitPrecision = (settings as ProjectSettings).UnitSettings.DistanceUnitPrecision;
            parameter.PressureUnit = (settings as ProjectSettings).UnitSettings.PressureUnit;
            parameter.PressureUnitPrecision = (settings as ProjectSettings).UnitSettings.PressureUnitPrecision;
            parameter.SlopeUnit = (settings as ProjectSettings).UnitSettings.SlopeUnit;
            parameter.SlopeUnitPrecision = (settings as ProjectSettings).UnitSettings.SlopeUnitPrecision;
            parameter.TemperatureUnit = (settings as ProjectSettings).UnitSettings.TemperatureUnit;
            parameter.TemperatureUnitPrecision = (settings as ProjectSettings).UnitSettings.TemperatureUnitPrecision;
            parameter.VolumeUnit = (settings as ProjectSettings).UnitSettings.VolumeUnit;
            parameter.VolumeUnitPrecision = (settings as ProjectSettings).UnitSettings.VolumeUnitPrecision;

            // The same parameter instance goes to the unit relay first.
            UnitSettingRelay.Instance.Update(parameter);

            // The infrastructure relay receives the same unit values, so a unit change also
            // updates it even when no station-label property changed.
            InfrastructureSettingsRelay.Instance.UpdateUnitsSettingsFrom(parameter);
        }
        #endregion Other methods
    }
}

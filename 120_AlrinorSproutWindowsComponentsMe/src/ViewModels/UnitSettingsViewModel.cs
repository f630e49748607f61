using System;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Windows.Components.Meshing.ViewModels
{
    /// <summary>
    /// The unit settings of the active project as the volume methods show their results: the volume unit's name, and
    /// <see cref="SettingChanged"/> whenever the project's unit settings change.
    /// </summary>
    public sealed class UnitSettingsViewModel : IWeakEventListener<ProjectPostActivatedEventArgs>, IWeakEventListener<ProjectDeactivatedEventArgs>,
        IWeakEventListener<SettingsChangedEventArgs<UnitSettings>>
    {
        private IDocumentContext documentContext;

        /// <summary>
        /// Listens to the project activations of the active session, if there is one.
        /// </summary>
        public UnitSettingsViewModel()
        {
            SessionManager.Instance.ActiveSession?.ProjectManager.EventAggregator.Subscribe(this);
        }

        /// <summary>
        /// Raised when the unit settings of the active project change.
        /// </summary>
        public event EventHandler SettingChanged;

        /// <summary>
        /// The abbreviation of the volume unit of the active project (of the default unit settings without one).
        /// </summary>
        public string DisplayName => Abbreviation.Get((this.documentContext?.UnitSettings?.Current ?? new UnitSettings()).VolumeUnit);

        /// <summary>
        /// Follows the unit settings of the activated project.
        /// </summary>
        public void Listen(object sender, ProjectPostActivatedEventArgs message)
        {
            this.documentContext = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IDocumentContextManager>().Value.GetProjectDocumentContext(message.Project);
            this.documentContext?.UnitSettings?.EventAggregator?.Subscribe(this);
            this.SettingChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Falls back to the default unit settings.
        /// </summary>
        public void Listen(object sender, ProjectDeactivatedEventArgs message)
        {
            this.documentContext?.UnitSettings?.EventAggregator?.Unsubscribe(this);
            this.documentContext = null;
            this.SettingChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The project's unit settings changed.
        /// </summary>
        public void Listen(object sender, SettingsChangedEventArgs<UnitSettings> message)
        {
            this.SettingChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

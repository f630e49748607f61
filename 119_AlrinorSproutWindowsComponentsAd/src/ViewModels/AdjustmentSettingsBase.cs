/*
 * Backs a Caliburn.Micro screen that edits copies of a project's project settings and adjustment
 * settings, or shows fixed settings in read-only mode. Each settings object sits behind a Lazy. On
 * first read it either clones the mediator's defaults, when the mediator has no settings, or asks
 * the mediator's settings for a writable copy. The Lazy is rebuilt on activation and whenever a
 * mediator raises Refreshed, which drops unstored edits. OnOk writes the adjustment copy back
 * through the mediator and closes; OnCancel closes without writing.
 */
using System;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Composition;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Adjustment.ViewModels
{
    public class AdjustmentSettingsBase : Screen
    {
        /// <summary>
        /// Set to true only by the constructor that takes settings objects; in that mode no
        /// mediator is subscribed to or written to.
        /// </summary>
        private readonly bool isReadOnly;
        private readonly ActiveProjectSettingMediator<AdjustmentSettings> adjustmentSettingsMediator;
        private readonly ActiveProjectSettingMediator<ProjectSettings> projectSettingsMediator;
        /// <summary>
        /// Not readonly because activation and the refresh handlers replace these; the copy is made
        /// on first access, not when the Lazy is replaced.
        /// </summary>
        private Lazy<AdjustmentSettings> adjustmentSettings;
        private Lazy<ProjectSettings> projectSettings;

        /// <summary>
        /// Both mediators must be non-null. The Lazy values built here are rebuilt in OnActivate.
        /// </summary>
        protected AdjustmentSettingsBase(
                    ActiveProjectSettingMediator<ProjectSettings> projectSettingMediator,
                    ActiveProjectSettingMediator<AdjustmentSettings> adjustmentSettingMediator)
        {
            if (projectSettingMediator == null)
            {
                throw new ArgumentNullException("projectSettingMediator");
            }

            if (adjustmentSettingMediator == null)
            {
                throw new ArgumentNullException("adjustmentSettingMediator");
            }

            this.projectSettingsMediator = projectSettingMediator;
            this.adjustmentSettingsMediator = adjustmentSettingMediator;

            this.projectSettings = new Lazy<ProjectSettings>(() => this.projectSettingsMediator.Settings == null
                ? this.projectSettingsMediator.DefaultSettings.CreateWritableClone()
                : this.projectSettingsMediator.Settings.GetWritableSettings());

            this.adjustmentSettings =
                    new Lazy<AdjustmentSettings>(
                    () => this.adjustmentSettingsMediator.Settings == null
                        ? this.adjustmentSettingsMediator.DefaultSettings.CreateWritableClone()
                        : this.adjustmentSettingsMediator.Settings.GetWritableSettings());
        }

        /// <summary>
        /// Edits the settings of whichever project is active.
        /// </summary>
        protected AdjustmentSettingsBase()
            : this(ActiveProjectSettingMediator.Create(p => p.ProjectSettings), ActiveProjectSettingMediator.Create(p => p.AdjustmentSettings))
        {
        }

        /// <summary>
        /// Read-only mode: the given objects are returned as they are, without a copy, and the
        /// mediator fields stay unassigned.
        /// </summary>
        protected AdjustmentSettingsBase(ProjectSettings projectSettings, AdjustmentSettings adjustmentSettings)
        {
            if (projectSettings == null)
            {
                throw new ArgumentNullException("projectSettings");
            }

            if (adjustmentSettings == null)
            {
                throw new ArgumentNullException("adjustmentSettings");
            }

            this.isReadOnly = true;
            this.projectSettings = new Lazy<ProjectSettings>(() => projectSettings);
            this.adjustmentSettings = new Lazy<AdjustmentSettings>(() => adjustmentSettings);
        }

        /// <summary>
        /// The first read creates the copy; later reads return that same instance until the Lazy is
        /// replaced.
        /// </summary>
        public AdjustmentSettings AdjustmentSettings => this.adjustmentSettings.Value;

        public AdjustmentSettings DefaultAdjustmentSettings => this.adjustmentSettingsMediator.DefaultSettings;

        public ProjectSettings ProjectSettings => this.projectSettings.Value;

        /// <summary>
        /// True when the edited adjustment settings differ from the ones they were copied from
        /// (the active project's, else the defaults); always false in read-only mode.
        /// </summary>
        public bool IsSettingsChanged => !this.isReadOnly
            && !this.AdjustmentSettings.Equals(this.adjustmentSettingsMediator.CurrentSettings ?? this.DefaultAdjustmentSettings);

        public void OnCancel()
        {
            this.CloseScreen(false);
        }

        public void OnOk()
        {
            // Store runs before closing so the edited copy reaches the mediator's settings; if
            // Store writes nothing, the screen still closes.
            this.Store();
            this.CloseScreen(false);
        }

        /// <summary>
        /// Hook for derived classes, which OnInitialize calls with false; the base does nothing.
        /// </summary>
        protected virtual void Initialize(bool lazy = true)
        {
        }

        protected override void OnActivate()
        {
            base.OnActivate();

            if (!this.isReadOnly)
            {
                // Rebuilding here discards edits from an earlier activation, so each activation
                // starts again from the current stored settings.
                this.projectSettings = new Lazy<ProjectSettings>(() => this.projectSettingsMediator.Settings == null
                    ? this.projectSettingsMediator.DefaultSettings.CreateWritableClone()
                    : this.projectSettingsMediator.Settings.GetWritableSettings());

                this.adjustmentSettings = new Lazy<AdjustmentSettings>(() => this.adjustmentSettingsMediator.Settings == null
                    ? this.adjustmentSettingsMediator.DefaultSettings.CreateWritableClone()
                    : this.adjustmentSettingsMediator.Settings.GetWritableSettings());

                // Paired with the Unsubscribe calls in OnDeactivate, so the handlers only react
                // while the screen is active.
                this.projectSettingsMediator.Refreshed.Subscribe(this.OnProjectSettingsRefreshed);
                this.adjustmentSettingsMediator.Refreshed.Subscribe(this.OnAdjustmentSettingsRefreshed);
            }

            // Refresh raises change notification for all properties, so bindings read the settings
            // again and create the copies on demand.
            this.Refresh();
        }

        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);

            if (!this.isReadOnly)
            {
                this.adjustmentSettingsMediator.Refreshed.Unsubscribe(this.OnAdjustmentSettingsRefreshed);
                this.projectSettingsMediator.Refreshed.Unsubscribe(this.OnProjectSettingsRefreshed);
            }
        }

        protected override void OnInitialize()
        {
            // Caliburn.Micro runs OnInitialize once, before the first OnActivate.
            base.OnInitialize();
            this.Initialize(false);
            this.Refresh();
        }

        protected virtual void Store()
        {
            if (this.isReadOnly)
            {
                return;
            }

            // When the mediator has no settings, the edits were made on a clone of the defaults
            // and are not written anywhere.
            var governor = this.adjustmentSettingsMediator.Settings;
            if (governor == null)
            {
                return;
            }

            // Update receives the edited copy; edits made after this call are not written unless
            // Store runs again.
            governor.Update(this.AdjustmentSettings);
        }

        private void OnAdjustmentSettingsRefreshed(object sender, ISettingsRefreshedEventArgs<AdjustmentSettings> arg)
        {
            if (this.isReadOnly)
            {
                return;
            }

            // Replacing the Lazy discards any local adjustment edits; the next read copies the
            // refreshed settings.
            this.adjustmentSettings = new Lazy<AdjustmentSettings>(() => this.adjustmentSettingsMediator.Settings == null
                ? this.adjustmentSettingsMediator.DefaultSettings.CreateWritableClone()
                : this.adjustmentSettingsMediator.Settings.GetWritableSettings());

            this.Refresh();
        }

        private void OnProjectSettingsRefreshed(object sender, ISettingsRefreshedEventArgs<ProjectSettings> arg)
        {
            if (this.isReadOnly)
            {
                return;
            }

            // Only the project settings are rebuilt here; adjustment edits are kept.
            this.projectSettings = new Lazy<ProjectSettings>(() => this.projectSettingsMediator.Settings == null
                ? this.projectSettingsMediator.DefaultSettings.CreateWritableClone()
                : this.projectSettingsMediator.Settings.GetWritableSettings());

            this.Refresh();
        }
    }
}

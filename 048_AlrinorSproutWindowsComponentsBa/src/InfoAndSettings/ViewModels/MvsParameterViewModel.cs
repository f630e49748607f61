/*
 * Backs a settings page for the active project's MVS processing parameters by hosting one child
 * view model that edits them. Two mediators read the active project's imaging and project
 * settings, and both are handed to the child at construction. As an all-active conductor, it
 * activates the child together with itself. While it is active it listens for imaging-settings
 * refreshes, so that the enabled state of the reset command follows whether the settings still
 * differ from their defaults.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Core.Modularity;
using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Windows.Components.Imaging.ViewModels;
using Alrinor.Sprout.Windows.Components.Tools;
using Alrinor.Sprout.Windows.Components.Backstage.Properties;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.ViewModels
{
    /// <summary>
    /// Contains the MVS processing parameters of the active project.
    /// </summary>
    public sealed class MvsParameterViewModel : Conductor<Screen>.Collection.AllActive
    {
		readonly ActiveProjectSettingMediator<ImagingSettings> imagingSettingsMediator;
        readonly ActiveProjectSettingMediator<ProjectSettings> projectSettingsMediator;
		readonly MvsProcessingSettingsParameterViewModel mvsProcessingSettingsParameterViewModel;

		/// <summary>
		/// Initializes a new instance of the <see cref="MvsParameterViewModel"/> class.
		/// </summary>
		public MvsParameterViewModel()
        {
            this.imagingSettingsMediator = ActiveProjectSettingMediator.Create(p => p.ImagingSettings);
            this.projectSettingsMediator = new ActiveProjectSettingMediator<ProjectSettings>(p => p.ProjectSettings);
			ServiceProvider.Current.GetExport<IEventAggregator>().Value.Subscribe(this);
			this.mvsProcessingSettingsParameterViewModel = new MvsProcessingSettingsParameterViewModel(
				this.imagingSettingsMediator, this.projectSettingsMediator, true, true);
			this.Items.Add(this.MvsProcessingSettingsParameterViewModel);
			this.DisplayName = Properties.Resources.InfoAndSettings_MvsProcessing;
            this.DisplayImageKey = "IDB_MVSPROCESSING";
        }
		#region Properties

		/// <summary>
		/// Gets a value indicating whether set default values property.
		/// </summary>
		public bool CanSetDefaultValues
		{
			// Caliburn pairs this guard with SetDefaultValues by name. It is false when there is
			// no settings object (null) or when the settings already equal their defaults, so the
			// command is disabled in both cases.
			get
			{
				var settings = this.imagingSettingsMediator.Settings;
				return settings != null && !settings.EqualsDefault;
			}
		}

		/// <summary>
		/// Gets the control.
		/// </summary>
		public MvsProcessingSettingsParameterViewModel MvsProcessingSettingsParameterViewModel
		{
			get
			{
				return this.mvsProcessingSettingsParameterViewModel;
			}
		}

		#endregion

		#region Method
		/// <summary>
		/// This method sets the imaging settings to their default values.
		/// </summary>
		public void SetDefaultValues()
        {
            var settings = this.imagingSettingsMediator.Settings;
            if (settings != null)
            {
                // Writes the default values into the existing settings object. With no settings
                // object nothing changes here, but the child is still reset below.
                settings.Update(this.imagingSettingsMediator.DefaultSettings);
            }

            this.MvsProcessingSettingsParameterViewModel.Reset();
            // Refresh raises a change notification for every property, which re-evaluates
            // CanSetDefaultValues after the update.
            this.Refresh();
        }
        #endregion

		#region Init
		protected override void OnActivate()
        {
			base.OnActivate();
			if (this.imagingSettingsMediator != null)
            {
                // Paired with the unsubscribe in OnDeactivate, so the handler is attached only
                // while this screen is active. The Refresh below updates bindings that may have
                // gone stale while the screen was inactive.
                this.imagingSettingsMediator.Refreshed.Subscribe(this.OnImagingSettingsRefreshed);
			}

			this.Refresh();
		}

		protected override void OnDeactivate(bool close)
		{
			base.OnDeactivate(close);
			var imagingSettingsContainer = this.imagingSettingsMediator;
			if (imagingSettingsContainer != null)
			{
				imagingSettingsContainer.Refreshed.Unsubscribe(this.OnImagingSettingsRefreshed);
			}
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			this.Refresh();
		}
        #endregion
        #region UI events / commands

        private void OnImagingSettingsRefreshed(object arg1, ISettingsRefreshedEventArgs<ImagingSettings> arg2)
        {
            this.NotifyOfPropertyChange(() => this.CanSetDefaultValues);
        }
		#endregion
	}
}

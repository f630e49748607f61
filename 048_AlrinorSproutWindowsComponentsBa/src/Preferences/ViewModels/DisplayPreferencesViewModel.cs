using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Backstage.Misc.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.Properties;
using Alrinor.Sprout.Workspace;
using SharpDX.Toolkit.Graphics;
using static Caliburn.Micro.Screen;

namespace Alrinor.Sprout.Windows.Components.Backstage.Preferences.ViewModels
{
    public sealed class DisplayPreferencesViewModel : SettingGroupBase,
                                                      IWeakEventListener<ISettingsChangedEventArgs<UserSettings>>
    {
        #region Fields

        private readonly Lazy<List<string>> graphicsAdapters;
        private readonly ISettingGovernor<UserSettings> settingsGovernor;

        private bool restartRequired;
        private UserSettings userSettings;

        #endregion Fields

        #region Constructors

        public DisplayPreferencesViewModel()
        {
            // Built once, on the first read of GraphicsAdapters. Adapters with an empty
            // description are dropped, and so are Hyper-V adapters from vendor 0x1414. Distinct
            // removes repeated names, so several cards sharing one description show up as one
            // entry.
            graphicsAdapters =
                new Lazy<List<string>>(() => GraphicsAdapter.Adapters.Where(a => !string.IsNullOrEmpty(a.Description.Description) &&
                                                                                 !(a.Description.Description.Contains("Hyper-V", StringComparison.CurrentCultureIgnoreCase) &&
                                                                                   a.Description.VendorId == 0x1414))
                                                            .Select(a => a.Description.Description).Distinct().ToList());
            settingsGovernor = SettingGovernor.Get<UserSettings>();
            // This view model edits its own writable copy. Each setter changes that copy and then
            // hands the whole object to Update, so every change is saved as soon as it is made.
            userSettings = settingsGovernor.GetWritableSettings();
            DisplayImageKey = "DisplayPreferencesImageKey";
            DisplayName = Resources.DisplayPreferencesViewModel_GroupHeader;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the background color used for Point Cloud render.
        /// </summary>
        /// <value>
        /// The color of the background.
        /// </value>
        public Color BackgroundColor
        {
            get => userSettings.BackgroundColor;
            set
            {
                if(Equals(userSettings.BackgroundColor, value))
                {
                    return;
                }

                userSettings.BackgroundColor = value;
                settingsGovernor.Update(userSettings);
            }
        }

        /// <summary>
        /// Determines whether default values can be set for the current settings.
        /// </summary>
        /// <value>
        /// <c>true</c> if default values are different to the current settings, <c>false</c> otherwise.
        /// </value>
        public bool CanSetDefaultValues =>
            userSettings.BackgroundColor != UserSettings.Default.BackgroundColor ||
            userSettings.ShowCrosshair != UserSettings.Default.ShowCrosshair;

        /// <summary>
        /// Gets the list of available graphics adapters.
        /// </summary>
        public List<string> GraphicsAdapters => graphicsAdapters.Value;

        /// <summary>
        /// Gets or sets a value indicating whether restart is required.
        /// </summary>
        /// <value>
        ///   <c>true</c> if restart is required; otherwise, <c>false</c>.
        /// </value>
        public bool RestartRequired
        {
            get => restartRequired;
            set
            {
                if(object.Equals(restartRequired, value))
                {
                    return;
                }

                restartRequired = value;
                NotifyOfPropertyChange(nameof(RestartRequired));
            }
        }

        /// <summary>
        /// Gets or sets the selected graphics adapter.
        /// </summary>
        /// <value>
        /// The selected graphics adapter.
        /// </value>
        public string SelectedGraphicsAdapter
        {
            // When no adapter is stored, or the stored name is not in the filtered list, this
            // reports the adapter the running device uses. So the picker always shows a value from
            // the list, or the live adapter.
            get =>
                string.IsNullOrEmpty(userSettings.GraphicsAdapter)
                    ? XnaGraphicsDeviceService.Instance.GraphicsDevice.Adapter.Description.Description
                    : (GraphicsAdapters.Contains(userSettings.GraphicsAdapter)
                           ? userSettings.GraphicsAdapter
                           : XnaGraphicsDeviceService.Instance.GraphicsDevice.Adapter.Description.Description);
            set
            {
                // This compares ordinally and is case-sensitive. A null stored value and a
                // non-null choice count as different.
                if(string.Equals(userSettings.GraphicsAdapter, value))
                {
                    return;
                }

                userSettings.GraphicsAdapter = value;
                // Changing the adapter only takes effect after a restart, so the flag is raised
                // before saving. It is never cleared on this page, even if the user picks the
                // first adapter again.
                RestartRequired = true;
                settingsGovernor.Update(userSettings);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show crosshair].
        /// </summary>
        /// <value>
        /// <c>true</c> if [show crosshair]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowCrosshair
        {
            get => userSettings.ShowCrosshair;
            set
            {
                if(userSettings.ShowCrosshair == value)
                {
                    return;
                }

                userSettings.ShowCrosshair = value;
                settingsGovernor.Update(userSettings);
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Sets the default values.
        /// </summary>
        public void SetDefaultValues()
        {
            userSettings.BackgroundColor = UserSettings.Default.BackgroundColor;
            userSettings.ShowCrosshair = UserSettings.Default.ShowCrosshair;
            settingsGovernor.Update(userSettings);
            // Refresh re-raises every property, CanSetDefaultValues included, so the view picks up
            // the reset values.
            Refresh();
        }

        /// <summary>
        /// Handles events of type <see cref="ISettingsChangedEventArgs{T}"/>.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="message">The message of type <see cref="ISettingsChangedEventArgs{UserSettings}"/>.</param>
        void IWeakEventListener<ISettingsChangedEventArgs<UserSettings>>.Listen(object sender,
                                                                                ISettingsChangedEventArgs<UserSettings> message)
        {
            // The incoming settings are cloned so that later edits here do not change the object
            // the sender holds. The local copy is replaced wholesale, including by changes this
            // page saved itself.
            userSettings = message.NewSettings.Clone();
            Refresh();
        }

        protected override void OnActivate()
        {
            base.OnActivate();
            // The page subscribes only while active, so a deactivated page does not reload
            // settings. Unsubscribing before the base call stops events from arriving while the
            // page is being torn down.
            settingsGovernor.EventAggregator.Subscribe(this);
            userSettings = settingsGovernor.GetWritableSettings();
            Refresh();
        }

        protected override void OnDeactivate(bool close)
        {
            settingsGovernor.EventAggregator.Unsubscribe(this);
            base.OnDeactivate(close);
        }

        #endregion Methods
    }
}

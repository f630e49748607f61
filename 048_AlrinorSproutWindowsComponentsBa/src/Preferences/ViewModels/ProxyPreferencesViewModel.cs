using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Windows.Components.Backstage.Misc.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.Properties;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Backstage.Preferences.ViewModels
{
  /// <summary>
  /// Presents a <see cref="PasswordBox" /> to enter and save the <see cref="INetworkCredentialInfo.Password" />.
  /// </summary>
  public sealed class ProxyPreferencesViewModel : SettingGroupBase
  {
    private readonly ISettingGovernor<UserSettings> settingsGovernor;
    private readonly Timer timer;
    private bool restartRequired;
    private int selectedUsageIndex;
    private UserSettings userSettings;

    ///<summary>
    ///  Initializes a new instance of the <see cref="ProxyPreferencesViewModel" /> class.
    ///</summary>
    public ProxyPreferencesViewModel()
    {
      this.DisplayImageKey = "Preferences";
      this.DisplayName = Resources.ProxyPreferencesViewModel_GroupHeader;

      this.settingsGovernor = SettingGovernor.Get<UserSettings>();
      this.userSettings = this.settingsGovernor.GetWritableSettings();

      // The box starts from the saved password, or stays empty when no credentials are stored.
      // This runs before the handler is attached, so loading it does not start the save timer.
      this.PasswordBox.Password = this.userSettings.ProxySettings.ProxyCredentials?.GetNetworkCredential().Password;
      this.PasswordBox.PasswordChanged += this.OnPasswordChanged;

      this.UsageOptions = new List<string>
                          {
                            Resources.ProxyPreferencesViewModel_DontUseProxy,
                            Resources.ProxyPreferencesViewModel_UseSystemProxy,
                            Resources.ProxyPreferencesViewModel_UseProxy
                          };

      this.SetSelectedUsageOption();

      // The timer is created stopped (a -1 ms due time and period mean never fire) and only starts
      // once the password changes.
      this.timer = new Timer(state => this.PasswordBox.Dispatcher.Invoke(() => this.UpdatePassword()), null, TimeSpan.FromMilliseconds(-1), TimeSpan.FromMilliseconds(-1));
    }

    /// <summary>
    ///  Gets a value indicating whether the resource can execute <see cref="SetDefaultValues"/>.
    /// </summary>
    public bool CanSetDefaultValues
    {
      get
      {
        // Reset is offered only while the proxy settings differ from the defaults. UpdateSettings
        // calls Refresh after each save, so this is re-read.
        return !this.userSettings.ProxySettings.Equals(UserSettings.Default.ProxySettings);
      }
    }

    /// <summary>
    ///  Gets the <see cref="PasswordBox"/>.
    /// </summary>
    public PasswordBox PasswordBox { get; } = new PasswordBox();

    /// <summary>
    ///  Gets or sets the proxy host name.
    /// </summary>
    public string ProxyHostName
    {
      get => this.userSettings.ProxySettings.ProxyHostName;
      set
      {
        if (Equals(this.userSettings.ProxySettings.ProxyHostName, value))
        {
          return;
        }

        this.userSettings.ProxySettings.ProxyHostName = value;
        this.NotifyOfPropertyChange("ProxyHostName");
        this.UpdateSettings();
      }
    }

    /// <summary>
    /// Gets or sets the proxy port.
    /// </summary>
    public int ProxyPort
    {
      get => this.userSettings.ProxySettings.ProxyPort; 
      set
      {
        if (Equals(this.userSettings.ProxySettings.ProxyPort, value))
        {
          return;
        }

        this.userSettings.ProxySettings.ProxyPort = value;
        this.NotifyOfPropertyChange("ProxyPort");
        this.UpdateSettings();
      }
    }

    /// <summary>
    /// Gets or sets the proxy user name.
    /// </summary>
    public string ProxyUserName
    {
      // The getter reads ProxyCredentials with a null check, like the constructor's password read.
      get => this.userSettings.ProxySettings.ProxyCredentials?.User;
      set
      {
        if (Equals(this.userSettings.ProxySettings.ProxyCredentials.User, value))
        {
          return;
        }

        this.userSettings.ProxySettings.ProxyCredentials.User = value;
        this.NotifyOfPropertyChange("ProxyPort");
        this.UpdateSettings();
      }
    }

    /// <summary>
    /// Gets an indicating whether the application has to be restarted e.g. in order to apply the culture settings.
    /// </summary>
    public bool RestartRequired
    {
      get => this.restartRequired;
      set
      {
        if (Equals(this.restartRequired, value))
        {
          return;
        }

        this.restartRequired = value;
        this.NotifyOfPropertyChange("RestartRequired");
      }
    }

    /// <summary>
    /// Gets or sets the selected index of the usage options.
    /// </summary>
    public int SelectedUsageIndex
    {
      get => this.selectedUsageIndex; 
      set
      {
        if (Equals(this.selectedUsageIndex, value))
        {
          return;
        }

        this.selectedUsageIndex = value;
        // The index is stored first because UpdateUsageSettings reads the field rather than the
        // value.
        this.UpdateUsageSettings();
        this.NotifyOfPropertyChange("SelectedUsageIndex");
      }
    }

    /// <summary>
    /// Gets or sets the usage options.
    /// </summary>
    public IEnumerable<string> UsageOptions { get; }

    /// <summary>
    /// Gets or sets <see langword="true" /> if a proxy server should be used.
    /// </summary>
    public bool UseProxy
    {
      get => this.userSettings.ProxySettings.UseProxy;
      set
      {
        if (Equals(this.userSettings.ProxySettings.UseProxy, value))
        {
          return;
        }

        this.userSettings.ProxySettings.UseProxy = value;
        this.NotifyOfPropertyChange("UseProxy");
        this.UpdateSettings();
      }
    }

    /// <inheritdoc />
    public void SetDefaultValues()
    {
      // After Update, the writable copy is fetched again so that later edits work on fresh
      // settings instead of the shared default instance.
      this.userSettings.ProxySettings = UserSettings.Default.ProxySettings;
      this.settingsGovernor.Update(this.userSettings);
      this.userSettings = this.settingsGovernor.GetWritableSettings();
      this.SetSelectedUsageOption();
      this.Refresh();
    }

    /// <summary>
    /// Each keystroke pushes the due time 0.5 s further out, so the password is written once, half
    /// a second after typing stops. The callback runs on a thread-pool thread, not the UI thread.
    /// </summary>
    private void OnPasswordChanged(object sender, RoutedEventArgs e)
    {
      // Reset timer
      this.timer.Change(TimeSpan.FromSeconds(0.5), TimeSpan.FromMilliseconds(-1));
    }

    /// <summary>
    /// This sets the field and not the property, so loading the index does not write the settings
    /// back. UseProxy wins over UseSystemProxy when both are set.
    /// </summary>
    private void SetSelectedUsageOption()
    {
      if (this.userSettings.ProxySettings.UseProxy)
      {
        this.selectedUsageIndex = 2; // Using a proxy
      }
      else
      {
        this.selectedUsageIndex = this.userSettings.ProxySettings.UseSystemProxy ? 1 : 0; // Use default system proxy OR do not use proxy
      }
    }

    private void UpdatePassword()
    {
      this.userSettings.ProxySettings.ProxyCredentials.SetPassword(this.PasswordBox.SecurePassword);
      this.UpdateSettings();
    }

    private void UpdateSettings()
    {
      this.settingsGovernor.Update(this.userSettings);
      this.Refresh();
    }

    /// <summary>
    /// Keeps the combo index and the two flags in step. 0 means no proxy, 1 means the system proxy
    /// and 2 means a custom proxy, matching the order of UsageOptions. Any other index leaves the
    /// flags unchanged but still saves.
    /// </summary>
    private void UpdateUsageSettings()
    {
      switch (this.selectedUsageIndex)
      {
        case 0:
          // This goes through the property, so when the value changes it already saves once. The
          // save below is still needed for the UseSystemProxy change.
          this.UseProxy = false;
          this.userSettings.ProxySettings.UseSystemProxy = false;
          break;
        case 1:
          this.UseProxy = false;
          this.userSettings.ProxySettings.UseSystemProxy = true;
          break;
        case 2:
          this.UseProxy = true;
          this.userSettings.ProxySettings.UseSystemProxy = false;
          break;
      }

      this.UpdateSettings();
    }
  }
}

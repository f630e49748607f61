/*
 * Edits one geospatial map service entry and connects to it. The constructor copies a stored
 * settings record into backing fields without raising notifications. It loads the user name and
 * the decrypted password only when credentials are remembered. Setters raise change notifications
 * for each property and for the derived flags that read it, so bound controls stay in step.
 * Validation of Name and ServiceUri runs through a ValidationContext with this instance as the
 * rule provider, and errors are reported only while IsValidating is on. Connect runs the derived
 * ConnectOverride, times it for telemetry and returns HasValidConnection. UpdateSettings writes
 * the fields back and merges the entry into the governor's writable settings, keyed by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Security;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Telemetry;
using Alrinor.Sprout.Windows.Components.Geospatial.Properties;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Geospatial.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Geospatial.Properties.Resources;
    /// <summary>
    /// Derived classes supply the service-specific parts: connection checks, the kind strings, the
    /// image key, cloning and the actual connect logic.
    /// </summary>
    public abstract class MapServiceViewModel : PropertyChangedBase, IDataValidator,
        INotifyDataErrorInfoEx, INotifyDataErrorInfo, IValidationAggregator, IValidationRuleProvider
    {
        private bool canEdit = true;
        private bool connectOnStartUp;

        private string copyright;

#pragma warning disable SA1201 // Elements must appear in the correct order
        /// <summary>
        /// Starts as a no-op delegate, so Invoke in NotifyOfErrorChange and the loop in
        /// IsValidating never hit null. The no-op stays in the chain even after every subscriber is
        /// removed through ErrorsChanged.
        /// </summary>
        private EventHandler<DataErrorsChangedEventArgs> dataErrorsChanged =
#pragma warning restore SA1201 // Elements must appear in the correct order
            (sender, args) => { };

        private string description;
        /// <summary>
        /// Names of layers kept disabled for this service; loaded by the constructor and copied
        /// back into the settings by UpdateSettings.
        /// </summary>
        private HashSet<string> disabledLayers = new HashSet<string>();
        private readonly string serviceUriToolTip;

        private bool hasValidConnection;
        private bool invertAxisOrientation;
        private bool isValidating;
        private string layerName;
        private string name;
        private SecureString password;
        private bool rememberCredentials;
        private string serviceUri;
        /// <summary>
        /// The name this entry was stored under when loaded or last saved. It differs from name
        /// after a rename until UpdateSettings uses it to find and drop the old entry.
        /// </summary>
        private string settingsKey;
        private string styleName;

        private string title;

        private string userName;
        private readonly ValidationContext validationContext = new ValidationContext();

        /// <summary>
        /// With both arguments null, only the validation rule registration happens;
        /// GeospatialServiceSettings and SettingGovernor stay null, so UpdateSettings returns early
        /// and IsNameUnique reports true.
        /// </summary>
        protected MapServiceViewModel()
            : this(null, null)
        {
        }

        protected MapServiceViewModel(
            IGeospatialServiceSettings geospatialServiceSettings,
            ISettingGovernor<ServiceSettings> settingGovernor)
        {
            // Registered before the null check, so instances built without settings still validate
            // Name and ServiceUri through GetValidationRules.
            this.ValidationContext.TryAddValidationRule(this);
            this.SettingGovernor = settingGovernor;

            if (geospatialServiceSettings == null)
            {
                return;
            }

            // The object kept here is the one UpdateSettings later writes to; the fields below are
            // read from the argument itself.
            this.GeospatialServiceSettings = geospatialServiceSettings.CloneIfReadOnly();

            // Fields are assigned directly rather than through the setters, so construction raises
            // no property or error notifications.
            this.name = geospatialServiceSettings.Name;
            this.settingsKey = geospatialServiceSettings.Name;
            this.serviceUri = geospatialServiceSettings.Url;
            this.layerName = geospatialServiceSettings.LayerName;
            this.styleName = geospatialServiceSettings.StyleName;
            this.rememberCredentials = geospatialServiceSettings.RememberCredentials;
            this.connectOnStartUp = geospatialServiceSettings.ConnectOnStartup;
            this.copyright = geospatialServiceSettings.Copyright;
            this.DisabledLayers.AddRange(geospatialServiceSettings.DisabledLayers);
            this.invertAxisOrientation = geospatialServiceSettings.InvertAxisOrientation;

            // Without remembered credentials, userName and password stay null, so HasPassword is
            // false and CanEditRememberCredentials is false.
            if (!this.rememberCredentials)
            {
                return;
            }

            this.userName = geospatialServiceSettings.Username;
            this.password = ServiceServer.DecryptPassword(geospatialServiceSettings.EncryptedPassword);
        }

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            add => this.dataErrorsChanged += value;
            remove => this.dataErrorsChanged -= value;
        }

        public bool CanEdit
        {
            get => this.canEdit;
            set
            {
                if (Equals(this.canEdit, value))
                {
                    return;
                }

                this.canEdit = value;
                this.NotifyOfPropertyChange(nameof(this.CanEdit));
            }
        }

        public abstract bool CanConnect { get; }

        /// <summary>
        /// || binds tighter than ?:, so the test is "user name or password entered". Example:
        /// userName "a", RememberCredentials false gives false; with nothing entered, the result is
        /// CanEdit &amp;&amp; HasValidConnection. With only a password and an empty user name,
        /// CanEditRememberCredentials is false, so this is false as well.
        /// </summary>
        public bool CanEditConnectOnStartUp
            => !string.IsNullOrEmpty(this.userName) || this.password?.Length > 0
                ? this.CanEditRememberCredentials && this.RememberCredentials
                : this.CanEdit && this.HasValidConnection;

        /// <summary>
        /// A non-empty user name is required, since remembering credentials without one has nothing
        /// to store.
        /// </summary>
        public bool CanEditRememberCredentials => this.CanEdit &&
                                                  this.HasValidConnection &&
                                                  !string.IsNullOrEmpty(this.userName);

        public bool ConnectOnStartUp
        {
            get => this.connectOnStartUp;
            set
            {
                if (Equals(this.connectOnStartUp, value))
                {
                    return;
                }

                this.connectOnStartUp = value;
                this.NotifyOfPropertyChange(nameof(this.ConnectOnStartUp));
            }
        }

        public abstract string ImageKey { get; }

        public string Copyright
        {
            get => this.copyright;
            set
            {
                if (!Equals(this.copyright, value))
                {
                    this.copyright = value;
                    this.NotifyOfPropertyChange(nameof(this.Copyright));
                }
            }
        }

        public string Description
        {
            get => this.description;
            set
            {
                if (!Equals(this.description, value))
                {
                    this.description = value;
                    this.NotifyOfPropertyChange(nameof(this.Description));
                }
            }
        }

        public HashSet<string> DisabledLayers
        {
            get => this.disabledLayers;
            set => this.disabledLayers = value;
        }

        /// <summary>
        /// While not validating this is always false, whatever the rules would report.
        /// </summary>
        public bool HasErrors => this.isValidating && this.ValidationContext.HasValidationErrors(this);

        /// <summary>
        /// A null Password makes the lifted comparison null &gt; 0, which is false.
        /// </summary>
        public bool HasPassword => this.Password?.Length > 0;

        /// <summary>
        /// The two dependent flags read HasValidConnection, so they are re-announced whenever it
        /// changes.
        /// </summary>
        public bool HasValidConnection
        {
            get => this.hasValidConnection;
            set
            {
                if (Equals(this.hasValidConnection, value))
                {
                    return;
                }

                this.hasValidConnection = value;
                this.NotifyOfPropertyChange(nameof(this.HasValidConnection));
                this.NotifyOfPropertyChange(nameof(this.CanEditRememberCredentials));
                this.NotifyOfPropertyChange(nameof(this.CanEditConnectOnStartUp));
            }
        }

        public bool InvertAxisOrientation
        {
            get => this.invertAxisOrientation;
            set
            {
                if (this.invertAxisOrientation == value)
                {
                    return;
                }

                this.invertAxisOrientation = value;
                this.NotifyOfPropertyChange(nameof(this.InvertAxisOrientation));
            }
        }

        /// <summary>
        /// Only derived classes set the layer; the constructor seeds it from settings.
        /// </summary>
        public string LayerName
        {
            get => this.layerName;
            protected set
            {
                if (Equals(this.layerName, value))
                {
                    return;
                }

                this.layerName = value;
                this.NotifyOfPropertyChange(nameof(this.LayerName));
            }
        }

        public string Name
        {
            get => this.name;
            set
            {
                if (Equals(this.name, value))
                {
                    return;
                }

                this.name = value;
                // Raises ErrorsChanged too, so bound controls re-query the name rule, which covers
                // both emptiness and uniqueness.
                this.NotifyOfPropertyAndErrorChange(nameof(this.Name));
            }
        }

        public SecureString Password
        {
            get => this.password;
            set
            {
                // SecureString does not override Equals, so this is a reference comparison; a new
                // instance with the same characters still notifies.
                if (Equals(this.password, value))
                {
                    return;
                }

                this.password = value;
                this.NotifyOfPropertyChange(nameof(this.Password));
                // HasPassword and both edit flags read password, so each is re-announced here.
                this.NotifyOfPropertyChange(nameof(this.HasPassword));
                this.NotifyOfPropertyChange(nameof(this.CanEditRememberCredentials));
                this.NotifyOfPropertyChange(nameof(this.CanEditConnectOnStartUp));
            }
        }

        public bool RememberCredentials
        {
            get => this.rememberCredentials;
            set
            {
                if (Equals(this.rememberCredentials, value))
                {
                    return;
                }

                this.rememberCredentials = value;
                this.NotifyOfPropertyChange(nameof(this.RememberCredentials));
                // Only CanEditConnectOnStartUp reads RememberCredentials, so it is the only
                // dependent flag raised.
                this.NotifyOfPropertyChange(nameof(this.CanEditConnectOnStartUp));
            }
        }

        public virtual string ServiceUri
        {
            get => this.serviceUri;
            set
            {
                // Trimming before the comparison makes " x " and "x" equal, so surrounding
                // whitespace alone raises no notification; null stays null.
                value = value?.Trim();
                if (!Equals(this.serviceUri, value))
                {
                    this.serviceUri = value;
                    this.NotifyOfPropertyAndErrorChange(nameof(this.ServiceUri));
                }
            }
        }

        public virtual string ServiceUriToolTip => this.serviceUriToolTip;

        public abstract string ServiceKind { get; }

        public abstract string ServiceKindName { get; }

        public string StyleName
        {
            get => this.styleName;
            protected set
            {
                if (Equals(this.styleName, value))
                {
                    return;
                }

                this.styleName = value;
                this.NotifyOfPropertyChange(nameof(this.StyleName));
            }
        }

        public string Title
        {
            get => this.title;
            protected set
            {
                if (Equals(this.title, value))
                {
                    return;
                }

                this.title = value;
                this.NotifyOfPropertyChange(nameof(this.Title));
            }
        }

        public string UserName
        {
            get => this.userName;
            set
            {
                if (Equals(this.userName, value))
                {
                    return;
                }

                this.userName = value;
                // The user name feeds both edit flags, so they are refreshed along with the error
                // state for UserName.
                this.NotifyOfErrorChange(nameof(this.UserName));
                this.NotifyOfPropertyChange(nameof(this.CanEditRememberCredentials));
                this.NotifyOfPropertyChange(nameof(this.CanEditConnectOnStartUp));
            }
        }

        public ValidationContext ValidationContext => this.validationContext;

        /// <summary>
        /// Switching validation on or off raises ErrorsChanged for every validated property,
        /// because GetErrors and HasErrors switch between real errors and none.
        /// </summary>
        bool IDataValidator.IsValidating
        {
            get => this.isValidating;
            set
            {
                if (this.isValidating == value)
                {
                    return;
                }

                this.isValidating = value;

                foreach (var propertyName in this.ValidationContext.GetValidatedProperties(this))
                {
                    this.dataErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
                }
            }
        }

        protected IGeospatialServiceSettings GeospatialServiceSettings { get; }

        protected ISettingGovernor<ServiceSettings> SettingGovernor { get; }

        /// <summary>
        /// Empty hook for derived classes; Deactivate below is its counterpart.
        /// </summary>
        public virtual void Activate()
        {
        }

        public bool Connect(bool updateSettings = true)
        {
            var stopwatch = Stopwatch.StartNew();

            // The result and the telemetry Result below both come from HasValidConnection as it
            // stands after ConnectOverride returns.
            this.ConnectOverride(updateSettings);

            stopwatch.Stop();

            // Sends the service kind, the name and the elapsed milliseconds whether the connection
            // succeeded or failed.
            TelemetryClient.Instance.TrackFeature("Connect to " + this.ServiceKind, "Connect To Service",
                new Dictionary<string, string>
                {
                    { "Result", this.HasValidConnection ? "Success" : "Failed" }, { "ServiceType", this.ServiceKind },
                    { "ServiceName", this.Name }
                },
                new Dictionary<string, double>
                {
                    { "ElapsedTimeInMilliseconds", stopwatch.ElapsedMilliseconds }
                });

            return this.HasValidConnection;
        }

        public virtual void Deactivate()
        {
        }

        public abstract MapServiceViewModel Clone();

        public void NotifyOfErrorChange(string propertyName)
        {
            this.dataErrorsChanged.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns an empty sequence while not validating, matching HasErrors.
        /// </summary>
        System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName) =>
            this.isValidating ? this.ValidationContext.GetValidationErrors(this, propertyName) : Enumerable.Empty<string>();

        /// <summary>
        /// Used for properties whose value and validation state change together, such as Name and
        /// ServiceUri.
        /// </summary>
        protected internal void NotifyOfPropertyAndErrorChange(string property)
        {
            this.NotifyOfPropertyChange(property);
            this.NotifyOfErrorChange(property);
        }

        protected internal void UpdateSettings()
        {
            // Returns without writing unless connected, backed by a governor and a settings
            // object, named, addressed and free of validation errors.
            if (!this.HasValidConnection || this.SettingGovernor == null || this.GeospatialServiceSettings == null ||
                string.IsNullOrEmpty(this.name) || string.IsNullOrEmpty(this.serviceUri) ||
                this.ValidationContext.HasAnyErrors)
            {
                // insufficient information to update settings
                return;
            }

            this.GeospatialServiceSettings.Name = this.name;
            this.GeospatialServiceSettings.Url = this.serviceUri;
            this.GeospatialServiceSettings.ServiceKind = this.ServiceKind;
            this.GeospatialServiceSettings.LayerName = this.LayerName;
            this.GeospatialServiceSettings.StyleName = this.StyleName;
            this.GeospatialServiceSettings.RememberCredentials = this.rememberCredentials;
            // When credentials are not remembered, the username and password already stored are
            // cleared.
            if (this.rememberCredentials)
            {
                this.GeospatialServiceSettings.Username = this.userName;
                // The password is stored only in its encrypted form.
                this.GeospatialServiceSettings.EncryptedPassword = ServiceServer.EncryptPassword(this.password);
            }
            else
            {
                this.GeospatialServiceSettings.Username = null;
                this.GeospatialServiceSettings.EncryptedPassword = null;
            }

            this.GeospatialServiceSettings.ConnectOnStartup = this.connectOnStartUp;
            this.GeospatialServiceSettings.Copyright = this.copyright;
            // Clearing first makes the stored list an exact copy of DisabledLayers rather than a
            // union with old entries.
            this.GeospatialServiceSettings.DisabledLayers.Clear();
            this.GeospatialServiceSettings.DisabledLayers.AddRange(this.DisabledLayers);
            this.GeospatialServiceSettings.InvertAxisOrientation = this.invertAxisOrientation;

            // Get all current GeospatialServices
            var currentSettings = this.SettingGovernor.GetWritableSettings();
            // Treats a store with no service list yet as empty, so the first saved service creates
            // the list.
            var serviceSettings = currentSettings.GeospatialServices ?? new List<IGeospatialServiceSettings>();
            // ToDictionary throws an ArgumentException if two stored entries share the same name
            // under the default, case-sensitive comparer.
            var settingsDictionary = serviceSettings.ToDictionary(s => s.Name);

            // if service settings exist and are active, remember its state.
            if (!string.IsNullOrEmpty(this.settingsKey) && settingsDictionary.TryGetValue(this.settingsKey, out var settings))
            {
                // IsActive is not edited here, so the stored entry's value is carried over rather
                // than overwritten.
                this.GeospatialServiceSettings.IsActive = settings.IsActive;

                // Clean up entry with old name if entry was renamed
                if (!string.Equals(this.settingsKey, this.name))
                {
                    // Example: loaded as "A" and renamed to "B": entry "A" is found, its IsActive
                    // is copied, "A" is removed, and "B" is added below.
                    settingsDictionary.Remove(this.settingsKey);
                }
            }

            // After this, the next save looks up the entry under its current name.
            this.settingsKey = this.Name;

            // Add or Update GeospatialService
            settingsDictionary.AddOrUpdate(this.name, this.GeospatialServiceSettings);

            // The stored list is rebuilt from the dictionary, so it holds each name once.
            currentSettings.GeospatialServices = settingsDictionary.Values.ToList();

            // Hands the merged settings back to the governor; nothing is stored before this call.
            this.SettingGovernor.Update(currentSettings);
        }

        /// <summary>
        /// Derived classes can override this to add rules for their own fields; the base supplies
        /// the name and URI rules.
        /// </summary>
        public virtual IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            yield return ValidationRuleContainer.Simple<string>(this, () => this.Name, this.ValidateName);

            yield return ValidationRuleContainer.Simple<string>(this, () => this.ServiceUri, this.ValidateServiceUri);
        }

        /// <summary>
        /// The check is skipped (true) without a governor, without settings or without a stored
        /// list. Keeping the loaded name, compared ignoring case, also counts as unique. Otherwise
        /// any stored entry with the same name fails: editing a new entry named "base" while "Base"
        /// is stored returns false.
        /// </summary>
        protected bool IsNameUnique()
        {
            if (this.SettingGovernor == null || this.GeospatialServiceSettings == null)
            {
                return true;
            }

            var geospatialServiceSettings = this.SettingGovernor.Current.GeospatialServices;
            if (geospatialServiceSettings == null)
            {
                return true;
            }

            // GeospatialServiceSettings.Name is rewritten by UpdateSettings, so after a save the
            // saved name counts as this entry's own.
            if (StringComparer.InvariantCultureIgnoreCase.Equals(this.GeospatialServiceSettings.Name, this.Name))
            {
                return true;
            }

            return !geospatialServiceSettings.Any(l =>
                StringComparer.InvariantCultureIgnoreCase.Equals(l.Name, this.Name));
        }

        protected virtual string ValidateName()
        {
            // One message covers both an empty and a duplicate name; an empty string means no
            // error.
            if (string.IsNullOrEmpty(this.Name) || !this.IsNameUnique())
            {
                return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
            }

            return string.Empty;
        }

        protected virtual string ValidateServiceUri()
        {
            // Requires an absolute URI, so a bare host name without a scheme is rejected.
            if (string.IsNullOrEmpty(this.ServiceUri) ||
                !Uri.IsWellFormedUriString(this.ServiceUri, UriKind.Absolute))
            {
                return Resources.ToolTip_Invalid_Uri;
            }

            return string.Empty;
        }

        /// <summary>
        /// Implementations are expected to establish the connection, set HasValidConnection and,
        /// when updateSettings is true, may save through UpdateSettings.
        /// </summary>
        protected abstract void ConnectOverride(bool updateSettings);
    }
}

#region Using Directives

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using NLog;

using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Utility;

#endregion

namespace Alrinor.Sprout.Configuration
{
    /// <summary>
    /// The setting manager.
    /// </summary>
    public sealed class SettingManager
    {
        #region Private Fields

        /// <summary>The setting change notifier.</summary>
        private static readonly SettingsEventAggregator eventAggregator = new SettingsEventAggregator();

        /// <summary>The single instance.</summary>
        private static readonly SettingManager instance = new SettingManager();

        /// <summary>The logger.</summary>
        private readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>The setting rules.</summary>
        private SettingRules rules;

        #endregion

        #region Constructors

        /// <summary>
        /// Private so that the static Instance is the only SettingManager; all callers share its
        /// rules.
        /// </summary>
        private SettingManager()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the setting change notifier.
        /// </summary>
        public static SettingsEventAggregator EventAggregator { get { return SettingManager.eventAggregator; } }

        /// <summary>
        /// Gets an instance of <see cref="SettingManager"/>.
        /// </summary>
        public static SettingManager Instance { get { return SettingManager.instance; } }

        /// <summary>
        /// Created lazily on first access and never reset to null, so callers always receive a
        /// rules object.
        /// </summary>
        public SettingRules Rules { get { if(rules == null) { rules = new SettingRules(); } return this.rules; } }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets all the <see cref="IBrandingSetting"/> regardless of type/string.
        /// </summary>
        /// <returns>A collection of <see cref="SettingMetadata"/>.</returns>
        public static IEnumerable<ISettingMetadata> GetAllBrandingSettingDeclarations()
        {
            // Yields one setting metadata per branding, so duplicate settings across brandings are
            // not removed.
            return from q in BrandingManager.Instance.GetAllBrandings() select q.Setting;
        }

        /// <summary>
        /// Gets all the <see cref="ISetting"/> regardless of type/string.
        /// </summary>
        /// <returns>A collection of <see cref="Setting"/>.</returns>
        public static IEnumerable<ISetting> GetAllSetting()
        {
            // Declarations exclude System-kind settings, so the values returned here cover only
            // the remaining kinds.
            return SettingController.Current.GetSettings(SettingManager.GetAllSettingDeclarations());
        }

        /// <summary>
        /// Gets all the <see cref="ISetting"/> regardless of type/string.
        /// </summary>
        /// <returns>A collection of <see cref="SettingMetadata"/>.</returns>
        public static IEnumerable<ISettingMetadata> GetAllSettingDeclarations()
        {
            IServiceLocator mefController = ServiceProvider.Current;

            // System-kind settings are filtered out because they are served through
            // SproutConfigurationProvider, not read as declarations here.
            return mefController.GetExports<ISetting, ISettingStorageMetadata>().Select(i => new SettingMetadata(i.Metadata)).Where(i => i.SettingKind != SettingKind.System);
        }       

        /// <summary>
        /// Returns a new instance of the requested setting
        /// in a read-write state.
        /// </summary>
        /// <typeparam name="T">The setting to instantiate.</typeparam>
        /// <returns>A setting.</returns>
        public T GetNewReadWriteSetting<T>()
            where T : ISetting
        {
            IServiceLocator mefController = ServiceProvider.Current;

            // A fresh exported instance is returned without reading stored values, so it starts
            // with its class defaults.
            T output = mefController.GetExport<T>().Value;

            this.Rules.ApplyRules(output);

            return output;
        }

        /// <summary>
        /// Returns an instance of the requested setting.
        /// </summary>
        /// <typeparam name="T">The setting to fetch.</typeparam>
        /// <returns>A setting.</returns>
        public T GetSetting<T>()
            where T : IReadOnlySetting
        {
            IServiceLocator mefController = ServiceProvider.Current;

            T mefValue = mefController.GetExport<T>().Value;

            // The exported instance only gives the controller a template; the stored values come
            // from GetSetting.
            T output = SettingController.Current.GetSetting(mefValue);

            // Rules are applied after loading, so they act on the stored values rather than the
            // defaults.
            this.Rules.ApplyRules(output);

            return output;
        }

        /// <summary>
        /// Gets a given <see cref="ISetting"/>'s value. If the value is not present or existing then the provided
        /// default value will be written and then returned.
        /// </summary>
        /// <param name="group">The group of the <see cref="ISetting"/>.</param>
        /// <param name="settingName">The name of the <see cref="ISetting"/>.</param>
        /// <returns>The value for the given <see cref="ISetting"/> otherwise, default(object).</returns>
        public object GetSettingValue(string group, string settingName)
        {
            if (String.IsNullOrWhiteSpace(@group))
                throw new ArgumentException("Group is null, empty or consists of only whitespace.", "group");

            if (String.IsNullOrWhiteSpace(settingName))
                throw new ArgumentException("Setting name is null, empty or consists of only whitespace.", "settingName");

            // make a query to acquire our existing value
            object value;

            // On a miss, the class default is persisted and returned, so later reads find a stored
            // value.
            if (!this.TryGetSettingValue(group, settingName, out value))
            {
                // hmm, we don't exist at this point
                // we'll be setting the written value and returning it

                var settings = from s in AppDomainUtility.GetAllTypesFromAllLoadedAssemblies()
                               where s.GetCustomAttributes(typeof(SettingClassAttribute), true).Length == 1
                               from p in s.GetProperties()
                               from ca in p.GetCustomAttributes(typeof(SettingKindAttribute), true)
                               where (ca as SettingKindAttribute).SettingKind == SettingKind.Runtime
                               let iface = s.GetInterfaces().Where(i => typeof(ISetting).IsAssignableFrom(i)).Except(s.GetInterfaces().SelectMany(i => i.GetInterfaces())).FirstOrDefault()
                               let inst = s.GetConstructor(Type.EmptyTypes).Invoke(null) as ISetting
                               select new 
                                      { 
                                          // Group is matched against the assembly-qualified type
                                          // name, so callers must pass that full name, not a short
                                          // one.
                                          SettingClassTypeName = s.AssemblyQualifiedName,
                                          SettingPropertyName = p.Name,
                                          DefaultValue = p.GetValue(inst, null),
                                          SkipErrorLogging = iface != null && (SettingManager.EventAggregator.SkipPropertyMissing(iface.Name) || 
                                                              SettingManager.EventAggregator.SkipPropertyMissing(iface.Name + "." + p.Name))
                                      };

                // SingleOrDefault throws if two matching properties share a class name and
                // property name. Each candidate class is instantiated, so it needs a public
                // parameterless constructor.
                var setting = settings.SingleOrDefault(s => s.SettingClassTypeName == group && s.SettingPropertyName == settingName);

                // No matching Runtime property means there is no default to write, so nothing is
                // stored.
                if (setting != null)
                {
                    this.WriteSettingValue(setting.SettingClassTypeName, setting.SettingPropertyName, setting.DefaultValue);
                    return setting.DefaultValue;
                }
                else
                {
                    return default(object);
                }
            }

            return value;
        }

        /// <summary>Saves the setting.</summary>
        /// <param name="setting">The setting.</param>
        public void SaveSetting(ISetting setting)
        {
            SettingController.Current.StoreSetting(setting);
        }

        /// <summary>
        /// Attempts to fetch the value for this <see cref="ISetting"/>.
        /// </summary>
        /// <param name="group">The group of the <see cref="ISetting"/></param>
        /// <param name="settingName">The name of the <see cref="ISetting"/></param>
        /// <param name="settingValue">If the method returns true, then this value will hold the non-null, non-empty string of the <see cref="ISetting"/>'s
        /// value otherwise, null.</param>
        /// <returns>True if a value could be found, false otherwise.</returns>
        public bool TryGetSettingValue(string group, string settingName, out object settingValue)
        {
            // The checks are repeated here because this method is public and can be called on its
            // own.
            if (String.IsNullOrWhiteSpace(group))
                throw new ArgumentException("Group is null, empty or consists of only whitespace.", "group");

            if (String.IsNullOrWhiteSpace(settingName))
                throw new ArgumentException("Setting name is null, empty or consists of only whitespace.", "settingName");

            ISetting selectedSetting = null;

            // Without a storage provider there is nothing to query, so the method falls through
            // and returns false.
            if (SettingController.Current.SettingControllerSettingProvider != null)
            {
                List<ISettingValuePair> settingValues;

                try
                {
                    settingValues = SettingController.Current.SettingControllerSettingProvider.GetSettingsOrNull(
                        new List<ISettingStorageMetadata>() 
                        {
                            new SettingStorageMetadata(group, settingName)
                        }, 
                        false).ToList();
                }
                catch (System.Configuration.ConfigurationErrorsException)
                {
                    // when Setting.Value = null and our deserializer is XmlSerializer then exception
                    // When the 'Default' For a setting in app.config is 'null', we'll initialise the same way OOTB .NET does
                    settingValues = new List<ISettingValuePair>()
                    {
                        new SettingValuePair(new SettingMetadata(group, settingName), null)
                    };
                }

                // Only Runtime settings may be read by name; any other kind makes this throw
                // rather than return false.
                if (settingValues[0].Setting.SettingKind != SettingKind.Runtime)
                {
                    throw new ArgumentException("The requested setting is not a runtime setting.");
                }

                // Every exported declaration is passed in so the controller can match the single
                // stored value to its setting class.
                selectedSetting = SettingController.Current.ProcessSettings(
                    ServiceProvider.Current.GetExports<ISetting, ISettingStorageMetadata>().Select(i => new SettingValuePair(new SettingMetadata(i.Metadata), null)), 
                    settingValues, 
                    false).FirstOrDefault();
            }

            if (selectedSetting != null)
            {
                // The value is read by reflection using settingName as the property name, so the
                // group's class must expose a property with exactly that name.
                settingValue = selectedSetting.GetType().GetProperty(settingName).GetValue(selectedSetting, null);

                return true;
            }

            settingValue = null;

            return false;
        }

        /// <summary>
        /// Writes the specified <paramref name="value"/> for the <see cref="ISetting"/>.
        /// </summary>
        /// <param name="group">The group of the <see cref="ISetting"/>.</param>
        /// <param name="settingName">The name of the <see cref="ISetting"/>.</param>
        /// <param name="value">The value to write.</param>
        public void WriteSettingValue(string group, string settingName, object value)
        {
            if (String.IsNullOrWhiteSpace(@group))
                throw new ArgumentException("Group is null, empty or consists of only whitespace.", "group");

            if (String.IsNullOrWhiteSpace(settingName))
                throw new ArgumentException("Setting name is null, empty or consists of only whitespace.", "settingName");

            if (SettingController.Current.SettingControllerSettingProvider != null)
            {
                // Writes go through the provider with all declarations as context. When no
                // provider is set, the write is silently dropped.
                SettingController.Current.SettingControllerSettingProvider.SetSettings(
                    ServiceProvider.Current.GetExports<ISetting, ISettingStorageMetadata>().Select(i => new SettingValuePair(new SettingMetadata(i.Metadata), null)).ToList(), 
                    new List<ISettingValuePair>() 
                    { 
                        new SettingValuePair(new SettingMetadata(new SettingStorageMetadata(group, settingName))
                        {
                            Value = value
                        }, null)
                    },
                    false);
            }
        }

        #endregion

        #region Friend Methods

        /// <summary>
        /// Clears the rules.
        /// </summary>
        internal void ClearRules()
        {
            // The Rules getter never returns null, so this check always passes.
            if(this.Rules != null) { this.Rules.ClearRules(); }
        }

        /// <summary>
        /// Returns the raw stored string without deserialising it. Returns true whenever a provider
        /// exists, even if the stored value is null.
        /// </summary>
        internal bool TryGetSerializedSettingValue(string group, string settingName, out string settingValue)
        {
            if (String.IsNullOrWhiteSpace(@group))
                throw new ArgumentException("Group is null, empty or consists of only whitespace.", "group");

            if (String.IsNullOrWhiteSpace(settingName))
                throw new ArgumentException("Setting name is null, empty or consists of only whitespace.", "settingName");

            if (SettingController.Current.SettingControllerSettingProvider != null)
            {
                List<ISettingValuePair> settingValues;

                try
                {
                    settingValues = SettingController.Current.SettingControllerSettingProvider.GetSettingsOrNull(
                        new List<ISettingStorageMetadata>() 
                        {
                            new SettingStorageMetadata(group, settingName)
                        }, 
                        false).ToList();
                }
                catch (System.Configuration.ConfigurationErrorsException)
                {
                    // when Setting.Value = null and our deserializer is XmlSerializer then exception
                    // When the 'Default' For a setting in app.config is 'null', we'll initialise the same way OOTB .NET does
                    settingValues = new List<ISettingValuePair>()
                    {
                        new SettingValuePair(new SettingMetadata(group, settingName), null)
                    };
                }

                // On the fallback path, the entry was built with a null value, so this yields null
                // alongside a true result.
                settingValue = settingValues[0].Value;
                return true;
            }

            settingValue = null;
            return false;
        }

        /// <summary>
        /// Stored under "Rollback" so the previous values remain reachable through the settings
        /// context.
        /// </summary>
        internal void WriteSettingValues(SettingsContext context, string group, Dictionary<string, object> values)
        {
            if (String.IsNullOrWhiteSpace(@group))
                throw new ArgumentException("Group is null, empty or consists of only whitespace.", "group");

            if (SettingController.Current.SettingControllerSettingProvider != null && values != null)
            {
                // The dictionary is copied so later changes by the caller do not alter the
                // rollback snapshot.
                Dictionary<string, object> valuesCopy = new Dictionary<string, object>(values);
                context["Rollback"] = valuesCopy;

                var types = AppDomainUtility.GetAllTypesFromAllLoadedAssemblies().Where(i => typeof(ISetting).IsAssignableFrom(i) && i.AssemblyQualifiedName == group);
                
                if (types == null || types.FirstOrDefault() == null)
                    return;

                // Only the first entry of values is stored; the rest are ignored. An empty
                // dictionary makes First() throw.
                SettingMetadata settingMetadata = new SettingMetadata(@group, values.Keys.First()) { Value = values.Values.First() };
                
                ISetting setting;
                if (typeof(ISetting).IsAssignableFrom(types.First()))
                {
                    setting =
                        ((ISetting)System.Activator.CreateInstance(types.First()));
                    setting.Metadata = settingMetadata;

                    SettingController.Current.StoreSetting(setting);
                    // Last chance config refresh
                    ConfigurationManager.RefreshSection(types.First().Name);
                }
            }
        }

        #endregion

    }
}

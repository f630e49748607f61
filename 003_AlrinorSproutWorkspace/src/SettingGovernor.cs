using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace.Properties;
using Alrinor.Sprout.Workspace.Session;
using JetBrains.Annotations;

namespace Alrinor.Sprout.Workspace
{
  /// <summary>
  /// Defines the setting governor class interface
  /// </summary>
  public class SettingGovernor
  {
    /// <summary>
    /// Setting governor args
    /// </summary>
    internal sealed class ResetEventArgs : EventArgs
    {
    }

        #region Public methods

    public const string PropertyKey = "PersistenceSettings";
    #endregion

    #region Class members

    /// <summary>
    /// Maps each settings type to the id of the catalog that stores it. Register only adds, so an
    /// entry already here, including the built-in ones, is never replaced.
    /// </summary>
    private static readonly ConcurrentDictionary<Type, string> GlobalCatalogIds;
    /// <summary>
    /// Compiled accessors for each type's static Default property, built once per type by
    /// GetDefault.
    /// </summary>
    private static readonly ConcurrentDictionary<Type, Func<object, object>> SettingDefaults;
    /// <summary>
    /// Compiled getters that read a type's governor from a session catalog, built once per type by
    /// Get.
    /// </summary>
    private static readonly ConcurrentDictionary<Type, Func<object, object>> SettingGovernorGetters;
    /// <summary>
    /// One governor per settings type, bound to the catalog of the session that was active on the
    /// first Create call for that type.
    /// </summary>
    private static readonly ConcurrentDictionary<Type, SettingGovernor> SettingGovernors;
    #endregion

    #region Implementation of ISettingGovernor

    /// <summary>
    /// Initializes a new instance of the <see cref="SettingGovernor"/> class.
    /// </summary>
    public SettingGovernor()
    {
    }

    /// <summary>
    /// Built-in types and their catalogs. Other types must call Register before Create or Get can
    /// resolve a catalog for them.
    /// </summary>
    static SettingGovernor()
    {
      GlobalCatalogIds = new ConcurrentDictionary<Type, string>(
        new Dictionary<Type, string>
        {
          { typeof( AppearanceSettings ), "GlobalCatalog" },
          { typeof( LocalizationSettings ), "GlobalCatalog" },
          { typeof( ApplicationSettings ), "GlobalCatalog" },
          { typeof(EnvironmentSettings), "GlobalCatalog" },
          { typeof(GeoPackageFileTemplate), "TemplateCatalog" },
          { typeof(UnitTemplate), "WorkspaceCatalog" }
        });
      SettingDefaults = new ConcurrentDictionary<Type, Func<object, object>>();
      SettingGovernorGetters = new ConcurrentDictionary<Type, Func<object, object>>();
      SettingGovernors = new ConcurrentDictionary<Type, SettingGovernor>();
    }

    /// <summary>
    /// Retrieves a clone of the current setting, or of the default setting if none is set.
    /// </summary>
    /// <returns> The cloned setting. </returns>
    [NotNull]
    public static T Clone<T>() where T : PersistenceSettings, new()
    {
      // A type with no current value falls back to its static Default, so the result is never null
      // unless Default itself returns null.
      var setting = Get<T>().Current;
      setting = setting ?? GetDefault<T>();

      return CloneFactoryExtensions.Clone(setting);
    }

    /// <summary> Copies settings from one global catalog to another using
    /// the given <see cref="ISettingGovernor{T}"/>. </summary>
    /// <typeparam name="T"> . </typeparam>
    /// <param name="sourceGlobalCatalogId"> Identifier for the source global catalog. </param>
    /// <param name="settingGovernor"> The setting governor. </param>
    /// <param name="deleteSource"> True to delete source. </param>
    /// <returns> True if the settings are copied, false if not. </returns>
    public static bool CopyFrom<T>(string sourceGlobalCatalogId, ISettingGovernor<T> settingGovernor, bool deleteSource)
      where T : PersistenceSettings, new()
    {
      if (string.IsNullOrEmpty(sourceGlobalCatalogId))
      {
        throw new ArgumentNullException(nameof(sourceGlobalCatalogId));
      }

      if (settingGovernor == null)
      {
        throw new ArgumentNullException(nameof(settingGovernor));
      }

      string globalCatalogId;
      if (!GlobalCatalogIds.TryGetValue(typeof(T), out globalCatalogId) || string.IsNullOrEmpty(globalCatalogId))
      {
        throw new InvalidOperationException(
          string.Format(CultureInfo.InvariantCulture, "The expected global catalog id is missing for {0}.", typeof(T).Name));
      }

      // A source catalog equal to the target (after ClientCatalog mapping) needs no copy, and the
      // method returns true without touching either catalog.
      if (!GlobalCatalogIdEquals(sourceGlobalCatalogId, globalCatalogId))
      {
        //Load from source catalog.
        var sourceCatalog = SessionManager.Instance.ActiveSession[sourceGlobalCatalogId].Catalog;
        GenericSettings genericSettings;
        // Deleting the source needs a read-write unit, so the source record is removed inside it
        // before its contents are checked. If the payload is then missing or not a byte array, the
        // method returns false after the record is already gone.
        using (var sourceUnit = deleteSource ? sourceCatalog.BeginReadWrite() : sourceCatalog.BeginRead())
        {
          // A fresh instance is created only to read the type's SettingsKey, which names the
          // stored record.
          genericSettings = sourceUnit.Get<GenericSettings, string>(((T) Activator.CreateInstance(typeof(T))).SettingsKey);
          if (genericSettings == null)
          {
            return false;
          }

          if (deleteSource)
          {
            sourceUnit.Remove(genericSettings);
          }
        }

        object value;
        if (!genericSettings.Properties.TryGetValue(PropertyKey, out value))
        {
          return false;
        }

        var sourceSettingData = value as byte[];
        if (sourceSettingData == null)
        {
          return false;
        }

        // The copy is deserialized and made read-only before it is written to the catalog
        // registered for T.
        var sourceSettings = BinaryConverter.FromByteArray<T>(sourceSettingData).AsReadOnly<T>();
        using (var unit = SessionManager.Instance.ActiveSession[globalCatalogId].Catalog.BeginReadWrite())
        {
          ((SettingGovernor<T>)settingGovernor).Create(unit, sourceSettings);
        }
      }

      return true;
    }

    /// <summary> Creates the setting governor for the catalog registered for a settings type. </summary>
    /// <returns> The setting governor instance. </returns>
    [NotNull]
    public static ISettingGovernor<T> Create<T>() where T : PersistenceSettings, new()
    {
      // GetOrAdd caches the governor for good, so later calls return the same instance even if the
      // active session has changed. The factory runs only on the first call per type and is where
      // a missing session or missing catalog id throws.
      return (ISettingGovernor<T>)SettingGovernors.GetOrAdd(
        typeof(T),
        t =>
        {
          var session = SessionManager.Instance.ActiveSession;
          if (session == null)
          {
            throw new ActiveSessionRequiredException();
          }

          string globalCatalogId;
          if (!GlobalCatalogIds.TryGetValue(t, out globalCatalogId) || string.IsNullOrEmpty(globalCatalogId))
          {
            throw new InvalidOperationException(
              string.Format(CultureInfo.InvariantCulture, "The expected global catalog id is missing for {0}.", t.Name));
          }

          return new SettingGovernor<T>(session[globalCatalogId].Catalog);
        });
    }

    /// <summary> Gets the current settings of a particular type. </summary>
    /// <returns> The current settings. </returns>
    [CanBeNull]
    public static T Current<T>() where T : PersistenceSettings, new()
    {
      var settingGovernor = Get<T>();
      return settingGovernor.Current;
    }

    /// <summary> Gets the setting governor of the active session for a settings type. </summary>
    /// <returns> The setting governor instance. </returns>
    [NotNull]
    public static ISettingGovernor<T> Get<T>() where T : PersistenceSettings, new()
    {
      // Reads the property type of the Session string indexer, then takes the public instance
      // property named exactly like T on that type. Its getter is compiled once per settings type,
      // and a type with no such property throws here on every call, because a failed factory
      // stores nothing.
      var getter = SettingGovernorGetters.GetOrAdd(
      typeof(T),
      t =>
      {
        var catalogType = typeof(Session.Session).GetProperty("Item", new[] { typeof(string) })?.PropertyType;
        var settingProperty = catalogType?.GetProperty(t.Name, BindingFlags.Public | BindingFlags.Instance);
        var settingGetter = DelegateFactory.CreateGetter(settingProperty);
        if (settingGetter == null)
        {
          throw new InvalidOperationException(
          string.Format(CultureInfo.InvariantCulture, "[SettingGovernor.Get] Type: {0} doesn't include a setting property", t.Name));
        }

        return settingGetter;
      });
      // The session is checked after the getter is resolved, so a missing setting property is
      // reported even without an active session.
      var session = SessionManager.Instance.ActiveSession;
      if (session == null)
      {
        throw new ActiveSessionRequiredException();
      }

      string globalCatalogId;
      if (!GlobalCatalogIds.TryGetValue(typeof(T), out globalCatalogId) || string.IsNullOrEmpty(globalCatalogId))
      {
        throw new InvalidOperationException(
          string.Format(CultureInfo.InvariantCulture, "The expected global catalog id is missing for {0}.", typeof(T).Name));
      }

      // The indexer result is passed to the cached getter, which returns this session's governor
      // for T.
      var catalog = session[globalCatalogId];
      return (ISettingGovernor<T>)getter(catalog);
    }

    /// <summary>
    /// Retrieves the setting governor and a clone of the current setting.
    /// </summary>
    /// <param name="settingClone">The current setting.</param>
    [NotNull]
    public static ISettingGovernor<T> Get<T>(out T settingClone)
      where T : PersistenceSettings, new()
    {
      var settingGovernor = Get<T>();
      var setting = settingGovernor.Current;
      setting = setting ?? GetDefault<T>();

      // The caller receives a clone, so changing it does not alter the governor's current value
      // until it is stored.
      settingClone = setting.Clone();

      return settingGovernor;
    }

    /// <summary> Tries to load settings for a catalog. </summary>
    /// <typeparam name="T"> Generic type parameter. </typeparam>
    /// <param name="persistenceCatalog"> The persistence catalog. </param>
    /// <returns> The persistence settings. </returns>
    [CanBeNull]
    public static T LoadPersistenceSettings<T>(IPersistenceCatalog persistenceCatalog)
        where T : PersistenceSettings, new()
    {
      if (persistenceCatalog == null)
      {
        throw new ArgumentNullException(nameof(persistenceCatalog));
      }

      var defaultSettings = new T();

      // A new T supplies both the record key and the value returned when nothing usable is stored.
      return LoadPersistenceSettings(persistenceCatalog, defaultSettings.SettingsKey, defaultSettings);
    }

    /// <summary> Tries to load settings for a catalog. </summary>
    /// <typeparam name="T"> Generic type parameter. </typeparam>
    /// <param name="unit"> The catalog operation unit. </param>
    /// <returns> The persistence settings. </returns>
    [CanBeNull]
    public static T LoadPersistenceSettings<T>(ICatalogOperationUnit unit) where T : PersistenceSettings, new()
    {
      if (unit == null)
      {
        throw new ArgumentNullException(nameof(unit));
      }

      var defaultSettings = new T();
      return LoadPersistenceSettings(unit, defaultSettings.SettingsKey, defaultSettings);
    }

    /// <summary> Registers a new settings type with its associated global catalog. </summary>
    /// <typeparam name="T"> . </typeparam>
    /// <param name="globalCatalogId"> The global catalog id. </param>
    public static void Register<T>(string globalCatalogId) where T : PersistenceSettings, new()
    {
      if (string.IsNullOrEmpty(globalCatalogId))
      {
        throw new ArgumentNullException(nameof(globalCatalogId));
      }

      // TryAdd ignores a type that is already registered, so the first catalog id given for a type
      // is kept.
      GlobalCatalogIds.TryAdd(typeof(T), globalCatalogId);
    }

    /// <summary> Tries to store a specific setting. </summary>
    /// <param name="persistenceCatalog"> The persistence catalog. </param>
    /// <param name="settings"> The settings. </param>
    /// <returns> The settings that have been stored. </returns>
    [NotNull]
    public static GenericSettings StorePersistenceSettings<T>(IPersistenceCatalog persistenceCatalog, T settings)
      where T : PersistenceSettings, new()
    {
      if (persistenceCatalog == null)
      {
        throw new ArgumentNullException(nameof(persistenceCatalog));
      }

      if (settings == null)
      {
        throw new ArgumentNullException(nameof(settings));
      }

      // The new instance is used only for its SettingsKey.
      var defaultSettings = new T();
      var unit = persistenceCatalog.BeginReadWrite();
      using (unit)
      {
        var genericSettings = unit.Get<GenericSettings, string>(defaultSettings.SettingsKey);
        if (genericSettings == null)
        {
          // With no existing record, a new one is created whose only property is the payload.
          genericSettings = new GenericSettings(defaultSettings.SettingsKey)
          {
            Properties = new Dictionary<string, object>()
          };

          // Settings are always written uncompressed under PropertyKey.
          genericSettings.Properties[PropertyKey] = BinaryConverter.ToByteArray(settings, PersistenceSerializerEncoding.None);
        }
        else
        {
          // An existing record is cloned before its payload is replaced, keeping its other
          // properties, and the clone is what gets put and returned.
          genericSettings = genericSettings.Clone();
          genericSettings.Properties[PropertyKey] = BinaryConverter.ToByteArray(settings, PersistenceSerializerEncoding.None);
        }

        unit.Put(genericSettings, true);
        return genericSettings;
      }
    }

    internal static void Create<T>(
      [NotNull] ISettingGovernor<T> settingGovernor, 
      [NotNull] ICatalogOperationUnit catalogOperationUnit,
      object newSettings) where T : PersistenceSettings, new()
    {
      if (settingGovernor == null)
      {
        throw new ArgumentNullException(nameof(settingGovernor));
      }

      if (catalogOperationUnit == null)
      {
        throw new ArgumentNullException(nameof(catalogOperationUnit));
      }

      var settingGovernorT = (SettingGovernor<T>)settingGovernor;
      settingGovernorT.Create(catalogOperationUnit, (T)newSettings);
    }

    /// <summary>
    /// A null catalog yields default(T), null, rather than the supplied defaults.
    /// </summary>
    protected static T LoadPersistenceSettings<T>(IPersistenceCatalog persistenceCatalog, string settingsKey, T defaultSettings)
           where T : PersistenceSettings, new()
    {
      if (persistenceCatalog == null)
      {
        return default(T);
      }

      var unit = persistenceCatalog.BeginRead();
      using (unit)
      {
        return LoadPersistenceSettings(unit, settingsKey, defaultSettings);
      }
    }

    protected static T LoadPersistenceSettings<T>(ICatalogOperationUnit unit, string settingsKey, T defaultSettings)
      where T : PersistenceSettings, new()
    {
      // Returns the supplied defaults when there is no unit, no record, or a payload that is not a
      // byte array. A record without PropertyKey also falls through to the defaults.
      var settings = defaultSettings;
      var genericSettings = unit?.Get<GenericSettings, string>(settingsKey);
      if (genericSettings == null)
      {
        return settings;
      }

      if (genericSettings.Properties.TryGetValue(PropertyKey, out var value))
      {
        if (!(value is byte[] settingData))
        {
          return settings;
        }

        settings = BinaryConverter.FromByteArray<T>(settingData).AsReadOnly<T>();
      }

      // Covers deserialization returning null, which is replaced by a fresh T instead of the
      // supplied defaults.
      return settings ?? new T();
    }

    /// <summary>
    /// Handle the cases where the catalog does not match the setting governor.
    /// 
    /// This means that the global catalog id is different.
    /// </summary>
    protected static void ThrowIfUnexpectedCatalog<T>([NotNull] IPersistenceCatalog persistenceCatalog)
       where T : PersistenceSettings
    {
      if (persistenceCatalog == null)
      {
        throw new ArgumentNullException(nameof(persistenceCatalog));
      }

      // Only global catalogs of a registered type are checked. Other catalogs, and types with no
      // catalog id, pass without error.
      if (persistenceCatalog is IGlobalCatalog catalog
        && GlobalCatalogIds.TryGetValue(typeof(T), out var globalCatalogId)
        && !GlobalCatalogIdEquals(globalCatalogId, catalog.Id))
      {
        throw new InvalidOperationException(
          string.Format(CultureInfo.InvariantCulture, "Catalog:{0} can't be assigned to type {1}.", catalog.Id, typeof(T).Name));
      }
    }

    #endregion

    #region Private methods

    private static T GetDefault<T>() where T : PersistenceSettings
    {
      var defaultGetter = SettingDefaults.GetOrAdd(
        typeof(T),
        t =>
        {
          // Settings types must expose a public static Default property. Without one, every
          // GetDefault call for that type throws, because a failed factory stores nothing.
          var defaultProperty = t.GetProperty("Default", BindingFlags.Public | BindingFlags.Static);
          if (defaultProperty == null)
          {
            throw new InvalidOperationException(
              string.Format(CultureInfo.InvariantCulture, "[SettingGovernor.GetSettingDefault] {0} doesn't include any default property",
                t.Name));
          }

          // The property is static, so the lambda's object parameter is ignored and null is passed
          // at the call.
          var genericMethod = Expression.Lambda<Func<object, object>>(
            Expression.Convert(Expression.Property(null, defaultProperty), typeof(object)),
            Expression.Parameter(typeof(object))).Compile();
          return genericMethod;
        });
      return (T)defaultGetter(null);
    }

    /// <summary>
    /// When user mode is forced, "ClientCatalog" on either side counts as "GlobalCatalog", so
    /// client and global catalogs match each other. The comparison is ordinal and case-sensitive,
    /// and a non-string argument makes the cast throw.
    /// </summary>
    private static bool GlobalCatalogIdEquals(object id1, object id2)
    {
      if (WorkspaceConfiguration.IsUserModeForced)
      {
        if (string.Equals(id1 as string, "ClientCatalog"))
        {
          id1 = "GlobalCatalog";
        }

        if (string.Equals(id2 as string, "ClientCatalog"))
        {
          id2 = "GlobalCatalog";
        }
      }

      return string.Equals((string)id1, (string)id2);
    }
    #endregion

  }
}

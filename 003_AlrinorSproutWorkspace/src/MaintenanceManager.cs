using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Workspace
{
    /// <summary>
    /// A class used for maintenance of project data.
    /// </summary>
    public sealed partial class MaintenanceManager
    {
        #region Constructors and Destructor
        /// <summary>
        /// Initializes a new instance of the <see cref="MaintenanceManager"/> class.
        /// </summary>
        /// <param name="catalogOperationUnitProvider">
        /// The catalog operation unit provider to load settings.
        /// </param>
        internal MaintenanceManager(ICatalogOperationUnitProvider catalogOperationUnitProvider)
        {
            if (catalogOperationUnitProvider == null)
            {
                throw new ArgumentNullException("catalogOperationUnitProvider");
            }
            this.catalogOperationUnitProvider = catalogOperationUnitProvider;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Loads settings from a unit.
        /// </summary>
        /// <param name="unit">
        /// The unit providing settings entity.
        /// </param>
        internal void Load(ICatalogOperationUnit unit)
        {
            if (unit == null)
            {
                throw new ArgumentNullException("unit");
            }
            // When the unit has no stored record, a fresh one with an empty property map is used,
            // so later reads find no keys and return default values instead of failing on a null
            // map.
            settings = unit.Get<GenericSettings, string>(SettingsName) ?? new GenericSettings(SettingsName) { Properties = new Dictionary<string, object>() };
        }

        /// <summary>
        /// Saves settings to a unit.
        /// </summary>
        /// <param name="unit">
        /// The unit providing settings entity.
        /// </param>
        internal void Save(ICatalogOperationUnit unit)
        {
            if (unit == null)
            {
                throw new ArgumentNullException("unit");
            }
            // Nothing is written unless a SetValue call actually changed a value, so loading and
            // reading alone never cause a write.
            if (settings != null && isDirty)
            {
                // The second argument is true only for a record that is no longer transient, which
                // separates updating a stored record from storing a new one.
                unit.Put(settings, !settings.IsTransient());
            }
        }
        #endregion

        #region Function
        /// <summary>
        /// Gets a value and convert it to the given type.
        /// </summary>
        /// <typeparam name="T"> The type of the value.
        /// </typeparam>
        /// <param name="key"> The key to the settings value.
        /// </param>
        /// <returns>
        /// The value or default
        /// </returns>
        private T GetValue<T>(string key)
        {
            object value;
            // A missing key gives default(T), so every flag reads false until it is set. A stored
            // value of another type makes the cast throw InvalidCastException.
            return !TryGetValue(key, out value) ? default(T) : (T)value;
        }

        /// <summary>
        /// Loads the project data.
        /// </summary>
        private void Load(ICatalogOperationUnitProvider operationUnitProvider)
        {
            if (operationUnitProvider == null)
            {
                throw new ArgumentNullException("operationUnitProvider");
            }
            // The read unit is disposed as soon as the record is loaded, so the record lives on in
            // memory while the unit does not.
            using (var unit = operationUnitProvider.BeginRead())
            {
                Load(unit);
            }
        }

        /// <summary>
        /// Saves the project data.
        /// </summary>
        private void Save(ICatalogOperationUnitProvider operationUnitProvider)
        {
            if (operationUnitProvider == null)
            {
                throw new ArgumentNullException("operationUnitProvider");
            }
            // A read-write unit is opened even when nothing is dirty. Save(unit) then returns
            // without writing.
            using (var unit = operationUnitProvider.BeginReadWrite())
            {
                Save(unit);
            }
        }

        /// <summary>
        /// Sets a value with the given key.
        /// </summary>
        /// <param name="key"> The key to the settings value.
        /// </param>
        /// <param name="value"> The settings value.
        /// </param>
        private void SetValue(string key, object value)
        {
            // The record is loaded on first access, so a property can be set before any explicit
            // Load call.
            if (settings == null)
            {
                Load();
            }
            // Setting a key to the value it already holds leaves isDirty unchanged, so no save
            // follows.
            if (settings.Properties.ContainsKey(key) && Equals(settings.Properties[key], value))
            {
                return;
            }
            settings.Properties.AddOrUpdate(key, value);
            // isDirty is only ever set to true here, and nothing shown clears it, so after one
            // change every later Save writes again.
            isDirty = true;
        }

        /// <summary>
        /// Tries to get the settings value for the given key.
        /// </summary>
        /// <param name="key"> The key to the settings value.
        /// </param>
        /// <param name="value"> The settings value.
        /// </param>
        /// <returns>
        /// True if the settings value found; otherwise, false.
        /// </returns>
        private bool TryGetValue(string key, out object value)
        {
            if (settings == null)
            {
                Load();
            }
            // Because Load replaces the record, calling Load after setting values throws away
            // unsaved changes.
            return settings.Properties.TryGetValue(key, out value);
        }
        #endregion

        #region Fields
        private readonly ICatalogOperationUnitProvider catalogOperationUnitProvider;
        private bool isDirty;
        private GenericSettings settings;
        #endregion
        #region Properties
        /// <summary>
        /// Gets or sets a value indicating whether the coordinate systems have been cleaned.
        /// </summary>
        public bool CoordinateSystemsCleaned
        {
            // Each flag is stored under a string key that matches its property name. Renaming a
            // key makes values saved under the old key unreachable, and they then read as false.
            get { return GetValue<bool>("CoordinateSystemsCleaned"); }
            set { SetValue("CoordinateSystemsCleaned", value); }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the data sources have been cleaned.
        /// </summary>
        public bool DataSourcesCleaned
        {
            get { return GetValue<bool>("DataSourcesCleaned"); }
            set { SetValue("DataSourcesCleaned", value); }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the ellipsoids have been cleaned.
        /// </summary>
        public bool EllipsoidsCleaned
        {
            get { return GetValue<bool>("EllipsoidsCleaned"); }
            set { SetValue("EllipsoidsCleaned", value); }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the ASCII templates have been cleaned.
        /// </summary>
        public bool AsciiTemplatesCleaned
        {
            get { return GetValue<bool>("AsciiTemplatesCleaned"); }
            set { SetValue("AsciiTemplatesCleaned", value); }
        }
        /// <summary>
        /// Gets a value indicating whether the data changed and needs to be saved with
        ///     flush.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return isDirty;
            }
        }
        /// <summary>
        /// Gets a value indicating whether the data loaded.
        /// </summary>
        public bool IsLoaded
        {
            get
            {
                return settings != null;
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Loads settings.
        /// </summary>
        public void Load()
        {
            // Uses a new read unit from the provider given to the constructor, separate from any
            // unit passed to Load(unit).
            Load(catalogOperationUnitProvider);
        }

        /// <summary>
        /// Saves the settings.
        /// </summary>
        public void Save()
        {
            Save(catalogOperationUnitProvider);
        }
        #endregion
    }
}

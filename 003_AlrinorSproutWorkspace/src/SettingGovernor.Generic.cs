using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Events;

namespace Alrinor.Sprout.Workspace
{
    /// <summary>
    /// Setting Governor that governs all settings for a certain PersistenceSettings type.
    /// Following functionalities are provided:
    /// 1) Provide the default settings
    /// 2) Allow notifications about any changes happened to the settings
    /// 3) Allow undo/redo of the settings changes
    /// 4) Always return a read-only settings when requested
    /// 5) Allow persisting settings to database
    /// 6) Be able to handle arbitrary settings class
    /// </summary>
    /// <typeparam name="T">The type of settings that is to be governed</typeparam>
    internal sealed class SettingGovernor<T> : SettingGovernor, IWeakEventListener<OperationSucceededEventArgs>, ISettingGovernor<T>
        where T : PersistenceSettings, new()
    {
        /// <summary>
        /// Shared by every governor of this T; returned as Current when nothing is stored, so
        /// IsDefault can compare by reference.
        /// </summary>
        private static readonly T DefaultSettings = new T().AsReadOnly<T>();
        private readonly IOperationFactory operationFactory;
        private readonly IPersistenceCatalog persistenceCatalog;
        private readonly WeakEventPublisher<SettingsChangedEventArgs<T>> settingsChanged;
        private readonly WeakEventPublisher<SettingsChangingEventArgs<T>> settingsChanging;
        /// <summary>
        /// Taken from the default instance in the constructor, so every load, save and undo/redo
        /// lookup uses the same key.
        /// </summary>
        private readonly string settingsKey; // Cache of settings key
        private readonly object syncRoot;
        private readonly WeakEventAggregator eventAggregator;

        private T current;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="persistenceCatalog"></param>
        /// <exception cref="ArgumentNullException"><paramref name="persistenceCatalog"/> is null.</exception>
        /// <exception cref="ArgumentException"><paramref name="persistenceCatalog"/> is wrong type.</exception>
        public SettingGovernor(IPersistenceCatalog persistenceCatalog)
            : this(persistenceCatalog, null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="persistenceCatalog"></param>
        /// <param name="eventAggregator"></param>
        /// <exception cref="ArgumentNullException"><paramref name="persistenceCatalog"/> is null.</exception>
        /// <exception cref="ArgumentException"><paramref name="persistenceCatalog"/> is wrong type.</exception>
        public SettingGovernor(IPersistenceCatalog persistenceCatalog, WeakEventAggregator eventAggregator)
        {
            // Created before the null check so the reset handler and Current always have a lock
            // object to use.
            this.syncRoot = new object();

            if (persistenceCatalog == null)
            {
                throw new ArgumentNullException(nameof(persistenceCatalog));
            }
            this.eventAggregator = eventAggregator;

            this.settingsKey = ((PersistenceSettings)DefaultSettings).SettingsKey; // Cache of settings key
            this.persistenceCatalog = persistenceCatalog;

            var ocFactoryProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IOperationFactoryProvider>().Value;
            this.operationFactory = ocFactoryProvider.CreateFactory();

            // Without an aggregator nothing is published and undo/redo is not observed, so Current
            // changes only through Update, Create or a reload.
            if (eventAggregator != null)
            {
                this.settingsChanging = new WeakEventPublisher<SettingsChangingEventArgs<T>>(EventAggregator);
                this.settingsChanged = new WeakEventPublisher<SettingsChangedEventArgs<T>>(EventAggregator);

                // Undo and redo of settings operations reach this governor only through this
                // subscription, handled in Listen.
                this.persistenceCatalog.History.OperationSucceeded.Subscribe(this);

                // A reset clears the cache under the lock; the next read of Current loads again
                // from the store.
                this.EventAggregator.Subscribe<SettingGovernor.ResetEventArgs>(
                        (s, e) =>
                        {
                            lock (syncRoot)
                            {
                                this.current = null;
                            }
                        });
            }
            // Runs last, so an unexpected catalog fails construction after the subscriptions above
            // are in place.
            ThrowIfUnexpectedCatalog<T>(this.persistenceCatalog);
        }

        public T Current
        {
            get
            {
                lock (syncRoot)
                {
                    // Loads lazily under the lock, so concurrent readers never trigger two loads.
                    var current = this.current;
                    if (current == null)
                    {
                        this.current = current = this.LoadSettings();
                    }
                    return current;
                }
            }
            // No lock here: callers inside Update hold syncRoot, but Listen and Create assign
            // without it.
            private set { this.current = value; }
        }

        public T Default
        {
            get { return DefaultSettings; }
        }

        public bool EqualsDefault
        {
            // Compares values through metadata, unlike IsDefault, which is true only for the
            // shared default instance.
            get { return this.Current.Metadata.AreInterfaceEqual(this.Current, this.Default); }
        }

        public WeakEventAggregator EventAggregator
        {
            get { return this.eventAggregator; }
        }

        public bool IsDefault
        {
            // True only while no stored value has been loaded or applied; equal values from the
            // store still give false.
            get { return ReferenceEquals(this.Current, Default); }
        }

        public T GetWritableSettings(T readonlySettings)
        {
            if (readonlySettings == null)
            {
                throw new ArgumentNullException(nameof(readonlySettings));
            }
            // Always clone during write settings
            return readonlySettings.Clone<T>();
        }

        public T GetWritableSettings()
        {
            return GetWritableSettings(this.Current);
        }

        /// <summary>
        /// Update setting API.
        /// </summary>
        /// <param name="newSettings"></param>
        /// <param name="linkedOperation"></param>
        /// <exception cref="ArgumentNullException"><paramref name="newSettings"/> is null.</exception>
        /// <remarks>
        /// When updating a setting, there are two occasions that you need to use a linkedOperation:
        /// 1) When you setting is associating with an entity/object that is also updated with setting update.
        /// 2) When you setting is updated together with other operation, may be in multiple entities.
        ///    For example, when more than one settings is changed in one transaction and saved.
        /// </remarks>
        public void Update(T newSettings, IOperation linkedOperation)
        {
            if (newSettings == null)
            {
                throw new ArgumentNullException(nameof(newSettings));
            }
            // Read before the lock and the equality check, so an unchanged value writes nothing to
            // history and raises no events.
            var oldSettings = this.Current;
            if (DomainObject.AreEqual(oldSettings, newSettings))
            {
                return;
            }
            lock (syncRoot)
            {
                // A read-only clone is cached, so later edits to the caller's object cannot change
                // Current.
                this.Current = newSettings.Clone<T>().AsReadOnly<T>();

                var key = this.settingsKey;

                using (var unit = this.persistenceCatalog.BeginReadWrite())
                {
                    IOperation operation;

                    var oldEntity = unit.Get<GenericSettings, string>(key);

                    // A missing entity means settings were never stored for this key, so a create
                    // operation is recorded instead of a modify.
                    if (oldEntity == null)
                    {
                        // Create operation
                        var newEntity = new GenericSettings(key)
                        {
                            Properties = new Dictionary<string, object>(),
                        };
                        newEntity.Properties[PropertyKey] = newSettings.ToByteArray<T>();

                        operation = this.operationFactory.NewCreateOperation(newEntity);
                    }
                    else
                    {
                        // Setting's value has been changed, so modify/update operation
                        var oldEntity2 = oldEntity.Clone<GenericSettings>();

                        // The stored value is newSettings serialized directly, not the read-only
                        // clone held in Current.
                        oldEntity.Properties[PropertyKey] = newSettings.ToByteArray<T>();

                        operation = this.operationFactory.NewModifyOperation(oldEntity2, oldEntity);
                    }
                    // Combining both into one operation makes undo and redo revert the settings
                    // and the linked change together.
                    if (linkedOperation != null)
                    {
                        var masterOperation = this.operationFactory.NewSingleOrCompositeOperation(operation, linkedOperation);
                        this.persistenceCatalog.History.Do(masterOperation);
                    }
                    else
                    {
                        this.persistenceCatalog.History.Do(operation);
                    }
                }
            }
            // Published outside the lock so listeners can read Current without contention; both
            // events carry the same old and new pair.
            this.PublishSettingsChange(oldSettings, this.Current);
        }

        public void Update(T newSettings)
        {
            this.Update(newSettings, null);
        }

        void IWeakEventListener<OperationSucceededEventArgs>.Listen(object sender, OperationSucceededEventArgs message)
        {
            if (message == null)
            {
                return;
            }
            GenericSettings settings;
            // Check redo or undo, only if it is called by redo or undo, we update settings
            object value;
            byte[] buffer;
            // Only undo and redo are handled; a normal Do comes from Update, which already set
            // Current and published.
            if (message.Mode != OperationMode.Redo &&
                message.Mode != OperationMode.Undo)
            {
                return;
            }

            settings = message.NewOrModifiedEntities.OfType<GenericSettings>()
                .FirstOrDefault(g => g.Name == this.settingsKey);

            // Undoing the initial create removes the entity, so settings fall back to the shared
            // default.
            if (settings == null)
            {
                settings = message.RemovedEntities.OfType<GenericSettings>()
                    .FirstOrDefault(g => g.Name == this.settingsKey);

                if (settings == null)
                { // if not setting, return.
                    return;
                }

                var oldSettings = this.Current;
                this.Current = this.Default;
                this.PublishSettingsChange(oldSettings, this.Current);
                return;
            }

            // A missing or non-byte-array value is ignored, and Current stays as it was.
            if (!settings.Properties.TryGetValue(PropertyKey, out value) || (buffer = value as byte[]) == null)
            {
                return;
            }

            var oldSetting = this.Current;
            // Deserialized from the entity the history operation carried, so Current follows the
            // undone or redone state.
            this.Current = buffer.FromByteArray<T>().AsReadOnly<T>();
            this.PublishSettingsChange(oldSetting, this.Current);
        }

        /// <summary>
        /// Create a settings.
        /// This is an internal method. It is used by Workspace to create a settings during a new project creation.
        /// </summary>
        internal void Create(ICatalogOperationUnit catalogOperationUnit, T newSettings)
        {
            if (catalogOperationUnit == null)
            {
                throw new ArgumentNullException(nameof(catalogOperationUnit));
            }
            if (newSettings == null)
            {
                throw new ArgumentNullException(nameof(newSettings));
            }
            var key = this.settingsKey;
            var settings = catalogOperationUnit.Get<GenericSettings, string>(key);
            var newCreated = false;
            // Whether the entity is new decides the second argument of Put below.
            if (settings == null)
            { // Settings do not exist, create new generic settings
                settings = new GenericSettings(key)
                {
                    Properties = new Dictionary<string, object>(),
                };
                settings.Properties[PropertyKey] = newSettings.ToByteArray<T>();
                newCreated = true;
            }
            else
            { // Modify current generic setting
                settings.Properties[PropertyKey] = newSettings.ToByteArray<T>();
            }
            // Written through the caller's unit: no history operation, so this cannot be undone,
            // and no change events are published.
            catalogOperationUnit.Put(settings, !newCreated);
            // The caller's instance is made read-only, not cloned.
            this.Current = newSettings.AsReadOnly<T>();
        }

        private T LoadSettings()
        {
            return LoadPersistenceSettings<T>(this.persistenceCatalog, this.settingsKey, this.Default);
        }

        /// <summary>
        /// Changing is always published before changed; each does nothing when no aggregator was
        /// given.
        /// </summary>
        private void PublishSettingsChange(T oldSettings, T newSettings)
        {
            this.settingsChanging?.Publish(this, new SettingsChangingEventArgs<T>(oldSettings, newSettings));
            this.settingsChanged?.Publish(this, new SettingsChangedEventArgs<T>(oldSettings, newSettings));
        }
    }
}

namespace Alrinor.Sprout.Workspace
{
    using System;

    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Events;

    /// <summary>
    /// Serves as a factory class for <see cref="ChildSettingGovernor{TSetting, TChildSettings}"/> instances.
    /// </summary>
    public static class ChildSettingGovernor
    {
        /// <summary>
        /// Creates a new <see cref="ChildSettingGovernor{TSetting, TChildSettings}"/> based upon the specified setting governor, child getter and child setter.
        /// <param name="settingGovernor">
        /// The parent setting governor.
        /// </param> 
        /// <param name="childGetter">
        /// A function that gives access to the child settings.
        /// </param> 
        /// <param name="childSetter">
        /// An action that provides access to child settings in order to set them.
        /// </param> 
        /// </summary>
        /// <returns>
        /// A <see cref="ChildSettingGovernor{TSetting, TChildSettings}"/>.
        /// </returns>
        public static ChildSettingGovernor<TSetting, TChildSettings> Create<TSetting, TChildSettings>(
            ISettingGovernor<TSetting> settingGovernor,
            Func<TSetting, TChildSettings> childGetter,
            Action<TSetting, TChildSettings> childSetter)
                where TSetting : PersistenceSettings, new()
                where TChildSettings : DomainObject, new()
        {
            if (settingGovernor == null)
            {
                throw new ArgumentNullException("settingGovernor");
            }

            if (childGetter == null)
            {
                throw new ArgumentNullException("childGetter");
            }

            if (childSetter == null)
            {
                throw new ArgumentNullException("childSetter");
            }

            return new ChildSettingGovernor<TSetting, TChildSettings>(settingGovernor, childGetter, childSetter);
        }
    }

    /// <summary>
    /// This class implements a setting governor that operates and works upon child settings of a parent setting governor.
    /// </summary>
    public class ChildSettingGovernor<TSetting, TChildSettings> : ISettingGovernor<TChildSettings>, IWeakEventListener<ISettingsChangedEventArgs<TSetting>>, IWeakEventListener<ISettingsChangingEventArgs<TSetting>>
        where TSetting : PersistenceSettings, new()
        where TChildSettings : DomainObject, new()
    {
        #region Fields

        private static readonly TChildSettings DefaultSettings;

        private readonly Func<TSetting, TChildSettings> settingGetter;
        private readonly ISettingGovernor<TSetting> settingGovernor;
        private readonly Action<TSetting, TChildSettings> settingSetter;

        private readonly WeakEventPublisher<SettingsChangingEventArgs<TChildSettings>> settingsChanging;
        private readonly WeakEventPublisher<SettingsChangedEventArgs<TChildSettings>> settingsChanged;
        private TChildSettings current;

        #endregion

        #region Construction and Destruction

        /// <summary>
        /// One read-only default instance is shared by every governor of the same closed generic
        /// type, so IsDefault compares by reference against it.
        /// </summary>
        static ChildSettingGovernor() => DefaultSettings = new TChildSettings().AsReadOnly<TChildSettings>();

        internal ChildSettingGovernor(
            ISettingGovernor<TSetting> settingGovernor,
            Func<TSetting, TChildSettings> childGetter,
            Action<TSetting, TChildSettings> childSetter)
        {
            this.settingGovernor = settingGovernor;
            this.settingGetter = childGetter;
            this.settingSetter = childSetter;

            // Without an event aggregator the governor neither listens to the parent nor
            // publishes; the publishers stay null and the null-conditional Publish calls below
            // skip silently.
            if (this.settingGovernor.EventAggregator != null)
            {
                this.settingGovernor.EventAggregator.Subscribe(this);
                this.settingsChanging = new WeakEventPublisher<SettingsChangingEventArgs<TChildSettings>>(this.settingGovernor.EventAggregator);
                this.settingsChanged = new WeakEventPublisher<SettingsChangedEventArgs<TChildSettings>>(this.settingGovernor.EventAggregator);
            }

            // Current is taken from the parent after subscribing, so a parent change raised from
            // here on is also picked up by the listeners.
            this.Current = this.settingGetter(this.settingGovernor.Current);
        }

        #endregion Construction and Destruction

        #region Properties and Indexers

        /// <summary>
        /// Gets a value indicating whether the current <see cref="ISettingGovernor{TSetting}.Current"/> setting is equals to the <see cref="ISettingGovernor{TSetting}.Default"/> setting.
        /// </summary>
        /// <value>
        /// <c>true</c> if the current setting equals the default setting; otherwise, <c>false</c>.
        /// </value>
        public bool EqualsDefault => this.Current.Metadata.AreInterfaceEqual(this.Current, this.Default);

        /// <summary>
        /// Gets a value indicating whether the current <see cref="ISettingGovernor{TSetting}.Current"/> setting is same <see cref="ISettingGovernor{TSetting}.Default"/> setting.
        /// </summary>
        /// <value>
        /// <c>true</c> if the current setting is the same instance as the default setting; otherwise, <c>false</c>.
        /// </value>
        public bool IsDefault => this.Current == this.Default;

        /// <summary>
        /// Gets the current child setting.
        /// </summary>
        public TChildSettings Current
        {
            get => this.current;
            private set => this.current = value;
        }

        public TChildSettings Default => DefaultSettings;

        public WeakEventAggregator EventAggregator => this.settingGovernor.EventAggregator;

        #endregion

        #region Methods

        /// <summary>
        /// Gets a writable copy of the given settings instance.
        /// </summary>
        /// <returns>A writable settings instance.</returns>
        public TChildSettings GetWritableSettings(TChildSettings readonlySettings)
        {
            if (readonlySettings == null)
            {
                throw new ArgumentNullException("readonlySettings");
            }

            return readonlySettings.Clone();
        }

        /// <summary>
        /// Gets a writable copy of the current settings instance.
        /// </summary>
        /// <returns>A writable settings instance.</returns>
        public TChildSettings GetWritableSettings()
        {
            return this.GetWritableSettings(this.Current);
        }

        /// <summary>
        /// Updates the settings provided with <paramref name="newSettings"/> and links them to the
        /// <param name="linkedOperation"/> operation.
        /// </summary>
        /// <param name="newSettings">The new settings that should be applied.</param>
        /// <param name="linkedOperation">The operation that the settings provided will be linked to.</param>
        public void Update(TChildSettings newSettings, global::Alrinor.Sprout.Operations.Contracts.IOperation linkedOperation)
        {
            if (newSettings == null)
            {
                throw new ArgumentNullException("newSettings");
            }

            // An equal value returns early, so the parent is neither cloned nor updated and no
            // change events follow.
            if (DomainObject.AreEqual(this.Current, newSettings))
            {
                return;
            }

            // The parent's writable copy is taken before Current is replaced, so the child is
            // written into a copy of the parent's present state.
            var parentWritableSettings = this.settingGovernor.GetWritableSettings();

            // The caller's instance is cloned and made read-only, so later edits to newSettings
            // cannot alter Current or the parent.
            this.Current = newSettings.Clone().AsReadOnly<TChildSettings>();

            // The child is written into the parent copy; only the parent Update below persists it
            // and raises the parent events, which this governor receives again through its
            // listeners.
            this.settingSetter(parentWritableSettings, this.Current);

            // When the parent publishes a change, the Listen methods see a child equal to the one
            // already stored and still replace Current with a new read-only clone.
            this.settingGovernor.Update(parentWritableSettings, linkedOperation);
        }

        public void Update(TChildSettings newSettings)
        {
            this.Update(newSettings, null);
        }

        void IWeakEventListener<ISettingsChangingEventArgs<TSetting>>.Listen(object sender, ISettingsChangingEventArgs<TSetting> message)
        {
            // The old and new children are both taken from the parent event, not from Current, so
            // the comparison reflects the parent change alone.
            var newChildSettings = this.settingGetter(message.NewSettings);
            var oldChildSettings = this.settingGetter(message.OldSettings);

            // A parent change that leaves this child equal is not passed on, so child listeners
            // only hear about changes to their own part.
            if (DomainObject.AreEqual(oldChildSettings, newChildSettings))
            {
                return;
            }

            // Current is replaced already on the changing event, before the parent has finished
            // changing.
            this.Current = newChildSettings.Clone().AsReadOnly<TChildSettings>();

            // The event carries the children as the getter returned them from the parent, not the
            // read-only clone stored in Current.
            this.settingsChanging?.Publish(this, new SettingsChangingEventArgs<TChildSettings>(oldChildSettings, newChildSettings));
        }

        void IWeakEventListener<ISettingsChangedEventArgs<TSetting>>.Listen(object sender, ISettingsChangedEventArgs<TSetting> message)
        {
            var newChildSettings = this.settingGetter(message.NewSettings);
            var oldChildSettings = this.settingGetter(message.OldSettings);

            if (DomainObject.AreEqual(oldChildSettings, newChildSettings))
            {
                return;
            }

            // This repeats the changing handler's step, so Current matches the parent's new
            // settings even if the changing event was not received.
            this.Current = newChildSettings.Clone().AsReadOnly<TChildSettings>();

            this.settingsChanged?.Publish(this, new SettingsChangedEventArgs<TChildSettings>(oldChildSettings, newChildSettings));
        }

        #endregion Methods
    }
}

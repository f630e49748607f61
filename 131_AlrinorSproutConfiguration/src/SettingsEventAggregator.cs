/*
 * Keeps one weak-event aggregator per settings type and routes each published event through
 * several of them. Publish reaches the aggregator for the settings object's exact runtime type,
 * then the aggregator for its direct base type when that base is generic, then the
 * ApplicationSettingsBase aggregator.
 */
namespace Alrinor.Sprout.Configuration
{
    using System;
    using System.Collections.Concurrent;
    using System.Configuration;
    using Alrinor.Sprout.Utility.Events;

    public sealed partial class SettingsEventAggregator
    {
        /// <summary>
        /// Concurrent, so several threads can publish or subscribe at once without the dictionary
        /// being corrupted.
        /// </summary>
        private readonly ConcurrentDictionary<Type, WeakEventAggregator> eventAggregators = new ConcurrentDictionary<Type, WeakEventAggregator>();

        public void Publish(object sender, SettingsEventArgs settingsEventArgs)
        {
            // A null Settings throws here before any listener is reached.
            Type type = settingsEventArgs.Settings.GetType();
            this.GetEventAggregator(type).Publish(sender, settingsEventArgs);
            // Only the direct base is checked: for MySettings deriving from Base<X>, Base<X>
            // listeners hear the event, but not those of Base<X>'s own ancestors.
            if (type.BaseType != null && type.BaseType.IsGenericType)
            {
                this.GetEventAggregator(type.BaseType).Publish(sender, settingsEventArgs);
            }

            if (type != typeof(ApplicationSettingsBase))
            {
                this.GetEventAggregator(typeof(ApplicationSettingsBase)).Publish(sender, settingsEventArgs);
            }
        }

        /// <summary>
        /// Subscribes under ApplicationSettingsBase, which Publish reaches for every settings
        /// type.
        /// </summary>
        public void Subscribe<TEvent>(IWeakEventListener<TEvent> listener)
        {
            this.Subscribe(typeof(ApplicationSettingsBase), listener);
        }

        /// <summary>
        /// A listener registered here hears only events whose runtime type or generic direct base
        /// equals settingType.
        /// </summary>
        public void Subscribe<TEvent>(Type settingType, IWeakEventListener<TEvent> listener)
        {
            this.GetEventAggregator(settingType).Subscribe(listener);
        }

        public void Unsubscribe<TEvent>(IWeakEventListener<TEvent> listener)
        {
            this.Unsubscribe(typeof(ApplicationSettingsBase), listener);
        }

        public void Unsubscribe<TEvent>(Type settingType, IWeakEventListener<TEvent> listener)
        {
            // If nothing was ever subscribed for settingType, this still creates an empty
            // aggregator for it.
            this.GetEventAggregator(settingType).Unsubscribe(listener);
        }

        private WeakEventAggregator GetEventAggregator(Type settingType)
        {
            // Under a race the factory may run twice, but only one aggregator is stored and
            // returned to every caller.
            return this.eventAggregators.GetOrAdd(settingType, i => new WeakEventAggregator());
        }
    }
}

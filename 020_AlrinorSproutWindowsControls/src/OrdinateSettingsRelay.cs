using System;
using System.Collections.Generic;

using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Controls.UnitAwareControls;

namespace Alrinor.Sprout.Windows.Controls
{
    /// <summary>
    /// Provides mechanisms for co-ordinating the unique behavior of ordinates of a single scientific unit type based on their association with other ordinate controls.
    /// </summary>
    public sealed class OrdinateSettingsRelay
    {
        /// <summary>
        /// One shared relay per process, created on first use, so all linked axes see the same
        /// group parameters.
        /// </summary>
        private static readonly Lazy<OrdinateSettingsRelay> InstanceField = new Lazy<OrdinateSettingsRelay>(() => new OrdinateSettingsRelay());

        /// <summary>
        /// Provide a reference to the singleton instance which can be used to communicate ordinate parameters between ordinates.
        /// </summary>
        public static OrdinateSettingsRelay Instance => InstanceField.Value;

        /// <summary>
        /// Subscribers are held through a weak event aggregator, so a subscription by itself does
        /// not keep a listener alive.
        /// </summary>
        private readonly WeakEventAggregator aggregator;
        private readonly Dictionary<string, OrdinateParameter> ordinateParameters;

        private OrdinateSettingsRelay()
        {
            aggregator = new WeakEventAggregator();
            ordinateParameters = new Dictionary<string, OrdinateParameter>();
        }

        /// <summary>
        /// Obtains the parameters for the specific group identifier.
        /// </summary>
        /// <param name="groupId">
        /// The group identifier.
        /// </param>
        /// <returns>
        /// The ordinate parameter.
        /// </returns>
        public OrdinateParameter GetOrdinateParameter(string groupId)
        {
            // A null group id is looked up under the empty string; an unknown group returns null
            // instead of throwing.
            return !this.ordinateParameters.ContainsKey(groupId ?? string.Empty) ? null : this.ordinateParameters[groupId ?? string.Empty];
        }

        /// <summary>
        /// Update the ordinate parameter state.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        public void Update(OrdinateParameter value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            // The group id is the dictionary key, so a parameter without one cannot be stored.
            if (value.GroupId == null)
            {
                throw new ArgumentException(nameof(value.GroupId), nameof(value));
            }

            // The first update for a group creates the stored instance; later updates copy into
            // that same instance, so references handed out earlier see the new values.
            if (!this.ordinateParameters.TryGetValue(value.GroupId, out var localInstance))
            {
                localInstance = new OrdinateParameter { GroupId = value.GroupId };
                this.ordinateParameters.Add(value.GroupId, localInstance);
            }

            // A copy is taken before CopyFrom so subscribers receive the state as it was before
            // the change.
            var changeEventArgs = new OrdinateParameter(localInstance);

            // Only a real change is copied and published; an update equal to the stored state
            // raises no event.
            if (!OrdinateParameter.Equals(localInstance, value))
            {
                localInstance.CopyFrom(value);
                this.FireOrdinateParameterChangedEventArgs(changeEventArgs, localInstance);
            }
        }


        /// <summary>
        /// Subscribes the specified listener.
        /// </summary>
        /// <param name="listener">The listener.</param>
        public void Subscribe(IWeakEventListener<OrdinateParameterChangedEventArgs> listener)
        {
            aggregator.Subscribe(listener);
        }

        /// <summary>
        /// Unsubscribes the specified listener.
        /// </summary>
        /// <param name="listener">The listener.</param>
        public void Unsubscribe(IWeakEventListener<OrdinateParameterChangedEventArgs> listener)
        {
            aggregator.Unsubscribe(listener);
        }

        /// <summary>
        /// Publishes a change of an ordinate parameter to the subscribed listeners.
        /// </summary>
        /// <param name="oldValue">the value before the change</param>
        /// <param name="newValue">the value after the change</param>
        private void FireOrdinateParameterChangedEventArgs(OrdinateParameter oldValue, OrdinateParameter newValue)
        {
            this.aggregator.Publish(this, new OrdinateParameterChangedEventArgs(oldValue, newValue));
        }
    }
}

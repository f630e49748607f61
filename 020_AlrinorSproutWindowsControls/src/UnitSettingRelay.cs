/*
 * Keeps one shared unit converter parameter per group id and tells subscribers when a group's
 * values change. Update stores or merges the incoming values into the stored entry for its group,
 * and publishes an old and new pair through a weak event aggregator only when the values actually
 * differ. GetUnitConverterParameter reads the same stored entries back, and Subscribe and
 * Unsubscribe register listeners with that aggregator.
 */
namespace Alrinor.Sprout.Windows.Controls
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Utility.Events;
    using Alrinor.Sprout.Windows.Controls.UnitAwareControls;

    public sealed class UnitSettingRelay
    {
        #region Static Fields

        /// <summary>
        /// Lazy defers building the single instance until Instance is first read.
        /// </summary>
        private static readonly Lazy<UnitSettingRelay> InstanceField = new Lazy<UnitSettingRelay>(() => new UnitSettingRelay());

        #endregion

        #region Instance Fields

        private readonly WeakEventAggregator aggregator = null;

        private readonly Dictionary<string, UnitConverterParameter> unitConverterParameters = null;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Prevents a default instance of the
        /// <see cref="UnitSettingRelay"/> class
        /// from being created.
        /// </summary>
        private UnitSettingRelay()
        {
            this.aggregator = new WeakEventAggregator();
            this.unitConverterParameters = new Dictionary<string, UnitConverterParameter>();
        }

        #endregion

        #region Public Properties

        public static UnitSettingRelay Instance
        {
            get
            {
                return UnitSettingRelay.InstanceField.Value;
            }
        }

        #endregion

        #region Public Methods and Operators

        public void Update(UnitConverterParameter value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            if (value.GroupId == null)
            {
                throw new ArgumentException(
                    "UnitConverterParameter.GroupId must not be null.",
                    nameof(value));
            }

            UnitConverterParameter parameter;

            // The first update for a group creates an entry holding only its GroupId, so the
            // equality check below decides whether that first update raises an event.
            if (!this.unitConverterParameters.TryGetValue(value.GroupId, out parameter))
            {
                parameter = new UnitConverterParameter { GroupId = value.GroupId };
                this.unitConverterParameters.Add(value.GroupId, parameter);
            }

            // Snapshot taken before CopyFrom, because the stored entry is changed in place and the
            // event's old value must keep the previous settings.
            var old = new UnitConverterParameter(parameter);

            // An update equal to the stored values changes nothing and publishes nothing.
            if (!UnitConverterParameter.Equals(parameter, value))
            {
                parameter.CopyFrom(value);
                // The new value passed on is the stored entry itself, the same object
                // GetUnitConverterParameter returns for this group.
                this.FireUnitConverterParameterChangedEvent(old, parameter);
            }
        }

        public UnitConverterParameter GetUnitConverterParameter(string groupId)
        {
            // A null group id is looked up as the empty string, and an unknown group yields null
            // instead of throwing.
            return !this.unitConverterParameters.ContainsKey(groupId ?? string.Empty)
                       ? null
                       : this.unitConverterParameters[groupId ?? string.Empty];
        }

        public void Subscribe(IWeakEventListener<UnitConverterParameterChangedEventArgs> listener)
        {
            this.aggregator.Subscribe(listener);
        }

        public void Unsubscribe(IWeakEventListener<UnitConverterParameterChangedEventArgs> listener)
        {
            this.aggregator.Unsubscribe(listener);
        }

        #endregion

        #region Methods

        private void FireUnitConverterParameterChangedEvent(UnitConverterParameter oldValue, UnitConverterParameter newValue)
        {
            this.aggregator.Publish(this, new UnitConverterParameterChangedEventArgs(oldValue, newValue));
        }

        #endregion
    }
}

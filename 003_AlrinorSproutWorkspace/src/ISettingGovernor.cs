using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility.Events;

namespace Alrinor.Sprout.Workspace {
    /// <summary>Interface ISettingGovernor. Provide access to settings</summary>
    public interface ISettingGovernor<T> where T : DomainObject, new() {
        /// <summary>Gets the current user settings.</summary>
        T Current { get; }

        /// <summary>Default settings.</summary>
        T Default { get; }

        /// <summary>
        /// This contract does not say how EqualsDefault relates to IsDefault, so neither should be
        /// read as an alias for the other. When changing or using either, check what the
        /// implementation compares. Current against Default is one candidate, and each setting
        /// against its own default is another, and the two can differ.
        /// </summary>
        bool EqualsDefault { get; }

        /// <summary>Gets the event aggregator to be used for registering event delegates.</summary>
        /// <value>
        /// The event aggregator.
        /// </value>
        WeakEventAggregator EventAggregator { get; }

        /// <summary>
        /// Indicates whether all settings are having default value.
        /// </summary>
        bool IsDefault { get; }

        /// <summary>Gets copied settings that can be written to.</summary>
        T GetWritableSettings();

        /// <summary>
        /// Gets a copy of the given settings object suitable for can be written to.
        /// </summary>
        T GetWritableSettings(T readonlySettings);

        /// <summary>Updates the specified settings.</summary>
        /// <param name="newSettings">The new settings.</param>
        /// <param name="linkedOperation">The linked operation.</param>
        void Update(T newSettings, IOperation linkedOperation);

        /// <summary>
        /// Updates the specified settings and commits the associated operation.
        /// </summary>
        /// <param name="newSettings">The new settings.</param>
        void Update(T newSettings);
    }
}

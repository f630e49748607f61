/*
 * Wraps one enum value for display with an optional name, tool tip, image key and enabled flag.
 * When no name is supplied, it is fetched from the translation provider on first read and cached.
 * Equality and hashing use only the wrapped value, so two entries for the same value compare equal
 * whatever their text.
 */
namespace Alrinor.Sprout.ComponentModel.ViewModels
{
    using System;

    using Alrinor.Sprout.Utility;

    public sealed class EnumValue : IEquatable<EnumValue>
    {
        public EnumValue(object value)
        {
            this.IsEnabled = true;

            // A null value is rejected here because Equals and GetHashCode call through Value
            // without a null check.
            this.Value = value ?? throw new ArgumentNullException("value");
        }

        public EnumValue(object value, string name)
            : this(value)
        {
            this.name = name;
        }

        public EnumValue(object value, string name, string toolTip)
            : this(value, name)
        {
            this.ToolTip = toolTip;
        }

        public EnumValue(object value, string name, string toolTip, bool isEnabled, string imageKey)
            : this(value, name, toolTip)
        {
            this.IsEnabled = isEnabled;

            this.ImageKey = imageKey;
        }

        public string AutomationId
        {
            get
            {
                return (this.Value != null) && (this.Value.GetType() != null) ? $"EnumValue_{this.Value.GetType().Name}_{this.Value?.ToString()}" : "EnumValue_ImageKey_UnavailableToolTip";
            }
        }

        public string ImageKey { get; }

        public string Name
        {
            get
            {
                // A null or empty cached name triggers a lookup; if the lookup also yields empty
                // text, the next read looks it up again.
                return string.IsNullOrEmpty(this.name) ? (this.name = EnumTranslationProvider.GetTranslation(this.Value)) : this.name;
            }
        }

        public object Value { get; }

        public string ToolTip { get; }

        public bool IsEnabled { get; }

        public bool Equals(EnumValue other)
        {
            return (other != null) ? this.Value.Equals(other.Value) : false;
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as EnumValue);
        }

        public override int GetHashCode()
        {
            return this.Value.GetHashCode();
        }

        private string name;
    }
}

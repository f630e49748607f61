using System;
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Model
{
    /// <summary>
    /// The Custom data attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Interface, AllowMultiple = false)]
    [ExcludeFromCodeCoverage]
    public class CustomDataAttribute : Attribute
    {
        /// <summary>
        /// Gets the Key.
        /// </summary>
        public string Key { get; }

        /// <summary>
        /// Gets the Value.
        /// </summary>
        public object Value { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomDataAttribute" /> class.
        /// </summary>
        /// <param name="key">The Key.</param>
        /// <param name="value">The Value.</param>
        public CustomDataAttribute(string key, object value)
        {
            // The key is stored as given, with no check for null or empty.
            Key = key;
            // Only one CustomData attribute may be placed on each target.
            Value = value;
        }
    }
}

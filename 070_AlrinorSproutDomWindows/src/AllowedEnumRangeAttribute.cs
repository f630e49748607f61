namespace Alrinor.Sprout.Dom.Windows
{
    using System;

    /// <summary>
    /// Names the enum values that a property (or the enum view model offering its choices) allows.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class AllowedEnumRangeAttribute : Attribute
    {
        public AllowedEnumRangeAttribute(object[] allowedValues)
        {
            this.AllowedValues = allowedValues;
        }

        /// <summary>
        /// Gets the allowed values.
        /// </summary>
        public object[] AllowedValues { get; }
    }
}

namespace Alrinor.Sprout.Model
{
    using System;

    /// <summary>
    /// What kind of value a property described by <see cref="SproutPropertyMetadata"/> holds.
    /// </summary>
    [Flags]
    public enum PropertyFlags
    {
        None = 0,
        Scalar = 1,
        Enum = 2,
        Nullable = 4,
        NonNullable = 8,
        Bindable = 16
    }
}

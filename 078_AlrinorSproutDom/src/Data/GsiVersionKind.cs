namespace Alrinor.Sprout.Dom.Data
{
    /// <summary>
    /// Represents the version of the GSI file.
    /// </summary>
    public enum GsiVersionKind
    {
        /// <summary>
        /// Version is undefined.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Version is 8 characters.
        /// </summary>
        Version8,

        /// <summary>
        /// Version is 16 characters.
        /// </summary>
        Version16,
        Version1 = 1
    }
}

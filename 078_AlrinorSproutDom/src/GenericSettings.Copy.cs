namespace Alrinor.Sprout.Dom
{
    using Alrinor.Sprout.Utility;

    public sealed partial class GenericSettings
    {
        /// <summary>
        /// The copy that CreateWritableClone returns: a deep copy of the other's fields, writable.
        /// </summary>
        private GenericSettings(GenericSettings other)
        {
            CloneFactory.Default.CloneFrom(new CloningContext(), this, other);
        }
    }
}
